/*
 * Shows a page of BPMN sub-process shapes in a diagram, with Save and Load buttons and a clipboard
 * panel beside it. OnInitialized fills the node collection before the first render, and
 * BuildRenderTree passes that collection to the diagram component with a two-way binding.
 * Rendering captures references to the diagram and the clipboard. After each render,
 * OnAfterRenderAsync hands the diagram to the clipboard. Save serializes the diagram into a string
 * field, and Load feeds that same string back to the diagram.
 */
using System.Threading.Tasks;
using Diagram = Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WasmNativeImplementation.Shared;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    /// <summary>
    /// The page's markup is built in code, not in a template, so every element and attribute below
    /// comes from BuildRenderTree.
    /// </summary>
    [Route("/BPMNSubProcess")]
    public class BPMNSubProcess : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture during rendering, so it is null until the first render
        /// completes; Save, Load and the clipboard handoff all depend on it.
        /// </summary>
        SfDiagramWasm diagram;

        /// <summary>
        /// Captured during rendering like the diagram; it is only given its diagram in
        /// OnAfterRenderAsync.
        /// </summary>
        private Clipboard clipboard;

        /// <summary>
        /// Filled once in OnInitialized, passed to the diagram as its Nodes parameter, and replaced
        /// whenever the diagram raises NodesChanged.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// The sequence numbers 0 to 27 are fixed literals in source order, which Blazor uses to
        /// diff renders; any new markup needs its own unique literal, not a computed or reused
        /// number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The 70% and 25% floated columns leave a 5% gap, placing the diagram on the left and
            // the buttons on the right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\r\n    ");
            // No parameters are passed to Clipboard here; its diagram link is assigned after
            // rendering instead.
            builder.OpenComponent<Clipboard>(4);
            builder.AddComponentReferenceCapture(5, value => { clipboard = (Clipboard)value; });
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\t");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "value", "Save");
            // Because the callback is bound to this component, the page re-renders after each Save
            // click.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n\t");
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "value", "Load");
            // Load is async, so the callback awaits it before the page re-renders.
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n");
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n");

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "id", "diagram-space");
            builder.AddMarkupContent(20, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(21);
            // The diagram has a fixed pixel size, independent of the 70% column that holds it.
            builder.AddAttribute(22, "Width", "1000px");
            builder.AddAttribute(23, "Height", "800px");
            builder.AddAttribute(24, "Nodes", nodes);
            // Together with Nodes, this forms a two-way binding, so later renders pass back the
            // collection the diagram last reported, not the initial one.
            builder.AddAttribute(25, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => { nodes = value; }));
            builder.AddComponentReferenceCapture(26, value => { diagram = (SfDiagramWasm)value; });
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n");
            builder.CloseElement();
        }

        /// <summary>
        /// Runs once before the first render, so all six nodes exist when the diagram first
        /// receives Nodes. The X offsets step by 200 (100, 300, 500, 700, 900 at Y 100), which
        /// leaves 130 units between 70-wide neighbours; node6 starts a second row at Y 300.
        /// </summary>
        protected override void OnInitialized()
        {
            // A plain collapsed sub-process, the baseline that the next four nodes vary by one
            // setting each.
            Diagram.Node node1 = new Diagram.Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 100,
                Width = 70,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = Diagram.BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Collapsed = true
                        }
                    }
                }
            };
            nodes.Add(node1);
            // Same as node1 plus the Adhoc flag.
            Diagram.Node node2 = new Diagram.Node()
            {
                ID = "node2",
                Width = 70,
                Height = 70,
                OffsetX = 300,
                OffsetY = 100,
                Shape = new Diagram.BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Adhoc = true,
                            Collapsed = true
                        }
                    }
                }
            };
            nodes.Add(node2);
            // Boundary set to Default, for comparison with the Call and Event boundaries on node4
            // and node5.
            Diagram.Node node3 = new Diagram.Node()
            {
                ID = "node3",
                Width = 70,
                Height = 70,
                OffsetX = 500,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Collapsed = true,
                            Boundary = BpmnBoundary.Default
                        }
                    }
                }
            };
            nodes.Add(node3);
            Diagram.Node node4 = new Diagram.Node()
            {
                ID = "node4",
                Width = 70,
                Height = 70,
                OffsetX = 700,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Collapsed = true,
                            Boundary = BpmnBoundary.Call
                        }
                    }
                }
            };
            nodes.Add(node4);
            Diagram.Node node5 = new Diagram.Node()
            {
                ID = "node5",
                Width = 70,
                Height = 70,
                OffsetX = 900,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Collapsed = true,
                            Boundary = BpmnBoundary.Event
                        }
                    }
                }
            };
            nodes.Add(node5);
            // Unlike the others, this is a Task activity with Call set, not a sub-process.
            Diagram.Node node6 = new Diagram.Node()
            {
                ID = "node6",
                Width = 70,
                OffsetX = 100,
                OffsetY = 300,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.Task,
						Task = new BpmnTask()
						{
							Call = true
						}
                    }
                }
            };
			nodes.Add(node6);
        }
        void Save()
        {
            // The serialized diagram is kept only in this field, so it lasts as long as this
            // component instance.
            data = diagram.SaveDiagram();
        }

        /// <summary>
        /// Null until Save runs; Load passes whatever this holds at the time.
        /// </summary>
        string data;
        /// <summary>
        /// Runs after every render, not just the first, reassigning the same reference each time.
        /// The captured references are only set by this point, which is why the handoff is not done
        /// in OnInitialized.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Awaiting LoadDiagram makes the callback's re-render follow the load.
        /// </summary>
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
    }
}
