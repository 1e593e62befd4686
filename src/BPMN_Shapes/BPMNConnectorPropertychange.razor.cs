/*
 * Renders a BPMN diagram page with a property panel beside a diagram of two event nodes joined by
 * one sequence-flow connector. OnInitialized fills the node and connector collections that the
 * diagram is bound to, and the panel's selects and number inputs then change those objects through
 * the handlers below. Position and size edits go to whichever node was last picked in the node
 * selector, which is held in the node field. The four flow selects all edit the shape of the first
 * connector in the collection. After each render the diagram reference is handed to the Clipboard
 * component, and Save and Load round-trip the diagram through the data string.
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WasmNativeImplementation.Shared;
using Microsoft.AspNetCore.Components.Web;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    [Route("/BPMNConnectorPropertychange")]
    public class BPMNConnectorPropertychange : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null until the first render
        /// has finished; OnAfterRenderAsync, Save and Load all read it after that point.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Captured the same way as diagram, and only read in OnAfterRenderAsync, where it receives
        /// the diagram reference.
        /// </summary>
        Clipboard clipboard;
        //Initializes the diagram nodes
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        //Initializes the diagram connectors
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

        /// <summary>
        /// The node that the offset, width and height inputs edit. It is null until a valid entry
        /// is picked in the node selector, and each of those handlers returns early while it is
        /// null.
        /// </summary>
        Node node;

        /// <summary>
        /// Overwritten with connectors[0] by each flow handler just before use, so it carries no
        /// state from one event to the next.
        /// </summary>
        Connector connector;

        /// <summary>
        /// Holds the serialized diagram from the last Save. Load passes it back, and before any
        /// Save it is still null.
        /// </summary>
        string data;

        /// <summary>
        /// Each builder call carries a literal sequence number that Blazor's diffing uses to match
        /// frames across renders. Keep them unique and increasing within this method, and never
        /// compute them at run time. New markup needs new numbers of its own.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Styles the two container divs by id, so the diagram area takes 70% of the width on
            // the left and the property panel 25% on the right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            //Property panel
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            // Clipboard gets no parameters here; its diagram field is set later, in
            // OnAfterRenderAsync.
            builder.OpenComponent<Clipboard>(3);
            // Reference captures are assigned after the render, which is why clipboard is not
            // touched until OnAfterRenderAsync.
            builder.AddComponentReferenceCapture(4, value => clipboard = (Clipboard)value);
            builder.CloseComponent();

            //Node selection
            builder.AddMarkupContent(5, "<b> Node Selection:</b>\r\n    ");
            builder.OpenElement(6, "select");
            builder.AddAttribute(7, "id", "selectionOption");
            // The option values are indices into nodes as text. The disabled, preselected "Nodes"
            // placeholder cannot be chosen again, so changes arrive with one of the numeric values
            // below.
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectNode));
            builder.OpenElement(9, "option");
            builder.AddAttribute(10, "disabled", true);
            builder.AddAttribute(11, "selected", true);
            builder.AddContent(12, "Nodes");
            builder.CloseElement();
            builder.OpenElement(13, "option");
            builder.AddAttribute(14, "value", "0");
            builder.AddContent(15, "Node 1");
            builder.CloseElement();
            builder.OpenElement(16, "option");
            builder.AddAttribute(17, "value", "1");
            builder.AddContent(18, "Node 2");
            builder.CloseElement();
            builder.OpenElement(19, "option");
            builder.AddAttribute(20, "value", "2");
            builder.AddContent(21, "Node 3");
            builder.CloseElement();
            // Node 3 and Node 4 map to indices 2 and 3. With only the two nodes from
            // OnInitialized, OnSelectNode's range check ignores them and the previous selection
            // stays active.
            builder.OpenElement(22, "option");
            builder.AddAttribute(23, "value", "3");
            builder.AddContent(24, "Node 4");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(25, "\r\n    <br><br>\r\n    ");

            //Node position
            builder.AddMarkupContent(26, "<b>OffsetX:</b>\r\n    ");
            // The value attribute is fixed markup and is not read from the selected node, so the
            // field can show a number that differs from the node's real offset.
            builder.OpenElement(27, "input");
            builder.AddAttribute(28, "type", "number");
            builder.AddAttribute(29, "value", "100");
            // The browser uses min, max and step for its spinner. The handler does not enforce
            // them, so a typed value outside 100 to 500 still reaches the node.
            builder.AddAttribute(30, "min", "100");
            builder.AddAttribute(31, "max", "500");
            builder.AddAttribute(32, "step", "100");
            builder.AddAttribute(33, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeOffsetXChange));
            builder.CloseElement();
            builder.AddMarkupContent(34, "<b>OffsetY:</b>\r\n    ");
            builder.OpenElement(35, "input");
            builder.AddAttribute(36, "type", "number");
            builder.AddAttribute(37, "value", "100");
            builder.AddAttribute(38, "min", "100");
            builder.AddAttribute(39, "max", "500");
            builder.AddAttribute(40, "step", "100");
            builder.AddAttribute(41, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeOffsetYChange));
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n    <br>\r\n\r\n    ");

            //Node size
            builder.AddMarkupContent(43, "<b>Width:</b>\r\n    ");
            builder.OpenElement(44, "input");
            builder.AddAttribute(45, "type", "number");
            builder.AddAttribute(46, "value", "100");
            // Width and height allow 50 to 500 in steps of 50, while the offsets start at 100.
            builder.AddAttribute(47, "min", "50");
            builder.AddAttribute(48, "max", "500");
            builder.AddAttribute(49, "step", "50");
            builder.AddAttribute(50, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeWidthChange));
            builder.CloseElement();
            builder.AddMarkupContent(51, "<b>Height:</b>\r\n    ");
            builder.OpenElement(52, "input");
            builder.AddAttribute(53, "type", "number");
            builder.AddAttribute(54, "value", "100");
            builder.AddAttribute(55, "min", "50");
            builder.AddAttribute(56, "max", "500");
            builder.AddAttribute(57, "step", "50");
            builder.AddAttribute(58, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeHeightChange));
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n    <br>\r\n\r\n    ");

            //Flow type
            builder.AddMarkupContent(60, "<b> Flow Type:</b>\r\n    ");
            builder.OpenElement(61, "select");
            builder.AddAttribute(62, "id", "selectionOption");
            // OnSegmentCollChange parses this option value back into BpmnFlows, so each option
            // must render as a BpmnFlows member name or number.
            builder.AddAttribute(63, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSegmentCollChange));
            builder.OpenElement(64, "option");
            builder.AddAttribute(65, "disabled", true);
            builder.AddAttribute(66, "selected", true);
            builder.AddContent(67, "Flow");
            builder.CloseElement();
            builder.OpenElement(68, "option");
            // The enum value is passed as the attribute value. Whether it renders as its name or
            // its number, Enum.Parse in the handler accepts that text.
            builder.AddAttribute(69, "value", BpmnFlows.Association);
            builder.AddContent(70, "Association");
            builder.CloseElement();
            builder.OpenElement(71, "option");
            builder.AddAttribute(72, "value", BpmnFlows.Message);
            builder.AddContent(73, "Message");
            builder.CloseElement();
            builder.OpenElement(74, "option");
            builder.AddAttribute(75, "value", BpmnFlows.Sequence);
            builder.AddContent(76, "Sequence");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(77, "\r\n    <br>\r\n    ");

            //Sequence type
            builder.AddMarkupContent(78, "<b> Sequence Type:</b>\r\n    ");
            builder.OpenElement(79, "select");
            // Changes only the Sequence property of the first connector's BpmnFlow; the Flow kind
            // stays whatever the flow select last set.
            builder.AddAttribute(80, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangeConnectorType));
            builder.OpenElement(81, "option");
            builder.AddAttribute(82, "disabled", true);
            builder.AddAttribute(83, "selected", true);
            builder.AddContent(84, "Bpmn Sequence Flows");
            builder.CloseElement();
            builder.OpenElement(85, "option");
            builder.AddAttribute(86, "value", BpmnSequenceFlows.Conditional);
            builder.AddContent(87, "Conditional");
            builder.CloseElement();
            builder.OpenElement(88, "option");
            builder.AddAttribute(89, "value", BpmnSequenceFlows.Default);
            builder.AddContent(90, "Default");
            builder.CloseElement();
            builder.OpenElement(91, "option");
            builder.AddAttribute(92, "value", BpmnSequenceFlows.Normal);
            builder.AddContent(93, "Normal");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(94, "\r\n    <br>\r\n    ");

            //Association type
            builder.AddMarkupContent(95, "<b> Association Type:</b>\r\n    ");
            builder.OpenElement(96, "select");
            // Sets the Association property in the same way, on the same first connector.
            builder.AddAttribute(97, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangeassociation));
            builder.OpenElement(98, "option");
            builder.AddAttribute(99, "disabled", true);
            builder.AddAttribute(100, "selected", true);
            builder.AddContent(101, "BpmnAssociationFlows");
            builder.CloseElement();
            builder.OpenElement(102, "option");
            builder.AddAttribute(103, "value", BpmnAssociationFlows.BiDirectional);
            builder.AddContent(104, "BiDirectional");
            builder.CloseElement();
            builder.OpenElement(105, "option");
            builder.AddAttribute(106, "value", BpmnAssociationFlows.Default);
            builder.AddContent(107, "Default");
            builder.CloseElement();
            builder.OpenElement(108, "option");
            builder.AddAttribute(109, "value", BpmnAssociationFlows.Directional);
            builder.AddContent(110, "Directional");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(111, "\r\n    <br>\r\n    ");

            //Message type
            builder.AddMarkupContent(112, "<b> Message Type:</b>\r\n    ");
            builder.OpenElement(113, "select");
            // Sets the Message property of the first connector's flow shape.
            builder.AddAttribute(114, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangemessage));
            builder.OpenElement(115, "option");
            builder.AddAttribute(116, "disabled", true);
            builder.AddAttribute(117, "selected", true);
            builder.AddContent(118, "Bpmn Message Flows");
            builder.CloseElement();
            builder.OpenElement(119, "option");
            builder.AddAttribute(120, "value", BpmnMessageFlows.InitiatingMessage);
            builder.AddContent(121, "InitiatingMessage");
            builder.CloseElement();
            builder.OpenElement(122, "option");
            builder.AddAttribute(123, "value", BpmnMessageFlows.Default);
            builder.AddContent(124, "Default");
            builder.CloseElement();
            builder.OpenElement(125, "option");
            builder.AddAttribute(126, "value", BpmnMessageFlows.NonInitiatingMessage);
            builder.AddContent(127, "NonInitiatingMessage");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(128, "\r\n    <br>\r\n    ");

            //Save and load buttons
            builder.OpenElement(129, "input");
            builder.AddAttribute(130, "type", "button");
            builder.AddAttribute(131, "value", "Save");
            // Save keeps the serialized diagram in memory only, inside this component instance.
            builder.AddAttribute(132, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.OpenElement(133, "input");
            builder.AddAttribute(134, "type", "button");
            builder.AddAttribute(135, "value", "Load");
            // Load is async; the returned task is awaited by the event callback before the
            // component re-renders.
            builder.AddAttribute(136, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.CloseElement();

            //Diagram area
            builder.OpenElement(137, "div");
            builder.AddAttribute(138, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(139);
            builder.AddAttribute(140, "Width", "1000px");
            builder.AddAttribute(141, "Height", "800px");
            // Nodes and Connectors are bound two-way. The ...Changed callbacks replace the fields
            // with whatever collection the diagram reports, so the handlers index into the
            // diagram's current collections.
            builder.AddAttribute(142, "Nodes", nodes);
            builder.AddAttribute(143, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddAttribute(144, "Connectors", connectors);
            builder.AddAttribute(145, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            // The cast matches the component type opened on the line above.
            builder.AddComponentReferenceCapture(146, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after every render, not only the first, and reassigns the same reference each time.
        /// The first call is the earliest point where both captured references are set.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Runs once before the first render, so the collections are filled before the diagram
        /// component first receives them. node1 is a 70 by 70 start event centred at (100, 100),
        /// and node2 is an end event of the same size at (300, 300).
        /// </summary>
        protected override void OnInitialized()
        {
            //Creation of nodes
            Node node1 = new Node()
            {
                ID = "node1",
                //Sets the position of the node
                OffsetX = 100,
                OffsetY = 100,
                //Sets the size of the node
                Width = 70,
                Height = 70,
                //Sets the default properties of BPMN event
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            //Adding nodes to diagram component
            this.nodes.Add(node1);

            //Creation of node2
            Node node2 = new Node()
            {
                ID = "node2",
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
                        Event = BpmnEvents.End,
                        Trigger = BpmnTriggers.None
                    },
                }
            };
            // The connector below refers to these nodes by ID, while the node selector reaches
            // them by position: node1 is index 0 and node2 is index 1.
            this.nodes.Add(node2);

            //Creation of connector
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                //Sets the reference to the connector between nodes
                SourceID = "node1",
                TargetID = "node2",
                //Sets the default type of connector
                Type = Segments.Straight,
                //Sets the default properties of BPMN flow
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Default,
                },
            };
            //Adding connector to diagram component
            this.connectors.Add(connector1);
        }
        //Function for Node Selection option    
        private void OnSelectNode(ChangeEventArgs args)
        {
            // The option value is the index as text; for example, "1" selects nodes[1], which is
            // node2 after OnInitialized.
            int value = int.Parse(args.Value.ToString());
            // Indices past the current count, such as 2 or 3 while only two nodes exist, return
            // without touching node, so the earlier selection stays in force.
            if (value < 0 || value >= nodes.Count)
            {
                return;
            }
            // Stores a reference to the node object itself, so later edits change the node inside
            // the diagram's collection directly.
            node = nodes[value];
        }
        private void NodeOffsetXChange(ChangeEventArgs args)
        {
            // Until a node is picked from the selector, edits to position or size are ignored, and
            // so is a cleared field. The browser sends the number with a dot in every culture.
            if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetX))
            {
                return;
            }
            node.OffsetX = offsetX;
        }
        private void NodeWidthChange(ChangeEventArgs args)
        {
            // Uses the same guard as the offset handlers: with no selection, or text that does not
            // parse, the width is left unchanged. For example, "250" parses to 250.0 and becomes
            // the node's width.
            if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double width))
            {
                return;
            }
            node.Width = width;
        }
        //Connector type change Function for Sequence option 
        private void OnChangeConnectorType(ChangeEventArgs args)
        {
            // Enum.Parse maps the option text to a member; for example, "Conditional" yields
            // BpmnSequenceFlows.Conditional.
            BpmnSequenceFlows type = (BpmnSequenceFlows)Enum.Parse(typeof(BpmnSequenceFlows), args.Value.ToString());
            // Flow edits act on the first connector in the collection, which is connector1 after
            // OnInitialized, not on a selected one.
            connector = connectors[0];
            //Sets the selected option for connector
            (connector.Shape as BpmnFlow).Sequence = type;
        }
        //Connector type change Function for Connectors Flow option 
        private void OnSegmentCollChange(ChangeEventArgs args)
        {
            // For example, choosing Message turns connector1 from the Sequence flow it was created
            // with into a message flow.
            BpmnFlows value = (BpmnFlows)Enum.Parse(typeof(BpmnFlows), args.Value.ToString());
            // Changing Flow leaves the Sequence, Association and Message values already on the
            // shape in place. OnInitialized creates the shape as a Sequence flow with the Default
            // sequence type.
            connector = connectors[0];
            //Sets the selected option for connector
            (connector.Shape as BpmnFlow).Flow = value;
        }
        //Connector type change Function for Association option 
        private void OnChangeassociation(ChangeEventArgs args)
        {
            // Parses the association option text the same way the other flow handlers do.
            BpmnAssociationFlows type = (BpmnAssociationFlows)Enum.Parse(typeof(BpmnAssociationFlows), args.Value.ToString());
            connector = connectors[0];
            //Sets the selected option for connector
            (connector.Shape as BpmnFlow).Association = type;
        }
        //Connector type change Function for Message option 
        private void OnChangemessage(ChangeEventArgs args)
        {
            // Parses the message option text into a BpmnMessageFlows member.
            BpmnMessageFlows type = (BpmnMessageFlows)Enum.Parse(typeof(BpmnMessageFlows), args.Value.ToString());
            connector = connectors[0];
            //Sets the selected option for connector
            (connector.Shape as BpmnFlow).Message = type;
        }
        private void NodeHeightChange(ChangeEventArgs args)
        {
            // Same guard and parsing as NodeWidthChange, applied to Height.
            if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height))
            {
                return;
            }
            node.Height = height;
        }
        private void NodeOffsetYChange(ChangeEventArgs args)
        {
            // Same guard and parsing as NodeOffsetXChange, applied to OffsetY.
            if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetY))
            {
                return;
            }
            node.OffsetY = offsetY;
            // Requests a re-render of this component once the Y offset has been applied.
            StateHasChanged();
        }
        /// <summary>
        /// SaveDiagram's string result replaces any earlier save, so only one snapshot is kept at a
        /// time.
        /// </summary>
        private void Save()
        {
            //Diagram Save
            data = diagram.SaveDiagram();
        }

        /// <summary>
        /// Passes back the string from the last Save, and the awaited call lets the button's
        /// callback complete only after LoadDiagram finishes.
        /// </summary>
        private async Task Load()
        {
            //Diagram Load
            await diagram.LoadDiagram(data);
        }
    }
}
