/*
 * Shows a page with a side panel, holding a Clipboard component and Save and Load buttons, beside
 * a Syncfusion WASM diagram seeded with eight BPMN gateway nodes. OnInitialized fills the nodes
 * collection before the first render, so the diagram gets it through its Nodes parameter, and
 * NodesChanged writes any replacement collection back to the field. After each render the captured
 * diagram reference is handed to the Clipboard component. Save stores the serialized diagram in a
 * field, and Load restores whatever Save last stored.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Shared;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    [Route("/BPMNGateway")]
    public class BPMNGateway : ComponentBase
    {
        /// <summary>
        /// Bound two-way with the diagram: passed as Nodes and replaced by the NodesChanged
        /// callback.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Both references are set by reference capture during rendering, so they stay null until
        /// the first render has finished.
        /// </summary>
        private SfDiagramWasm diagram;
        private Clipboard clipboard;
        /// <summary>
        /// Holds the string from the last Save; it stays null until Save runs, and each Save
        /// overwrites it.
        /// </summary>
        private string data;

        /// <summary>
        /// The sequence numbers are fixed literals in rising order so the renderer's diffing can
        /// match frames between renders; give any added frame its own unique literal.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Floats the diagram area left at 70% width and the button panel right at 25%.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Clipboard>(4);
            // Captures the rendered Clipboard instance so OnAfterRenderAsync can give it the
            // diagram.
            builder.AddComponentReferenceCapture(5, value => clipboard = (Clipboard)value);
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n    ");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "value", "Save");
            // Creating the callback with this as receiver makes the component re-render after the
            // handler runs.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n    ");
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "value", "Load");
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");

            // "nodes" collection is passed to the "Nodes" property of the Diagram component.
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "id", "diagram-space");
            builder.AddMarkupContent(20, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(21);
            builder.AddAttribute(22, "Width", "1000px");
            builder.AddAttribute(23, "Height", "800px");
            builder.AddAttribute(24, "Nodes", nodes);
            // Writes back a collection the diagram replaces, so the next render passes the current
            // nodes again.
            builder.AddAttribute(25, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddComponentReferenceCapture(26, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n");
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Every gateway is 70 by 70 with a unique ID. OffsetX steps by 200 so shapes don't
            // overlap: node1 to node5 sit at 100, 300, 500, 700 and 900 on row OffsetY 100, and
            // node6 to node8 at 100, 300 and 500 on row OffsetY 300.
            Node node = new Node
            {
                ID = "node1", OffsetX = 100, OffsetY = 100, Width = 70, Height = 70,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.ExclusiveDatabased } }
            };
            nodes.Add(node);
            Node nodeEventBased = new Node
            {
                ID = "node2",
                Width = 70,
                Height = 70, OffsetX = 300, OffsetY = 100,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.EventBased } }
            };
            nodes.Add(nodeEventBased);

            Node nodeParallelGateway = new Node
            {
                ID = "node3", Width = 70, Height = 70, OffsetX = 500, OffsetY = 100,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.Parallel } }
            };
            nodes.Add(nodeParallelGateway);

            Node nodecomplexGateway = new Node
            {
                ID = "node4", Width = 70, Height = 70, OffsetX = 700, OffsetY = 100,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.ComplexGateway } }
            };
            nodes.Add(nodecomplexGateway);

            Node nodeExclusiveEventBased = new Node
            {
                ID = "node5", Width = 70, Height = 70, OffsetX = 900, OffsetY = 100,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.ExclusiveEventBased } }
            };
            nodes.Add(nodeExclusiveEventBased);


            Node inclusiveDataBased = new Node
            {
                ID = "node6", Width = 70, OffsetX = 100, OffsetY = 300, Height = 70,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.Inclusive } }
            };
            nodes.Add(inclusiveDataBased);

            Node parallelEventBased = new Node
            {
                ID = "node7", Width = 70, Height = 70, OffsetX = 300, OffsetY = 300,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.ParallelEventBased } }
            };
            nodes.Add(parallelEventBased);

            Node exclusiveEvent = new Node
            {
                ID = "node8", Width = 70, Height = 70, OffsetX = 500, OffsetY = 300,
                Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway { Type = BpmnGateways.ExclusiveEventbasedInstantiate } }
            };
            nodes.Add(exclusiveEvent);
        }
        /// <summary>
        /// Runs after every render, not only the first, and assigns the same diagram reference each
        /// time. The clipboard field is already set here because reference capture happens during
        /// the render that precedes this call.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }
        // Save and load the diagram

        /// <summary>
        /// Saves the current diagram into a string.
        /// </summary>
        private void Save()
        {
            // Serializes the diagram's current state, including nodes the user added or moved,
            // into the data field.
            data = diagram.SaveDiagram();
        }

        /// <summary>
        /// Loads the previously saved diagram string.
        /// </summary>
        private async Task Load()
        {
            // Passes the last saved string back to the diagram, replacing what is shown.
            await diagram.LoadDiagram(data);
        }
    }
}
