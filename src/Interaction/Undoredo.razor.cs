/*
 * Blazor page at /Undoredo that shows a symbol palette, a diagram and a panel of buttons and
 * inputs that drive the diagram's undo and redo history. OnInitialized fills the bound nodes,
 * connectors and palette collections before the first render. BuildRenderTree passes those
 * collections to the palette and diagram components and captures references to the palette, the
 * diagram and the clipboard. OnAfterRenderAsync then links the captured diagram to the clipboard
 * and the palette. Each button handler edits the diagram through its API or its bound collections,
 * and several wrap their edits in a group action so one undo reverts them together. EventValue
 * collects text from the history callbacks and the stack-count buttons and is shown in the event
 * tracker box.
 */
#pragma warning disable CS0114, CS8019, BL0005, CS1591
namespace WasmNativeImplementation.Pages.Interaction
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.WebAssembly.Http;
    using Microsoft.JSInterop;
    using Syncfusion.Blazor;
    using Syncfusion.Blazor.Diagrams.Wasm;
    using WasmNativeImplementation.Shared;
    using Syncfusion.Blazor.SymbolPalette.Wasm;


    /// <summary>
    /// Holds the component references, the bound collections and the text log that the render
    /// method and all handlers share.
    /// </summary>
    [Route("/Undoredo")]
    public class Undoredo : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null until the first render
        /// completes; the handlers that dereference it depend on the page having rendered.
        /// </summary>
        Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm? diagram;
        Syncfusion.Blazor.Diagrams.Wasm.Node node5;
        /// <summary>
        /// Captured from the Clipboard component during render; OnAfterRenderAsync gives it the
        /// diagram to work on.
        /// </summary>
        Clipboard clipboard;
        bool canundo = true;
        bool canredo = true;
        /// <summary>
        /// Text rendered inside the event tracker div; handlers only append to it, and only
        /// OnClearEventTracker empties it.
        /// </summary>
        string EventValue = string.Empty;
        /// <summary>
        /// Bound to the diagram's Nodes parameter; OnInitialized fills it, and OnAdd and the two
        /// AddNodewith handlers append to it to put new nodes on the diagram.
        /// </summary>
        DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node> nodes = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>();
        /// <summary>
        /// Bound to the diagram's Connectors parameter and filled once in OnInitialized.
        /// </summary>
        DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector> connectors = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>();
        DiagramConstraints Constraints = DiagramConstraints.UndoRedo;
        Dictionary<string, object> dict = new Dictionary<string, object>();
        /// <summary>
        /// Captured palette component; OnAfterRenderAsync sets its DiagramInstances to hold this
        /// page's diagram.
        /// </summary>
        private SfSymbolPaletteWasm? PaletteInstance;
        /// <summary>
        /// Replaced at the end of OnInitialized by a collection holding one palette built from
        /// flowSymbols.
        /// </summary>
        DiagramObjectCollection<Syncfusion.Blazor.SymbolPalette.Wasm.Palette> Palettes = new DiagramObjectCollection<Syncfusion.Blazor.SymbolPalette.Wasm.Palette>();
        Syncfusion.Blazor.Diagrams.Wasm.DiagramTools diagramTools = Syncfusion.Blazor.Diagrams.Wasm.DiagramTools.SingleSelect | Syncfusion.Blazor.Diagrams.Wasm.DiagramTools.MultipleSelect;
        SnapSettings? snapSettings;
        DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase> NodeBase = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase>();
        DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
        /// <summary>
        /// Width and height of each palette symbol, passed to the palette; OnInitialized sets the
        /// same 80 again.
        /// </summary>
        double symbolSizeWidth = 80;
        double symbolSizeHeight = 80;
        /// <summary>
        /// A margin of 10 on every side of each palette symbol.
        /// </summary>
        Syncfusion.Blazor.SymbolPalette.Wasm.SymbolMargin SymbolMargin = new Syncfusion.Blazor.SymbolPalette.Wasm.SymbolMargin() { Left = 10, Right = 10, Top = 10, Bottom = 10 };
        /// <summary>
        /// Both palette dimensions stay null until OnInitialized sets them to "100%" and "1000px",
        /// which happens before the first render reads them.
        /// </summary>
        string paletteWidth;
        string paletteHeight;
        DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase> flowSymbols = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase>();
        /// <summary>
        /// Created in OnInitialized as 80 by 80 and passed to the palette as its SymbolPreview.
        /// </summary>
        Syncfusion.Blazor.Diagrams.Wasm.Size SymbolPreview;

        /// <summary>
        /// Builds three blocks: the palette, the diagram and a properties panel of controls. The
        /// sequence numbers are fixed constants so the renderer can match each frame with the same
        /// position on the next render; any element added here needs its own unique number in
        /// increasing order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block lays the blocks out as columns: the palette 25% wide floated left,
            // the diagram space 50% floated left and the properties panel 25% floated right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram1-space {\r\n        width: 50%;\r\n        float: left;\r\n    }\r\n\r\n    .sb-mobile-palette {\r\n        width: 25%;\r\n        height: 100%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "palette-space");
            builder.AddAttribute(3, "class", "sb-mobile-palette");
            // The palette receives its size, the Palettes collection and the symbol size, preview
            // and margin fields set in OnInitialized.
            builder.OpenComponent<SfSymbolPaletteWasm>(4);
            builder.AddAttribute(5, "Width", paletteWidth);
            builder.AddAttribute(6, "Height", paletteHeight);
            builder.AddAttribute(7, "Palettes", Palettes);
            builder.AddAttribute(8, "SymbolPreview", SymbolPreview);
            builder.AddAttribute(9, "SymbolHeight", symbolSizeHeight);
            builder.AddAttribute(10, "SymbolWidth", symbolSizeWidth);
            builder.AddAttribute(11, "SymbolMargin", SymbolMargin);
            // Reference captures run once the component exists, so PaletteInstance is still null
            // while the first BuildRenderTree runs.
            builder.AddComponentReferenceCapture(12, value => PaletteInstance = (SfSymbolPaletteWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "id", "diagram1-space");
            // The diagram is 800 by 800 pixels and is bound to the same nodes and connectors
            // collections that the handlers edit.
            builder.OpenComponent<SfDiagramWasm>(15);
            builder.AddAttribute(16, "Width", "800px");
            builder.AddAttribute(17, "Height", "800px");
            builder.AddAttribute(18, "Nodes", nodes);
            builder.AddAttribute(19, "Connectors", connectors);
            // The History child registers three callbacks with the diagram: oncanlog for CanLog,
            // and onCustomUndo and onCustomRedo for Undo and Redo.
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<History>(21);
                childBuilder.AddAttribute(22, "CanLog", EventCallback.Factory.Create<HistoryEntry>(this, oncanlog));
                childBuilder.AddAttribute(23, "Undo", EventCallback.Factory.Create<HistoryEntry>(this, onCustomUndo));
                childBuilder.AddAttribute(24, "Redo", EventCallback.Factory.Create<HistoryEntry>(this, onCustomRedo));
                childBuilder.CloseComponent();
            }));
            // Stores the diagram instance that nearly every handler and OnAfterRenderAsync use.
            builder.AddComponentReferenceCapture(25, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            // The properties panel contains the clipboard component and every control below; it
            // stays open until the final CloseElement of this method.
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "id", "properties");
            builder.OpenComponent<Clipboard>(28);
            // The clipboard reference is handed the diagram in OnAfterRenderAsync, after this
            // capture has run.
            builder.AddComponentReferenceCapture(29, value => clipboard = (Clipboard)value);
            builder.CloseComponent();

            builder.AddMarkupContent(30, "<br>");
            builder.OpenElement(31, "button");
            // Undo and Redo act on the diagram's history, which includes the group actions opened
            // by the handlers and the External entries pushed by onCustomentry.
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnUndo));
            builder.AddContent(33, "Undo");
            builder.CloseElement();

            builder.AddMarkupContent(34, "<br>");
            builder.OpenElement(35, "button");
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRedo));
            builder.AddContent(37, "Redo");
            builder.CloseElement();

            builder.AddMarkupContent(38, "<br>");
            builder.OpenElement(39, "button");
            // StartGroup and EndGroup call the history manager directly, letting the user bracket
            // several manual edits into one undo step.
            builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnStartGroup));
            builder.AddContent(41, "StartGroup");
            builder.CloseElement();

            builder.AddMarkupContent(42, "<br>");
            builder.OpenElement(43, "button");
            builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEndGroup));
            builder.AddContent(45, "EndGroup");
            builder.CloseElement();

            builder.AddMarkupContent(46, "<br>");
            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, oncanundo));
            builder.AddContent(49, "CanUndo");
            builder.CloseElement();

            builder.AddMarkupContent(50, "<br>");
            builder.OpenElement(51, "button");
            builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, oncanredo));
            builder.AddContent(53, "CanRedo");
            builder.CloseElement();

            builder.AddMarkupContent(54, "<br>");
            builder.OpenElement(55, "button");
            // The two stack-count buttons append the current size of the undo or redo stack to the
            // tracker text.
            builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onundostackcount));
            builder.AddContent(57, "UndoStackCount");
            builder.CloseElement();

            builder.AddMarkupContent(58, "<br>");
            builder.OpenElement(59, "button");
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onredostackcount));
            builder.AddContent(61, "RedoStackCount");
            builder.CloseElement();

            builder.AddMarkupContent(62, "<br>");
            builder.OpenElement(63, "button");
            // CustomEntry pushes an External history entry built from a clone of node5.
            builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onCustomentry));
            builder.AddContent(65, "CustomEntry");
            builder.CloseElement();

            builder.AddMarkupContent(66, "<b>OffsetX:</b>");
            // The input starts at 100 while node5 sits at 120, so the first change moves node5;
            // stepping up once sends "200" and node5.OffsetX becomes 200.
            builder.OpenElement(67, "input");
            builder.AddAttribute(68, "type", "number");
            builder.AddAttribute(69, "value", "100");
            builder.AddAttribute(70, "min", "100");
            builder.AddAttribute(71, "max", "500");
            builder.AddAttribute(72, "step", "100");
            // The change event fires when the value is committed, not on each keystroke, so node5
            // moves once per committed value.
            builder.AddAttribute(73, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeOffsetXChange));
            builder.CloseElement();

            builder.AddMarkupContent(74, "<b>OffsetY:</b>");
            // Same range and step as the OffsetX input, feeding NodeOffsetYChange instead.
            builder.OpenElement(75, "input");
            builder.AddAttribute(76, "type", "number");
            builder.AddAttribute(77, "value", "100");
            builder.AddAttribute(78, "min", "100");
            builder.AddAttribute(79, "max", "500");
            builder.AddAttribute(80, "step", "100");
            builder.AddAttribute(81, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeOffsetYChange));
            builder.CloseElement();

            builder.AddMarkupContent(82, "<br>");
            builder.OpenElement(83, "input");
            builder.AddAttribute(84, "type", "button");
            builder.AddAttribute(85, "value", "FillColor");
            builder.AddAttribute(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnFill));
            builder.CloseElement();

            builder.AddMarkupContent(87, "<br>");
            builder.OpenElement(88, "input");
            builder.AddAttribute(89, "type", "button");
            builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClearEventTracker));
            builder.AddAttribute(91, "value", "Clear");
            builder.CloseElement();

            builder.AddMarkupContent(92, "<br>");
            // The tracker box scrolls within 200 by 200 pixels and shows EventValue as text,
            // rebuilt on each render after a handler runs.
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "id", "eventtracker");
            builder.AddAttribute(95, "style", "overflow: scroll;height:200px;width:200px;border: 1px solid gray");
            builder.AddContent(96, EventValue);
            builder.CloseElement();

            builder.AddMarkupContent(97, "<div id=\"customdiv\" style=\"height: 100%; width: 100%; background:orange\"></div>\r\n    <br>");
            builder.OpenElement(98, "button");
            // Add, Remove and the annotation, port and group buttons below each act on the bound
            // collections or on the current selection.
            builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAdd));
            builder.AddContent(100, "Add");
            builder.CloseElement();

            builder.AddMarkupContent(101, "<br>");
            builder.OpenElement(102, "button");
            builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRemove));
            builder.AddContent(104, "Remove");
            builder.CloseElement();

            builder.AddMarkupContent(105, "<br>");
            builder.OpenElement(106, "button");
            builder.AddAttribute(107, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddAnnotation));
            builder.AddContent(108, "AddAnnotation");
            builder.CloseElement();

            builder.AddMarkupContent(109, "<br>");
            builder.OpenElement(110, "button");
            builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRemoveAnnotation));
            builder.AddContent(112, "RemoveAnnotation");
            builder.CloseElement();

            builder.AddMarkupContent(113, "<br>");
            builder.OpenElement(114, "button");
            builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddPort));
            builder.AddContent(116, "AddPort");
            builder.CloseElement();

            builder.AddMarkupContent(117, "<br>");
            builder.OpenElement(118, "button");
            builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRemovePort));
            builder.AddContent(120, "RemovePort");
            builder.CloseElement();

            builder.AddMarkupContent(121, "<br>");
            builder.OpenElement(122, "button");
            builder.AddAttribute(123, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnGroup));
            builder.AddContent(124, "Group");
            builder.CloseElement();

            builder.AddMarkupContent(125, "<br>");
            builder.OpenElement(126, "button");
            builder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnUnGroup));
            builder.AddContent(128, "UnGroup");
            builder.CloseElement();

            builder.AddMarkupContent(129, "<br>");
            builder.OpenElement(130, "input");
            builder.AddAttribute(131, "type", "button");
            builder.AddAttribute(132, "value", "DragSelectedItem");
            // DragSelectedItem takes object, so it is wrapped in Action<MouseEventArgs> to fit the
            // callback type; the click arguments arrive in its parameter and are not used.
            builder.AddAttribute(133, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action<MouseEventArgs>(DragSelectedItem)));
            builder.CloseElement();

            builder.AddMarkupContent(134, "<br>");
            builder.OpenElement(135, "input");
            builder.AddAttribute(136, "type", "button");
            builder.AddAttribute(137, "value", "ResizeSelectedItem");
            builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action<MouseEventArgs>(ResizeSelectedItem)));
            builder.CloseElement();

            builder.AddMarkupContent(139, "<br>");
            builder.OpenElement(140, "input");
            builder.AddAttribute(141, "type", "button");
            builder.AddAttribute(142, "value", "RotateSelectedItem");
            builder.AddAttribute(143, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action<MouseEventArgs>(RotateSelectedItem)));
            builder.CloseElement();

            builder.AddMarkupContent(144, "<br>");
            builder.OpenElement(145, "button");
            builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddNodewithAnnotation));
            builder.AddContent(147, "AddNodewithAnnotation");
            builder.CloseElement();

            builder.AddMarkupContent(148, "<br>");
            builder.OpenElement(149, "button");
            builder.AddAttribute(150, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddNodewithPort));
            builder.AddContent(151, "AddNodewithPort");
            builder.CloseElement();

            builder.AddMarkupContent(152, "<br>");
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after every render, not only the first. Each time it points the clipboard at the
        /// diagram and replaces the palette's DiagramInstances with a fresh collection holding only
        /// this diagram, so repeated renders never add the diagram twice. It needs the reference
        /// captures to have run, which they have once a render completes.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            clipboard.diagram = diagram;
            PaletteInstance.DiagramInstances = new DiagramObjectCollection<SfDiagramWasm>();
            PaletteInstance.DiagramInstances.Add(diagram);
            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Fills the palette symbols, nodes, connectors and groups before the first render, so the
        /// palette and diagram receive populated collections. Groups and connectors name their
        /// members by ID string, so each referenced ID must match an item added here.
        /// </summary>
        protected override void OnInitialized()
        {
            paletteWidth = "100%";
            paletteHeight = "1000px";
            SymbolPreview = new Syncfusion.Blazor.Diagrams.Wasm.Size();
            SymbolPreview.Width = 80;
            SymbolPreview.Height = 80;
            symbolSizeWidth = 80;
            symbolSizeHeight = 80;
            // Two flow shapes for the palette: a decision symbol with an ID and a document symbol
            // without one.
            flowSymbols = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase>();
            Node node1 = new Node()
            {
                ID = "node1",
                Shape = new FlowShape() { Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Flow, Shape = FlowShapes.Decision }
            };
            flowSymbols.Add(node1);
            Node symbolNode = new Node()
            {
                Shape = new FlowShape() { Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Flow, Shape = FlowShapes.Document }
            };
            flowSymbols.Add(symbolNode);
            // Three ports used as node2's Ports. Offsets are fractions of the node's bounds, so
            // (0,0) is the top-left corner, (0.5,0.5) the centre and (1,0.5) the middle of the
            // right edge. port22 sets no Constraints and keeps the PointPort default.
            NodePorts2 = new DiagramObjectCollection<PointPort>();
            PointPort portn21 = new PointPort()
            {
                ID = "port21",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point() { X = 0, Y = 0 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
            };
            NodePorts2.Add(portn21);
            PointPort portn22 = new PointPort()
            {
                ID = "port22",
                Offset = new Point() { X = 0.5, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
            };
            NodePorts2.Add(portn22);
            PointPort portn23 = new PointPort()
            {
                ID = "port23",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point() { X = 1, Y = .5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
            };
            NodePorts2.Add(portn23);
            // A 50 by 50 node at (100,300) with one 20 by 20 port at the middle of its left edge.
            Node node = new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 300,
                Width = 50,
                Height = 50,
            };
            DiagramObjectCollection<PointPort> collectionPort = new DiagramObjectCollection<PointPort>();
            PointPort port1 = new PointPort()
            {
                ID = "Default",
                Visibility = PortVisibility.Visible,
                Offset = new Point() { X = 0, Y = 0.5 },
                Height = 20,
                Width = 20,
            };
            collectionPort.Add(port1);
            node.Ports = collectionPort;
            // Clears only the InConnect flag and keeps every other constraint node1 already has.
            node.Constraints &= ~NodeConstraints.InConnect;
            nodes.Add(node);
            // node2 takes the shared NodePorts2 collection built above.
            Node node2 = new Node()
            {
                ID = "node2",
                OffsetX = 200,
                OffsetY = 400,
                Width = 50,
                Height = 50,
                Ports = NodePorts2,
            };
            nodes.Add(node2);
            Node node3 = new Node()
            {
                ID = "node3",
                OffsetX = 400,
                OffsetY = 400,
                Width = 50,
                Height = 50,
            };
            nodes.Add(node3);
            // Links node1 to node2 by ID, so both nodes must be in nodes under those exact IDs.
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourceID = "node1",
                TargetID = "node2",
                SourcePoint = new Point() { X = 300, Y = 300 },
                TargetPoint = new Point() { X = 400, Y = 400 },
                Type = Segments.Straight,
            };
            connectors.Add(connector1);
            // group1 names node1, node2 and connector1 as its children, all of which are added
            // before it.
            Group group1 = new Group()
            {
                ID = "group1",
                Children = new string[]
                  {
                      "node1",
                      "node2",
                      "connector1"
                  },
                OffsetX = 600,
                OffsetY = 300,
            };
            nodes.Add(group1);
            // group2 contains group1 and node3, giving a group nested inside a group; its single
            // port uses a path shape taken from PathData.
            Group group2 = new Group()
            {
                ID = "group2",
                Children = new string[]
                    {
                          "group1",
                          "node3",
                    },
                Style = new ShapeStyle() { Fill = "yellow" },
            };
            DiagramObjectCollection<PointPort> collectionPort1 = new DiagramObjectCollection<PointPort>();
            PointPort port2 = new PointPort()
            {
                ID = "Default",
                Visibility = PortVisibility.Visible,
                Offset = new Point() { X = 0, Y = 0.5 },
                Height = 20,
                Width = 20,
                Shape = PortShapes.Path,
                PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200"
            };
            collectionPort1.Add(port2);
            group2.Ports = collectionPort1;
            // Each group is added to nodes after all of its children.
            nodes.Add(group2);
            // The field keeps this node for the OffsetX and OffsetY inputs and for onCustomentry.
            node5 = new Node()
            {
                ID = "node5",
                Width = 100,
                Height = 100,
                OffsetX = 120,
                OffsetY = 120,
            };
            // Two annotations for node5: one at its top-left corner (offset 0,0) and one at
            // (0.6,0.5), a little right of centre.
            DiagramObjectCollection<ShapeAnnotation> anno2 = new DiagramObjectCollection<ShapeAnnotation>();
            ShapeAnnotation descriptionannotation1 = new ShapeAnnotation()
            {
                ID = "Node1_Annotation1",
                Content = "Welcomed ",
                Offset = new Point() { X = 0, Y = 0 },
                Visibility = true,
                Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip },
            };
            anno2.Add(descriptionannotation1);
            ShapeAnnotation descriptionannotation2 = new ShapeAnnotation()
            {
                ID = "Node2_Annotation2",
                Content = "Diagram ",
                Offset = new Point() { X = .6, Y = .5 },
                Visibility = true,
                Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip },
            };
            anno2.Add(descriptionannotation2);
            node5.Annotations = anno2;
            nodes.Add(node5);
            // node6 sits at (2000,2000), beyond the 800 by 800 pixel diagram area, with one port
            // at the middle of its left edge.
            Node node6 = new Node()
            {
                ID = "node6",
                OffsetX = 2000,
                OffsetY = 2000,
                Width = 80,
                Height = 130
            };
            DiagramObjectCollection<PointPort> collection = new DiagramObjectCollection<PointPort>();
            PointPort port202 = new PointPort()
            {
                ID = "Default",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Visibility = PortVisibility.Visible,
                Offset = new Point() { X = 0, Y = 0.5 },
                Height = 20,
                Width = 20,
            };
            collection.Add(port202);
            node6.Ports = collection;
            nodes.Add(node6);
            // node7 is 100 by 75 at (300,350) with the same left-middle port as node6.
            Node node7 = new Node()
            {
                ID = "node7",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75
            };
            DiagramObjectCollection<PointPort> collection1 = new DiagramObjectCollection<PointPort>();
            PointPort port203 = new PointPort()
            {
                ID = "Default",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Visibility = PortVisibility.Visible,
                Offset = new Point() { X = 0, Y = 0.5 },
                Height = 20,
                Width = 20,
            };
            collection1.Add(port203);
            node7.Ports = collection1;
            nodes.Add(node7);
            // connector6 has no ID and no Type; its one straight segment runs to (300,200), and
            // the connector continues from there to its target point (340,150).
            Connector connector6 = new Connector()
            {
                SourcePoint = new Point() { X = 200, Y = 100 },
                TargetPoint = new Point() { X = 340, Y = 150 }
            };
            DiagramObjectCollection<ConnectorSegment> segments = new DiagramObjectCollection<ConnectorSegment>();
            StraightSegment segment1 = new StraightSegment()
            {
                Type = Syncfusion.Blazor.Diagrams.Wasm.Segments.Straight,
                Point = new Point() { X = 300, Y = 200 }
            };
            segments.Add(segment1);
            connector6.Segments = segments;
            connectors.Add(connector6);
            // An orthogonal connector from (400,100) to (500,200) carrying two path annotations,
            // one at offset 0, the start of the path, and one at 0.5, halfway along it.
            Connector connector7 = new Connector()
            {
                ID = "Connector1",
                Type = Segments.Orthogonal,
                SourcePoint = new Point() { X = 400, Y = 100 },
                TargetPoint = new Point() { X = 500, Y = 200 }
            };

            DiagramObjectCollection<PathAnnotation> anno1 = new DiagramObjectCollection<PathAnnotation>();
            PathAnnotation descriptionannotation3 = new PathAnnotation()
            {
                ID = "connector1_Annotation1",
                Content = "Welcomed ",
                Offset = 0.0,
                Visibility = true,
                Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip },
            };

            anno1.Add(descriptionannotation3);

            PathAnnotation descriptionannotation4 = new PathAnnotation()
            {
                ID = "connector2_Annotation2",
                Content = "Diagram ",
                Offset = 0.5,
                Visibility = true,
                Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip },
            };
            anno1.Add(descriptionannotation4);
            connector7.Annotations = anno1;
            // The |= adds InheritPortConstraints on top of the connector's existing constraints.
            connector7.Constraints |= ConnectorConstraints.InheritPortConstraints;
            connectors.Add(connector7);
            // Two more orthogonal connectors with no IDs and no nodes attached to their ends.
            connectors.Add(new Connector()
            {
                Type = Syncfusion.Blazor.Diagrams.Wasm.Segments.Orthogonal,
                SourcePoint = new Point() { X = 200, Y = 500 },
                TargetPoint = new Point() { X = 400, Y = 700 },
            });
            connectors.Add(new Connector()
            {
                Type = Segments.Orthogonal,
                SourcePoint = new Point() { X = 270, Y = 450 },
                TargetPoint = new Point() { X = 300, Y = 650 }
            });
            // The symbol palette reads flowSymbols, so the palette symbols are built before this point.
            Palettes = new DiagramObjectCollection<Syncfusion.Blazor.SymbolPalette.Wasm.Palette>();
            Palettes.Add(new Syncfusion.Blazor.SymbolPalette.Wasm.Palette() { Symbols = flowSymbols, Title = "Flow Shapes", Id = "Flow Shapes" });
        }


        private void OnHistoryChange(HistoryChangeArgs arg)
        {
            EventValue += "args.Action:" + arg.Action.ToString() + "\n args.Cause:" + arg.Cause.ToString() + "\n OffsetX:" + arg.Change.NewValue.OffsetX.ToString() + "\n OffsetY:" + arg.Change.NewValue.OffsetY.ToString() + "\n Width:" + arg.Change.NewValue.Width.ToString() + "\n Height:" + arg.Change.NewValue.Height.ToString() + "\n RotateAngle:" + arg.Change.NewValue.RotateAngle.ToString() + "\n Type:" + arg.Change.Type.ToString() + "\n";
        }
        private void OnUndo()
        {
            diagram.Undo();
        }
        private void OnRedo()
        {
            diagram.Redo();
        }
        /// <summary>
        /// Opens a group through the history manager; until OnEndGroup is pressed, later recorded
        /// changes join the same group.
        /// </summary>
        private void OnStartGroup()
        {
            diagram.HistoryManager.StartGroupAction();
        }
        private void OnEndGroup()
        {
            diagram.HistoryManager.EndGroupAction();
        }
        /// <summary>
        /// The move sits inside a group action so one undo reverts it. Only the first selected node
        /// moves, and a connector moves only when no node is selected. Each click shifts the item
        /// by 10 in x and y, for example from (100,300) to (110,310). With nothing selected the
        /// group opens and closes with no change inside it.
        /// </summary>
        private void DragSelectedItem(object value)
        {
            diagram.StartGroupAction();
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                diagram.Drag(diagram.SelectedItems.Nodes[0], 10, 10);
            }
            else if (diagram.SelectedItems.Connectors.Count > 0)
            {
                diagram.Drag(diagram.SelectedItems.Connectors[0], 10, 10);
            }
            diagram.EndGroupAction();
        }
        /// <summary>
        /// Acts only on the first selected node, even when connectors are selected; it scales by 10
        /// in x and y about the pivot (0.5,0.5), inside a group action.
        /// </summary>
        private void ResizeSelectedItem(object value)
        {
            diagram.StartGroupAction();
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                diagram.Scale(diagram.SelectedItems.Nodes[0], 10, 10, new Point(0.5, .5));
            }
            diagram.EndGroupAction();
        }
        /// <summary>
        /// Rotates the first selected node by 20 with no pivot given, inside a group action;
        /// connectors are not rotated.
        /// </summary>
        private void RotateSelectedItem(object value)
        {
            diagram.StartGroupAction();
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                diagram.Rotate(diagram.SelectedItems.Nodes[0], 20, null);
            }
            diagram.EndGroupAction();
        }
        private void oncanundo()
        {
            canundo = false;
        }
        private void oncanredo()
        {
            canredo = false;
        }
        /// <summary>
        /// Adding to the bound collection inserts the node into the diagram, and the insertion is
        /// recorded for undo. While a node of the button's ID is in the diagram, a further click
        /// adds its node with no ID, and the diagram gives it a fresh one (the same for the two
        /// buttons below).
        /// </summary>
        private void OnAdd()
        {
            Node node = new Node()
            {
                ID = nodes.Any(n => n.ID == "node21") ? null : "node21",
                OffsetX = 350,
                OffsetY = 150,
                Shape = new BasicShape()
                {
                    Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic,
                    Shape = BasicShapes.Rectangle,
                },
                Constraints = NodeConstraints.Default,
                Visible = true,
            };
            nodes.Add(node);

        }
        /// <summary>
        /// The annotation is put on the node before the node joins nodes, so the node enters the
        /// diagram already carrying it.
        /// </summary>
        private async void OnAddNodewithAnnotation()
        {
            Node node = new Node()
            {
                ID = nodes.Any(n => n.ID == "node211") ? null : "node211",
                OffsetX = 350,
                OffsetY = 150,
                Shape = new BasicShape()
                {
                    Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic,
                    Shape = BasicShapes.Rectangle,
                },
                Constraints = NodeConstraints.Default,
                Visible = true,
            };
            ShapeAnnotation annotation = new ShapeAnnotation()
            {
                ID = "Node1_Annotation1",
                Content = "Welcome",
                Offset = new Point() { X=0, Y=0 },
                Visibility = true,
                Style = new TextShapeStyle() { Color="red",FontSize=12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow,TextOverflow=TextOverflow.Clip},
            };
            await node.Annotations.AddAsync(annotation);
            nodes.Add(node);
        }
        /// <summary>
        /// As with the annotation handler, the port is attached first, and the node is added to
        /// nodes with its port already in place.
        /// </summary>
        private async void OnAddNodewithPort()
        {
            Node node = new Node()
            {
                ID = nodes.Any(n => n.ID == "node134") ? null : "node134",
                OffsetX = 350,
                OffsetY = 150,
                Shape = new BasicShape()
                {
                    Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic,
                    Shape = BasicShapes.Rectangle,
                },
                Constraints = NodeConstraints.Default,
                Visible = true,
            };
            PointPort port = new PointPort()
            {
                ID = "port21",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point() { X = 0, Y = 0 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
            };
            await node.Ports.AddAsync(port);
            nodes.Add(node);
        }

        /// <summary>
        /// Adds a 20 by 20 port at the middle of the left edge of the first selected node, through
        /// that node's Ports collection; with no node selected it does nothing.
        /// </summary>
        private async void OnAddPort()
        {
            Node node = diagram.SelectedItems.Nodes.FirstOrDefault();
            if (node != null)
            {
                PointPort port1 = new PointPort()
                {
                    ID = "Default",
                    Visibility = PortVisibility.Visible,
                    Offset = new Point() { X = 0, Y = 0.5 },
                    Height = 20,
                    Width = 20,
                };
                await node.Ports.AddAsync(port1);
            }
        }
        /// <summary>
        /// Removes the first port of the first selected node; the Any check keeps RemoveAt(0) from
        /// running on an empty collection.
        /// </summary>
        private void OnRemovePort()
        {
            Node node = diagram.SelectedItems.Nodes.FirstOrDefault();
            if (node != null && node.Ports.Any())
            {
                node.Ports.RemoveAt(0);
            }

        }

        /// <summary>
        /// Group and UnGroup are passed straight to the diagram and take no arguments from this
        /// page.
        /// </summary>
        private void OnGroup()
        {
            diagram.Group();
        }

        private void OnUnGroup()
        {
            diagram.UnGroup();
        }
        /// <summary>
        /// The first selected node and the first selected connector are handled independently, so
        /// with both kinds selected each one gets an annotation, a shape annotation for the node
        /// and a path annotation for the connector.
        /// </summary>
        private async void OnAddAnnotation()
        {
            Node node = diagram.SelectedItems.Nodes.FirstOrDefault();
            Connector connector = diagram.SelectedItems.Connectors.FirstOrDefault();
            if (node != null)
            {
                ShapeAnnotation descriptionannotation1 = new ShapeAnnotation()
                {
                    ID = "Node1_Annotation1",
                    Content = "Welcomed ",
                    Offset = new Point() { X = 0, Y = 0 },
                    Visibility = true,
                    Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip },
                };
                await node.Annotations.AddAsync(descriptionannotation1);
            }
            if (connector != null)
            {
                PathAnnotation descriptionannotation2 = new PathAnnotation()
                {
                    ID = "connector1_Annotation1",
                    Content = "Welcomed ",
                    Offset = 0.0,
                    Visibility = true,
                    Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip },
                };
                await connector.Annotations.AddAsync(descriptionannotation2);
            }
        }
        /// <summary>
        /// Removes the first annotation of the first selected node and of the first selected
        /// connector, each only when it has at least one.
        /// </summary>
        private void OnRemoveAnnotation()
        {
            Node node = diagram.SelectedItems.Nodes.FirstOrDefault();
            Connector connector = diagram.SelectedItems.Connectors.FirstOrDefault();
            if (node != null && node.Annotations.Any())
            {
                node.Annotations.RemoveAt(0);
            }
            if (connector != null && connector.Annotations.Any())
            {
                connector.Annotations.RemoveAt(0);
            }

        }


        /// <summary>
        /// Removes the first selected node and the first selected connector through the diagram's
        /// own Nodes and Connectors collections; other selected items stay.
        /// </summary>
        private void OnRemove()
        {
            Node node = diagram.SelectedItems.Nodes.FirstOrDefault();
            Connector connector = diagram.SelectedItems.Connectors.FirstOrDefault();
            if (node != null)
            {
                diagram.Nodes.Remove(node);
            }
            if (connector != null)
            {
                diagram.Connectors.Remove(connector);
            }
        }
        /// <summary>
        /// Leaves Cancel false on every entry, so no entry is kept out of the history.
        /// </summary>
        private void oncanlog(HistoryEntry entry)
        {
            entry.Cancel = false;
        }
        /// <summary>
        /// Appends the undo stack size, for example "UndoStacKCount:" and a newline, then 3 after
        /// three recorded changes.
        /// </summary>
        private void onundostackcount()
        {
            EventValue += "UndoStacKCount:\n" + diagram.HistoryManager.UndoStack.Count().ToString();
        }
        private void OnClearEventTracker()
        {
            EventValue = "";
        }
        /// <summary>
        /// Same as the undo count, reading the redo stack instead.
        /// </summary>
        private void onredostackcount()
        {
            EventValue += "RedoStacKCount:\n" + diagram.HistoryManager.RedoStack.Count().ToString();
        }

        /// <summary>
        /// Runs on undo of an External entry. It first stores a clone of UndoObject as RedoObject,
        /// then writes "Start" into UndoObject's AddInfo under the node's ID and logs that value,
        /// so the tracker shows "UndoObject:Start". The clone is taken before the write. It expects
        /// UndoObject to be a Node whose AddInfo is a Dictionary&lt;string, object&gt;, as
        /// onCustomentry builds it.
        /// </summary>
        private void onCustomUndo(HistoryEntry entry)
        {
            entry.RedoObject = (entry.UndoObject as Node).Clone() as Node;
            ((Dictionary<string, object>)(entry.UndoObject as Node).AddInfo)[(entry.UndoObject as Node).ID] = "Start";
            EventValue += "UndoObject:" + ((Dictionary<string, object>)(entry.UndoObject as Node).AddInfo)[(entry.UndoObject as Node).ID]?.ToString();
        }
        /// <summary>
        /// Runs on redo. It logs the marker held by RedoObject, read under UndoObject's ID, then
        /// clones UndoObject, sets UndoObject's marker back to "Description", the value
        /// onCustomentry gave it, and stores the clone as the new RedoObject. After one undo and
        /// one redo the UndoObject marker goes from "Description" to "Start" and back to
        /// "Description".
        /// </summary>
        private void onCustomRedo(HistoryEntry entry)
        {
            EventValue += "RedoObject:" + ((Dictionary<string, object>)(entry.RedoObject as Node).AddInfo)[(entry.UndoObject as Node).ID]?.ToString();
            Syncfusion.Blazor.Diagrams.Wasm.Node node = (entry.UndoObject as Node).Clone() as Node;
            ((Dictionary<string, object>)(entry.UndoObject as Node).AddInfo)[(entry.UndoObject as Node).ID] = "Description";
            entry.RedoObject = node;
        }
        /// <summary>
        /// This pushes an External entry, which the library cannot revert on its own, so undoing
        /// and redoing it goes through onCustomUndo and onCustomRedo. The clone holds a new AddInfo
        /// dictionary, so marker changes never touch node5's own AddInfo.
        /// </summary>
        private void onCustomentry()
        {
            // The clone keeps node5's ID, which becomes the key for the marker that the custom
            // undo and redo callbacks read and write.
            Node node = this.node5.Clone() as Node;
            node.AddInfo = new Dictionary<string, object>();
            ((Dictionary<string, object>)node.AddInfo).Add(node.ID, "Description");
            HistoryEntry entry = new HistoryEntry();
            entry.Category = EntryCategory.External;
            entry.UndoObject = node;
            diagram.HistoryManager.Push(entry);
        }

        /// <summary>
        /// Colours every selected node green, with blue annotations and red ports, and gives every
        /// selected connector a green stroke with blue annotations. The group action makes the
        /// whole recolouring one undo step, and the BeginUpdate and EndUpdate pair is nested inside
        /// it and closed before the group.
        /// </summary>
        private void OnFill()
        {
            diagram.StartGroupAction();
            diagram.BeginUpdate();
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                foreach (Node node in diagram.SelectedItems.Nodes)
                {
                    node.Style.Fill = "green";
                    foreach (ShapeAnnotation Annotation in node.Annotations)
                    {
                        Annotation.Style.Fill = "blue";
                    }
                    foreach (PointPort port in node.Ports)
                    {
                        port.Style.Fill = "red";
                    }
                }
            }
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                foreach (Connector connection in diagram.SelectedItems.Connectors)
                {
                    connection.Style.StrokeColor = "green";
                    foreach (PathAnnotation annotation in connection.Annotations)
                    {
                        annotation.Style.Fill = "blue";
                    }

                }
            }
            diagram.EndUpdate();
            diagram.EndGroupAction();
        }

        /// <summary>
        /// The input sends its value as a string, with a range of 100 to 500 in steps of 100.
        /// Changing node5's offset moves that node in the diagram.
        /// </summary>
        private void NodeOffsetXChange(ChangeEventArgs args)
        {
            // TryParse with the invariant culture reads "300" as 300 whatever the browser locale;
            // an empty or non-numeric value fails and leaves node5 where it was.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetX)) return;
            node5.OffsetX = offsetX;
        }

        /// <summary>
        /// Parses the same way as the OffsetX handler and moves node5 vertically; a value that
        /// fails to parse leaves OffsetY unchanged.
        /// </summary>
        private void NodeOffsetYChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetY)) return;
            node5.OffsetY = offsetY;
        }
    }
}
