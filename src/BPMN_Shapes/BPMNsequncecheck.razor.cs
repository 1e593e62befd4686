/*
 * Renders a Blazor page with a settings panel beside a Syncfusion diagram. The diagram shows a
 * collapsed BPMN transaction sub-process, the three event nodes it lists as its processes, and
 * eleven free-standing BPMN sequence-flow connectors. OnInitialized fills the nodes and connectors
 * collections before the first render, and the diagram receives them through two-way bound Nodes
 * and Connectors parameters. The panel's select picks one node by its index in nodes, and four
 * number inputs then write OffsetX, OffsetY, Width or Height onto that node. Save keeps the
 * diagram's serialized text in a field and Load hands it back, while every render passes the
 * captured diagram reference to the Clipboard component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    /// <summary>
    /// The page is built in C# through BuildRenderTree rather than Razor markup, and is reached at
    /// this route path.
    /// </summary>
    [Route("/BPMNsequncecheck")]
    public class BPMNsequncecheck : ComponentBase
    {
        /// <summary>
        /// Filled by the reference capture during rendering, so it is null until the first render
        /// completes; Save, Load and OnAfterRenderAsync all use it.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Filled by its own reference capture and given the diagram in OnAfterRenderAsync.
        /// </summary>
        Shared.Clipboard clipboard;
        /// <summary>
        /// Bound to the diagram's Nodes parameter; after OnInitialized the order is 0 sub-process,
        /// 1 start, 2 error, 3 compensation, and OnSelectNode indexes whichever collection this
        /// field holds at that moment.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        /// <summary>
        /// The node the number inputs edit; null until an option is chosen, and each change handler
        /// returns early while it is.
        /// </summary>
        Node node;
        /// <summary>
        /// Text from the most recent Save; null until Save has run once.
        /// </summary>
        string data;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Floats the diagram to the left at 70% width and the properties panel to the right at
            // 25%.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.OpenComponent<Shared.Clipboard>(3);
            builder.AddComponentReferenceCapture(4, value => clipboard = (Shared.Clipboard)value);
            builder.CloseComponent();

            builder.AddMarkupContent(5, "<b> Node Selection:</b>\r\n    ");
            builder.OpenElement(6, "select");
            builder.AddAttribute(7, "id", "selectionOption");
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectNode));
            builder.OpenElement(9, "option");
            // The placeholder is disabled and preselected, so it shows first but cannot be chosen,
            // and onchange only sees the values "0" to "3".
            builder.AddAttribute(10, "disabled", true);
            builder.AddAttribute(11, "selected", true);
            builder.AddContent(12, "Nodes");
            builder.CloseElement();
            // One option per node added in OnInitialized; value is the zero-based index and the
            // label counts from one, so value "2" reads "Node 3". Reusing sequence numbers 13 to
            // 15 on each pass is allowed because they mark code positions, not items.
            for (int index = 0; index < 4; index++)
            {
                builder.OpenElement(13, "option");
                builder.AddAttribute(14, "value", index.ToString());
                builder.AddContent(15, "Node " + (index + 1));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(16, "<br><br>\r\n    ");

            // The shown values are fixed strings and are not read from the selected node. The
            // handlers check no range, so min, max and step shape only the browser's control.
            AddNumberInput(builder, 17, "OffsetX", "250", "100", "500", "100", NodeOffsetXChange);
            AddNumberInput(builder, 18, "OffsetY", "350", "100", "500", "100", NodeOffsetYChange);
            builder.AddMarkupContent(19, "<br>\r\n    ");
            AddNumberInput(builder, 20, "Width", "100", "50", "500", "50", NodeWidthChange);
            AddNumberInput(builder, 21, "Height", "100", "50", "500", "50", NodeHeightChange);
            builder.AddMarkupContent(22, "<br>\r\n    ");

            builder.OpenElement(23, "input");
            builder.AddAttribute(24, "type", "button");
            builder.AddAttribute(25, "value", "Save");
            // Save is synchronous. Load awaits the diagram, so the callback waits for it to
            // finish.
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.OpenElement(27, "input");
            builder.AddAttribute(28, "type", "button");
            builder.AddAttribute(29, "value", "Load");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(33);
            builder.AddAttribute(34, "Width", "1000px");
            builder.AddAttribute(35, "Height", "800px");
            builder.AddAttribute(36, "Nodes", nodes);
            // When the diagram raises NodesChanged the field takes the new collection, and the
            // next render passes it back in as Nodes.
            builder.AddAttribute(37, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddAttribute(38, "Connectors", connectors);
            builder.AddAttribute(39, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            // After rendering this holds the live diagram instance used by Save, Load and the
            // clipboard.
            builder.AddComponentReferenceCapture(40, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits a bold label and a number input whose change event calls onChange. OpenRegion
        /// gives the inner sequence numbers 0 to 7 their own scope, so each call needs only a
        /// distinct outer number (17, 18, 20, 21) and the repeated inner numbers do not collide.
        /// </summary>
        void AddNumberInput(RenderTreeBuilder builder, int sequence, string label, string value, string min, string max, string step, Action<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.AddMarkupContent(0, "<b>" + label + ":</b>\r\n    ");
            builder.OpenElement(1, "input");
            builder.AddAttribute(2, "type", "number");
            builder.AddAttribute(3, "value", value);
            builder.AddAttribute(4, "min", min);
            builder.AddAttribute(5, "max", max);
            builder.AddAttribute(6, "step", step);
            builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Component references are assigned only after rendering, so the clipboard gets the
        /// diagram here; the assignment repeats after every render, not just the first.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            await base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Runs once before the first render. The sub-process is added first, giving it index 0,
        /// and the start, error and compensation events follow at 1, 2 and 3, which lines up with
        /// the four select options.
        /// </summary>
        protected override void OnInitialized()
        {
            // The Processes entries name the three event nodes by ID, so renaming an event node
            // means renaming its entry here as well.
            Node subProcessNode = new Node()
            {
                ID = "node1",
                OffsetX = 350,
                OffsetY = 350,
                Width = 520,
                Height = 250,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Collapsed = true,
                            Type = BpmnSubProcessTypes.Transaction,
                            Processes = new DiagramObjectCollection<string>() { "processesStart", "error", "compensation" }
                        }
                    }
                }
            };
            nodes.Add(subProcessNode);
            // The child events set no OffsetX or OffsetY, only a Margin; the start event uses Left
            // 40 and Top 80.
            Node startNode = new Node()
            {
                ID = "processesStart",
                Width = 30,
                Height = 30,
                Margin = new Margin { Left = 40, Top = 80 },
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent { Event = BpmnEvents.Start }
                }
            };
            nodes.Add(startNode);
            Node errorNode = new Node()
            {
                ID = "error",
                Width = 30,
                Height = 30,
                Margin = new Margin { Left = 350, Top = 100 },
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent { Event = BpmnEvents.Intermediate, Trigger = BpmnTriggers.Error }
                }
            };
            nodes.Add(errorNode);
            Node compensationNode = new Node()
            {
                ID = "compensation",
                Width = 30,
                Height = 30,
                Margin = new Margin { Left = 170, Top = 100 },
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent { Event = BpmnEvents.Intermediate, Trigger = BpmnTriggers.Compensation }
                }
            };
            nodes.Add(compensationNode);
            // No connector names a source or target node, so each is a straight line between two
            // fixed points and stays put when a node is moved or resized.
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourcePoint = new Point { X = 100, Y = 100 },
                TargetPoint = new Point { X = 150, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector1);
            Connector connector2 = new Connector()
            {
                ID = "connector2",
                SourcePoint = new Point { X = 200, Y = 100 },
                TargetPoint = new Point { X = 150, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector2);
            Connector connector3 = new Connector()
            {
                ID = "connector3",
                SourcePoint = new Point { X = 300, Y = 100 },
                TargetPoint = new Point { X = 150, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector3);
            Connector connector4 = new Connector()
            {
                ID = "connector4",
                SourcePoint = new Point { X = 500, Y = 100 },
                TargetPoint = new Point { X = 400, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector4);
            Connector connector5 = new Connector()
            {
                ID = "connector5",
                SourcePoint = new Point { X = 400, Y = 300 },
                TargetPoint = new Point { X = 700, Y = 100 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal

                }
            };
            connectors.Add(connector5);
            Connector connector6 = new Connector()
            {
                ID = "connector6",
                SourcePoint = new Point { X = 400, Y = 300 },
                TargetPoint = new Point { X = 150, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector6);
            // connector7 has the same endpoints as connector6, (400, 300) to (150, 300), so the
            // two lines lie on top of each other.
            Connector connector7 = new Connector()
            {
                ID = "connector7",
                SourcePoint = new Point { X = 400, Y = 300 },
                TargetPoint = new Point { X = 150, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector7);
            Connector connector8 = new Connector()
            {
                ID = "connector8",
                SourcePoint = new Point { X = 300, Y = 100 },
                TargetPoint = new Point { X = 450, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector8);
            Connector connector9 = new Connector()
            {
                ID = "connector9",
                SourcePoint = new Point { X = 500, Y = 100 },
                TargetPoint = new Point { X = 350, Y = 300 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector9);
            Connector connector10 = new Connector()
            {
                ID = "connector10",
                SourcePoint = new Point { X = 650, Y = 300 },
                TargetPoint = new Point { X = 650, Y = 100 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector10);
            // A horizontal line at Y 500 running from X 150 to X 650, below the other connectors,
            // which all stay between Y 100 and Y 300.
            Connector connector11 = new Connector()
            {
                ID = "connector11",
                SourcePoint = new Point { X = 150, Y = 500 },
                TargetPoint = new Point { X = 650, Y = 500 },
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };
            connectors.Add(connector11);
        }
        /// <summary>
        /// The option value is the node's index: "2" parses to 2 and selects nodes[2], the error
        /// event. int.Parse throws on any value that is not an integer.
        /// </summary>
        void OnSelectNode(ChangeEventArgs args)
        {
            int selectedValue = int.Parse(args.Value.ToString());
            this.node = this.nodes[selectedValue];
        }

        void NodeOffsetXChange(ChangeEventArgs args)
        {
            // The browser sends the number input's text with a dot in every culture. Nothing
            // changes until a node is chosen, nor while the field is empty.
            if (this.node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetX)) return;
            // Typing 120.5 parses to 120.5 and becomes the node's OffsetX.
            this.node.OffsetX = offsetX;
            // The EventCallback created with this as receiver already re-renders the component
            // after the handler returns, which is what the other three handlers depend on.
            StateHasChanged();
        }

        /// <summary>
        /// Same null guard and invariant parsing as NodeOffsetXChange, writing Width; a node 100
        /// wide given "250" becomes 250 wide.
        /// </summary>
        void NodeWidthChange(ChangeEventArgs args)
        {
            if (this.node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double width)) return;
            this.node.Width = width;
        }

        /// <summary>
        /// Same guard and parsing, writing Height; "75.5" becomes a height of 75.5.
        /// </summary>
        void NodeHeightChange(ChangeEventArgs args)
        {
            if (this.node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height)) return;
            this.node.Height = height;
        }
        /// <summary>
        /// Same guard and parsing, writing OffsetY; "400" moves the node's centre to Y 400.
        /// </summary>
        void NodeOffsetYChange(ChangeEventArgs args)
        {
            if (this.node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetY)) return;
            this.node.OffsetY = offsetY;
        }
        /// <summary>
        /// The new text replaces whatever data held, so only the most recent save can be loaded.
        /// </summary>
        private void Save()
        {
            data = diagram.SaveDiagram();
        }
        /// <summary>
        /// Passes the stored text back to the diagram; before any Save, data is still null.
        /// </summary>
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
    }
}
