/*
 * Defines a routed Blazor page that shows eighteen BPMN event nodes in a WebAssembly diagram,
 * beside a panel holding a clipboard component and Save and Load buttons. The render tree is
 * written by hand instead of from Razor markup. OnInitialized fills the shared node collection
 * before the first render, so the diagram receives all eighteen nodes when it is first built.
 * Component references for the diagram and the clipboard are captured during rendering, and
 * OnAfterRenderAsync then hands the diagram to the clipboard. Save keeps the serialized diagram in
 * a field, and Load passes that string back to the diagram.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Shared;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    /// <summary>
    /// The route attribute makes the page reachable at this path. BuildRenderTree is overridden
    /// directly, so this class is the page's whole markup.
    /// </summary>
    [Route("/BPMNEventsSample1")]
    public class BPMNEvents : ComponentBase
    {
        /// <summary>
        /// The Blazor reference to the rendered diagram. It is assigned only once the render tree
        /// has been applied, so it is null during OnInitialized and the first BuildRenderTree call.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Node list bound to the diagram's Nodes parameter. It is replaced with the diagram's copy
        /// whenever NodesChanged fires.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// Each sequence number is a fixed literal that the renderer uses to match frames between
        /// renders. The numbers must stay unique and in source order, so inserting an element means
        /// renumbering or using gaps rather than reusing a value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The inline style places the diagram and the property panel side by side: 70% floated
            // left and 25% floated right. That leaves 5% of the width as a gap.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            // Side panel with the clipboard and the save / load buttons
            builder.OpenElement(1, "div");
            // This id matches the #properties rule in the style block above.
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Clipboard>(4);
            // Stores the clipboard instance in the field once it is created. OnAfterRenderAsync
            // depends on this having run.
            builder.AddComponentReferenceCapture(5, value => clipboard = (Clipboard)value);
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n    ");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "value", "Save");
            // Binds the button to Save through an EventCallback. Blazor re-renders the component
            // after the handler returns.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n    ");
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "value", "Load");
            // Load returns a Task, so the EventCallback awaits it before triggering the re-render.
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");

            // Diagram area
            builder.OpenElement(18, "div");
            // This id matches the #diagram-space rule. The 1000px diagram inside is fixed, so it
            // can overflow a 70% column on narrow screens.
            builder.AddAttribute(19, "id", "diagram-space");
            builder.AddMarkupContent(20, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(21);
            builder.AddAttribute(22, "Width", "1000px");
            builder.AddAttribute(23, "Height", "800px");
            // Passes the same collection instance that OnInitialized filled. Changes the diagram
            // makes come back through NodesChanged below.
            builder.AddAttribute(24, "Nodes", nodes);
            // Completes two-way binding by hand. The field is overwritten with the collection the
            // diagram reports, so later renders pass that collection back as Nodes.
            builder.AddAttribute(25, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, (DiagramObjectCollection<Node> value) => nodes = value));
            // The child content holds only whitespace markup, so no extra diagram settings are
            // given as child components.
            builder.AddAttribute(26, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(27, "\r\n    ");
            }));
            // The capture comes after all attributes, which Blazor requires, and fills the field
            // used by Save, Load and OnAfterRenderAsync.
            builder.AddComponentReferenceCapture(28, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(29, "\r\n");
            builder.CloseElement();
        }

        /// <summary>
        /// Builds eighteen 70 by 70 event nodes on a grid whose columns are at OffsetX 100, 300,
        /// 500, 700 and 900, and whose rows are at OffsetY 100, 300, 500 and 700. For example,
        /// node9 sits in the fourth column of the second row at (700, 300). The first row varies
        /// the event kind with no trigger; the later rows mostly keep a Start event and vary the
        /// trigger.
        /// </summary>
        protected override void OnInitialized()
        {
            // Event
            Node node1 = new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 100,
                Width = 70,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    // Set the type as none, to form a complete event
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            // Each node is added right after it is built, so the collection order follows the node
            // numbers.
            nodes.Add(node1);
            Node node2 = new Node()
            {
                ID = "node2",
                Width = 70,
                Height = 70,
                OffsetX = 300,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    // Set the type as none, to form a complete event
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Intermediate,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            nodes.Add(node2);
            Node node3 = new Node()
            {
                ID = "node3",
                Width = 70,
                Height = 70,
                OffsetX = 500,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    // Set the type as none, to form a complete event
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Catching,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            nodes.Add(node3);
            Node node4 = new Node()
            {
                ID = "node4",
                Width = 70,
                Height = 70,
                OffsetX = 700,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    // Set the type as none, to form a complete event
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Throwing,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            nodes.Add(node4);
            Node node5 = new Node()
            {
                ID = "node5",
                Width = 70,
                Height = 70,
                OffsetX = 900,
                OffsetY = 100,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    // Set the type as none, to form a complete event
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.End,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            // node5 closes the first row. The five event kinds run Start, Intermediate, Catching,
            // Throwing and End, all with trigger None.
            nodes.Add(node5);
            // Trigger
            Node node6 = new Node()
            {
                ID = "node6",
                Width = 70,
                OffsetX = 100,
                OffsetY = 300,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.NonInterruptingStart,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            // node6 is the only row-two node not using Start: it pairs NonInterruptingStart with
            // no trigger. The remaining row-two nodes combine Start with the Cancel, Compensation,
            // Conditional and Error triggers.
            nodes.Add(node6);
            Node node7 = new Node()
            {
                ID = "node7",
                Width = 70,
                Height = 70,
                OffsetX = 300,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Cancel
                    },
                }
            };
            nodes.Add(node7);
            Node node8 = new Node()
            {
                ID = "node8",
                Width = 70,
                Height = 70,
                OffsetX = 500,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Compensation
                    },
                }
            };
            nodes.Add(node8);
            Node node9 = new Node()
            {
                ID = "node9",
                Width = 70,
                OffsetX = 700,
                OffsetY = 300,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Conditional
                    },
                }
            };
            nodes.Add(node9);
            Node node10 = new Node()
            {
                ID = "node10",
                Width = 70,
                Height = 70,
                OffsetX = 900,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Error
                    },
                }
            };
            nodes.Add(node10);
            Node node11 = new Node()
            {
                ID = "node11",
                Width = 70,
                OffsetX = 100,
                OffsetY = 500,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Escalation
                    },
                }
            };
            nodes.Add(node11);
            Node node12 = new Node()
            {
                ID = "node12",
                Width = 70,
                OffsetX = 300,
                OffsetY = 500,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Link
                    },
                }
            };
            nodes.Add(node12);
            Node node13 = new Node()
            {
                ID = "node13",
                Width = 70,
                Height = 70,
                OffsetX = 500,
                OffsetY = 500,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Message
                    },
                }
            };
            nodes.Add(node13);
            Node node14 = new Node()
            {
                ID = "node14",
                OffsetX = 700,
                OffsetY = 500,
                Width = 70,
                Height = 70,

                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Multiple
                    },
                }
            };
            // node14 is created but not added here. Nodes 14 to 17 are all built first and added
            // together further down.
            Node node15 = new Node()
            {
                ID = "node15",
                Width = 70,
                OffsetX = 900,
                OffsetY = 500,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.ParallelMultiple
                    },
                }
            };
            Node node16 = new Node()
            {
                ID = "node16",
                Width = 70,
                OffsetX = 100,
                OffsetY = 700,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Signal
                    },
                }
            };
            Node node17 = new Node()
            {
                ID = "node17",
                OffsetX = 300,
                OffsetY = 700,
                Width = 70,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Terminate
                    },
                }
            };
            // Nodes 14 to 17 are added in numeric order, so the collection still runs node1 to
            // node18 in sequence.
            nodes.Add(node14);
            nodes.Add(node15);
            nodes.Add(node16);
            nodes.Add(node17);
            // node18 is the last grid cell used, the third column of the fourth row at (500, 700).
            // The two cells to its right stay empty.
            Node node18 = new Node()
            {
                ID = "node18",
                OffsetX = 500,
                OffsetY = 700,
                Width = 70,
                Height = 70,
                Shape = new BpmnShape
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.Timer
                    },
                }
            };
            nodes.Add(node18);
        }

        /// <summary>
        /// The serialized diagram from the last Save. It lives only in this component instance, so
        /// it is lost when the page is left or reloaded. Before any Save it holds the default null.
        /// </summary>
        private string data;

        /// <summary>
        /// Serializes the current diagram to a string and overwrites any earlier save, so only one
        /// snapshot is kept.
        /// </summary>
        private void Save()
        {
            data = this.diagram.SaveDiagram();
        }
        /// <summary>
        /// Restores the diagram from the last saved string. Because nothing is checked here, a Load
        /// before any Save passes null straight to LoadDiagram.
        /// </summary>
        private async Task Load()
        {
            await this.diagram.LoadDiagram(data);
        }
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree, and used only to receive the diagram
        /// reference.
        /// </summary>
        private Clipboard clipboard;
        /// <summary>
        /// Runs after every render, not only the first, so the clipboard is re-pointed at the
        /// current diagram reference each time. It must run after rendering because both references
        /// are only captured once the render tree has been applied.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            // Delegates to the base implementation for its completed Task, so no extra
            // asynchronous work happens here.
            return base.OnAfterRenderAsync(firstRender);
        }

    }
}
