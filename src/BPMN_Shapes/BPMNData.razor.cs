/*
 * Shows a diagram of eight BPMN shapes beside a panel holding a clipboard component and Save and
 * Load buttons. OnInitialized fills the node collection before the first render, and
 * BuildRenderTree binds it two-way to the diagram through NodesChanged. The same render captures
 * references to the diagram and the clipboard, and after each render the clipboard is given the
 * diagram. Save keeps the serialized diagram in a field and Load passes that string back to the
 * diagram, so Load only restores what an earlier Save on this page instance stored.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    [Route("/BPMNData")]
    public class BPMNData : ComponentBase
    {
        /// <summary>
        /// Holds the nodes built in OnInitialized and passed as the diagram's Nodes. NodesChanged
        /// can replace this field with the collection the diagram reports.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// Places the diagram area at 70% width on the left and the properties panel at 25% on the
        /// right, so the two sit side by side.
        /// </summary>
        private const string PageStyle = "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n";

        /// <summary>
        /// Sequence numbers are fixed literals that rise in source order. Blazor's diffing matches
        /// frames by these numbers across renders, so any new frame needs its own unique number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, PageStyle);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Shared.Clipboard>(4);
            // The clipboard reference is only set once this component has rendered, so it is null
            // during OnInitialized and the first BuildRenderTree.
            builder.AddComponentReferenceCapture(5, reference => clipboard = (Shared.Clipboard)reference);
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n    ");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "value", "Save");
            // Creating the callback with this as receiver makes the component re-render after Save
            // runs.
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

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "id", "diagram-space");
            builder.AddMarkupContent(20, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(21);
            builder.AddAttribute(22, "Width", "1000px");
            builder.AddAttribute(23, "Height", "800px");
            builder.AddAttribute(24, "Nodes", nodes);
            // Two-way binding: when the diagram changes its nodes, the field takes the new
            // collection, and the next render passes that collection back.
            builder.AddAttribute(25, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            // Set after rendering. Save, Load and OnAfterRenderAsync rely on this reference.
            builder.AddComponentReferenceCapture(26, reference => diagram = (SfDiagramWasm)reference);
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n");
            builder.CloseElement();
        }

        /// <summary>
        /// Runs before the first render, so the diagram starts with all eight nodes. The first row
        /// sits at OffsetY 100 with x from 100 to 900 in steps of 200. The second row is at OffsetY
        /// 300.
        /// </summary>
        protected override void OnInitialized()
        {
            // The six data objects cover each Collection and Type pair: Collection true with None,
            // Input and Output, then Collection false with the same three types.
            Node node = new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 100,
                Width = 70,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataObject,
                    DataObject = new BpmnDataObject()
                    {
                        Collection = true,
                        Type = BpmnDataObjects.None
                    }
                }
            };
            nodes.Add(node);
            Node node1 = new Node()
            {
                ID = "node2",
                Width = 70,
                Height = 70,
                OffsetX = 300,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataObject,
                    DataObject = new BpmnDataObject()
                    {
                        Collection = true,
                        Type = BpmnDataObjects.Input
                    }
                }
            };
            nodes.Add(node1);
            Node node2 = new Node()
            {
                ID = "node3",
                Width = 70,
                Height = 70,
                OffsetX = 500,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataObject,
                    DataObject = new BpmnDataObject()
                    {
                        Collection = true,
                        Type = BpmnDataObjects.Output
                    }
                }
            };
            nodes.Add(node2);
            Node node3 = new Node()
            {
                ID = "node4",
                Width = 70,
                Height = 70,
                OffsetX = 700,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataObject,
                    DataObject = new BpmnDataObject()
                    {
                         Collection = false,
                         Type = BpmnDataObjects.None
                    }
                }
            };
            nodes.Add(node3);
            Node node4 = new Node()
            {
                ID = "node5",
                Width = 70,
                Height = 70,
                OffsetX = 900,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataObject,
                    DataObject = new BpmnDataObject()
                    {
                        Collection = false,
                        Type = BpmnDataObjects.Input
                    }
                }
            };
            nodes.Add(node4);
            // Starts the second row, with x reset to 100 and y at 300.
            Node node5 = new Node()
            {
                ID = "node6",
                Width = 70,
                OffsetX = 100,
                OffsetY = 300,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataObject,
                    DataObject = new BpmnDataObject()
                    {
                        Collection = false,
                        Type = BpmnDataObjects.Output
                    }
                }
            };
            nodes.Add(node5);
            // A data store sets no DataObject, because those settings only apply to the DataObject
            // shape.
            Node node6 = new Node()
            {
                ID = "node7",
                Width = 70,
                Height = 70,
                OffsetX = 300,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.DataStore,
                    
                }
            };
            nodes.Add(node6);
            Node node7 = new Node()
            {
                ID = "node8",
                Width = 70,
                Height = 70,
                OffsetX = 500,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Message

                }
            };
            nodes.Add(node7);
        }
        /// <summary>
        /// Null until the reference capture in BuildRenderTree runs after the first render.
        /// </summary>
        private SfDiagramWasm diagram;
        Shared.Clipboard clipboard;
        /// <summary>
        /// Runs after every render, when both captured references are set, so the clipboard is
        /// always given the current diagram instance.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// The last saved diagram string. It stays null until Save runs.
        /// </summary>
        string data;
        private void Save()
        {
            // Overwrites any earlier snapshot, so only the most recent save can be loaded.
            data = diagram.SaveDiagram();
        }

        private async Task Load()
        {
            // Awaited so the event callback finishes the load before the component re-renders.
            await diagram.LoadDiagram(data);
        }
    }
}
