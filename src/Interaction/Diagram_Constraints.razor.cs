/*
 * Builds a routed Blazor page by hand in a RenderTreeBuilder: a Syncfusion symbol palette on the
 * left, a WebAssembly diagram in the middle and a panel of checkboxes on the right. OnInitialized
 * fills the node, connector, group, palette and user-handle collections that the render then
 * passes to the palette and the diagram. Each checkbox calls a handler that sets a flag with |= or
 * clears it with &= ~. Some handlers change a field (diagram constraints, snap constraints, tool)
 * that the next render passes back to the diagram; others change objects reached through the
 * captured diagram reference and its current selection. The diagram and palette references are
 * captured during rendering, and OnAfterRenderAsync then links them so symbols can move from the
 * palette to the diagram.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.SymbolPalette.Wasm;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Web;

namespace WasmNativeImplementation.Pages.Interaction
{
    /// <summary>
    /// The route makes this component a page; its whole view is produced by the BuildRenderTree
    /// override below.
    /// </summary>
    [Route("/DiagramingConstraints")]
    public class Diagram_Constraints : ComponentBase
    {
        /// <summary>
        /// Replaced in OnInitialized with three point ports, which are then assigned as node2's
        /// Ports.
        /// </summary>
        DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
        /// <summary>
        /// Text log that OnSizeChange appends to and OnClearEventTracker empties; it starts as an
        /// empty string, so the first append has something to join onto.
        /// </summary>
        string EventValue = string.Empty;
        /// <summary>
        /// Set by a component reference capture inside the diagram's ChildContent, so it stays null
        /// until the first render has run.
        /// </summary>
        Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings? ScrollSettings;
        /// <summary>
        /// Captured palette component; OnAfterRenderAsync writes its DiagramInstances, which is
        /// only possible once a render has filled this reference.
        /// </summary>
        SfSymbolPaletteWasm? PaletteInstance;
        /// <summary>
        /// Captured SnapSettings child, set during rendering like the other component references.
        /// </summary>
        SnapSettings? snapSettings;
        /// <summary>
        /// The scroll fields are passed to the ScrollSettings child, and each one has a Changed
        /// callback that writes back the value the component reports. Without that write-back, a
        /// re-render caused by any checkbox would push these starting values to the component
        /// again.
        /// </summary>
        double verticalOffset { get; set; } = 2;
        double horizontalOffset { get; set; } = 3;
        ScrollLimit scrollLimit { get; set; } = ScrollLimit.Diagram;
        double currentZoom { get; set; } = 2;
        double minZoom { get; set; } = 0.2;
        double maxZoom { get; set; } = 1;
        Rect scrollableArea { get; set; } = new Rect();
        bool canAutoScroll { get; set; }
        /// <summary>
        /// These snap flags are the starting set. SnapNone restores exactly this set when
        /// "None" is unchecked, so keep both lists in step.
        /// </summary>
        SnapConstraints Constraints = SnapConstraints.ShowLines | SnapConstraints.ShowHorizontalLines | SnapConstraints.ShowVerticalLines | SnapConstraints.SnapToLines | SnapConstraints.SnapToObject;
        /// <summary>
        /// Margin of 10 on every side of each palette symbol, passed to the palette as
        /// SymbolMargin.
        /// </summary>
        SymbolMargin SymbolMargin = new SymbolMargin() { Left = 10, Right = 10, Top = 10, Bottom = 10 };
        /// <summary>
        /// Set to "100%" and "1000px" in OnInitialized, which runs before the first render, so the
        /// palette already gets these sizes on its first render.
        /// </summary>
        string? paletteWidth, paletteHeight;
        DiagramObjectCollection<Palette> Palettes = new DiagramObjectCollection<Palette>();
        /// <summary>
        /// Symbols for the palette only; they are never added to nodes, so they are not on the
        /// diagram surface at start.
        /// </summary>
        DiagramObjectCollection<NodeBase> flowSymbols = new DiagramObjectCollection<NodeBase>();
        /// <summary>
        /// Passed as the diagram's Tool. ZoomPan replaces it, and ToolChanged writes back any
        /// change the diagram reports.
        /// </summary>
        DiagramTools diagramTools = DiagramTools.Default;
        /// <summary>
        /// Passed to the diagram as Nodes; it holds the plain nodes and also the two groups, which
        /// are added to this same collection.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<NodeBase> NodeBase = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        /// <summary>
        /// Diagram-wide flag set. The diagram handlers edit this field and the diagram receives the
        /// new value on the re-render that follows each event. ConstraintsChanged keeps the field
        /// in step with changes made inside the diagram.
        /// </summary>
        DiagramConstraints diagramConstraints = DiagramConstraints.Default;
        /// <summary>
        /// Passed to the diagram as SelectedItems; OnInitialized attaches the user-handle list to
        /// it.
        /// </summary>
        Selector select = new Selector();
        /// <summary>
        /// Preview size for palette symbols, set to 80 by 80 in OnInitialized.
        /// </summary>
        Size SymbolPreview;
        /// <summary>
        /// Copied into SizeChangeEventArgs.Cancel by OnSizeChange on every size change.
        /// </summary>
        private bool IsCancelEvent;
        /// <summary>
        /// Captured diagram component. Every selection-based handler dereferences it, so those
        /// handlers work only after the first render has set it.
        /// </summary>
        private SfDiagramWasm? diagram;
        /// <summary>
        /// Symbol width and height given to the palette; OnInitialized sets both to 80, the same as
        /// SymbolPreview.
        /// </summary>
        double symbolSizeWidth;
        double symbolSizeHeight;

        /// <summary>
        /// Sequence numbers are fixed per source position so Blazor's diff can match frames between
        /// renders. They rise through the method, and the ChildContent fragment continues the count
        /// from 27 to 46 in its own builder. Field values are read fresh on every call, so each
        /// event-driven re-render pushes the current constraints, tool and scroll values into the
        /// components.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Inline styles set a three-column float layout: palette 25% on the left, diagram 50%
            // on the left, properties 25% on the right. The ids and class here match the divs
            // built below.
            builder.AddMarkupContent(0,
                "<style>\r\n" +
                "    #diagram-space {\r\n        width: 50%;\r\n        float: left;\r\n    }\r\n\r\n" +
                "    .sb-mobile-palette {\r\n        width: 25%;\r\n        height: 100%;\r\n        float: left;\r\n    }\r\n\r\n" +
                "    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n" +
                "</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "palette-space");
            builder.AddAttribute(3, "class", "sb-mobile-palette");
            // Palette component. Its size, symbol size, preview and margin all come from fields
            // set in OnInitialized, and Palettes is the single "Flow Shapes" palette.
            builder.OpenComponent<SfSymbolPaletteWasm>(4);
            builder.AddAttribute(5, "Width", paletteWidth);
            builder.AddAttribute(6, "Height", paletteHeight);
            builder.AddAttribute(7, "Palettes", Palettes);
            builder.AddAttribute(8, "SymbolPreview", SymbolPreview);
            builder.AddAttribute(9, "SymbolHeight", symbolSizeHeight);
            builder.AddAttribute(10, "SymbolWidth", symbolSizeWidth);
            builder.AddAttribute(11, "SymbolMargin", SymbolMargin);
            // Stores the palette so that OnAfterRenderAsync can hand it the diagram.
            builder.AddComponentReferenceCapture(12, component => PaletteInstance = (SfSymbolPaletteWasm)component);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "id", "diagram-space");
            // Diagram component. Nodes, Connectors and SelectedItems are the collections built in
            // OnInitialized, passed by reference.
            builder.OpenComponent<SfDiagramWasm>(15);
            builder.AddAttribute(16, "SelectedItems", select);
            builder.AddAttribute(17, "Width", "100%");
            builder.AddAttribute(18, "Height", "800px");
            builder.AddAttribute(19, "Nodes", nodes);
            builder.AddAttribute(20, "Connectors", connectors);
            // Size changes go to OnSizeChange, which sets Cancel from IsCancelEvent and logs the
            // event.
            builder.AddAttribute(21, "SizeChange", EventCallback.Factory.Create<SizeChangeEventArgs>(this, OnSizeChange));
            builder.AddAttribute(22, "Tool", diagramTools);
            // ToolChanged and ConstraintsChanged work like a two-way binding: they copy the
            // diagram's reported value into the field, so the next render does not send an older
            // value back.
            builder.AddAttribute(23, "ToolChanged", EventCallback.Factory.Create<DiagramTools>(this, value => diagramTools = value));
            builder.AddAttribute(24, "Constraints", diagramConstraints);
            builder.AddAttribute(25, "ConstraintsChanged", EventCallback.Factory.Create<DiagramConstraints>(this, value => diagramConstraints = value));
            // Child components of the diagram: SnapSettings and ScrollSettings take their settings
            // from fields, and each setting is paired with a Changed callback.
            builder.AddAttribute(26, "ChildContent", (RenderFragment)(content =>
            {
                // Snap flags come from Constraints, which the snap handlers edit; the callback on
                // the next attribute keeps the field current when the component reports a change.
                content.OpenComponent<SnapSettings>(27);
                content.AddAttribute(28, "Constraints", Constraints);
                content.AddAttribute(29, "ConstraintsChanged", EventCallback.Factory.Create<SnapConstraints>(this, value => Constraints = value));
                content.AddComponentReferenceCapture(30, component => snapSettings = (SnapSettings)component);
                content.CloseComponent();

                content.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings>(31);
                content.AddAttribute(32, "VerticalOffset", verticalOffset);
                content.AddAttribute(33, "VerticalOffsetChanged", EventCallback.Factory.Create<double>(this, value => verticalOffset = value));
                content.AddAttribute(34, "HorizontalOffset", horizontalOffset);
                content.AddAttribute(35, "HorizontalOffsetChanged", EventCallback.Factory.Create<double>(this, value => horizontalOffset = value));
                content.AddAttribute(36, "ScrollLimit", scrollLimit);
                content.AddAttribute(37, "ScrollLimitChanged", EventCallback.Factory.Create<ScrollLimit>(this, value => scrollLimit = value));
                content.AddAttribute(38, "CurrentZoom", currentZoom);
                content.AddAttribute(39, "CurrentZoomChanged", EventCallback.Factory.Create<double>(this, value => currentZoom = value));
                content.AddAttribute(40, "MaxZoom", maxZoom);
                content.AddAttribute(41, "MaxZoomChanged", EventCallback.Factory.Create<double>(this, value => maxZoom = value));
                content.AddAttribute(42, "MinZoom", minZoom);
                content.AddAttribute(43, "MinZoomChanged", EventCallback.Factory.Create<double>(this, value => minZoom = value));
                content.AddAttribute(44, "CanAutoScroll", canAutoScroll);
                content.AddAttribute(45, "CanAutoScrollChanged", EventCallback.Factory.Create<bool>(this, value => canAutoScroll = value));
                content.AddComponentReferenceCapture(46, component => this.ScrollSettings = (Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings)component);
                content.CloseComponent();
            }));
            // Comes after every attribute of the diagram, ChildContent included, because the
            // builder takes attributes only directly after the component frame and its other
            // attributes.
            builder.AddComponentReferenceCapture(47, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
            builder.CloseElement();

            // Properties panel: a drag button, then checkbox groups for diagram, port, snap and
            // selector constraints, each checkbox tied to one handler.
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "id", "properties");
            builder.OpenElement(52, "input");
            builder.AddAttribute(53, "type", "button");
            builder.AddAttribute(54, "value", "DragSelectedItem");
            // The button's MouseEventArgs goes to DragSelectedItem, whose object parameter accepts
            // it; the handler does not read it.
            builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, DragSelectedItem));
            builder.CloseElement();
            builder.AddMarkupContent(56, "\r\n    <br>\r\n    ");

            // Diagram group. ZoomPan changes the tool, Bridging and InheritBridging act on the
            // first selected connector, and the rest edit diagramConstraints. None of these boxes
            // starts checked.
            AddCheckBox(builder, 60, "Tool", "ZoomPan", ZoomPan);
            AddCheckBox(builder, 61, "Bridging", "Bridging", Bridging);
            AddCheckBox(builder, 62, "InheritBridging", "InheritBridging", InheritBridging);
            AddCheckBox(builder, 63, "None", "None", None);
            AddCheckBox(builder, 64, "Default", "Default", Default);
            AddCheckBox(builder, 65, "DiagramBridging", "DiagramBridging", DiagramBridging);
            AddCheckBox(builder, 66, "UndoRedo", "UndoRedo", UndoRedo);
            AddCheckBox(builder, 67, "ApiUpdate", "ApiUpdate", ApiUpdate);
            AddCheckBox(builder, 68, "UserInteraction", "UserInteraction", UserInteraction);
            AddCheckBox(builder, 69, "PageEditable", "PageEditable", PageEditable);
            AddCheckBox(builder, 70, "Zoom", "Zoom", Zoom);
            AddCheckBox(builder, 71, "PanX", "PanX", PanX);
            AddCheckBox(builder, 72, "PanY", "PanY", PanY);
            AddCheckBox(builder, 73, "Pan", "Pan", Pan);
            AddCheckBox(builder, 74, "Virtualization", "Virtualization", Virtualization);

            // Plain text inputs act as group headings between the checkbox groups.
            builder.AddMarkupContent(75, "<input type=\"text\" value=\"PortConstraints\">\r\n    <br>\r\n    ");
            // Port group: each handler here changes every port of the selected node, and only when
            // exactly one node is selected.
            AddCheckBox(builder, 76, "Draw", "Draw", Draw);
            AddCheckBox(builder, 77, "InConnect", "InConnect", InConnect);
            AddCheckBox(builder, 78, "OutConnect", "OutConnect", OutConnect);
            AddCheckBox(builder, 79, "PortNone", "None", PortNone);
            AddCheckBox(builder, 80, "PortDefault", "Default", PortDefault);

            builder.AddMarkupContent(81, "<input type=\"text\" value=\"SnapConstraints\">\r\n    <br>\r\n    ");
            // Snap group. All of these start checked except None. The marks come only from the
            // isChecked argument, not from the Constraints field. All is the one checkbox given an
            // id, "all".
            AddCheckBox(builder, 82, "None", "None", SnapNone);
            AddCheckBox(builder, 83, "ShowHorizontalLines", "ShowHorizontalLines", ShowHorizontalLines, true);
            AddCheckBox(builder, 84, "ShowVerticalLines", "ShowVerticalLines", ShowVerticalLines, true);
            AddCheckBox(builder, 85, "ShowLines", "ShowLines", ShowLines, true);
            AddCheckBox(builder, 86, "SnapToHorizontalLines", "SnapToHorizontalLines", SnapToHorizontalLines, true);
            AddCheckBox(builder, 87, "SnapToVerticalLines", "SnapToVerticalLines", SnapToVerticalLines, true);
            AddCheckBox(builder, 88, "SnapToLines", "SnapToLines", SnapToLines, true);
            AddCheckBox(builder, 89, "SnapToObject", "SnapToObject", SnapToObject, true);
            AddCheckBox(builder, 90, "All", "All", SnapAll, true, "all");

            builder.AddMarkupContent(91, "<input type=\"text\" value=\"SelectorConstraints\">\r\n    <br>\r\n    ");
            // Selector group: these handlers write diagram.SelectedItems.Constraints whatever is
            // selected, including when nothing is.
            AddCheckBox(builder, 92, "All", "All", All);
            AddCheckBox(builder, 93, "ConnectorSourceThumb", "ConnectorSourceThumb", ConnectorSourceThumb);
            AddCheckBox(builder, 94, "ConnectorTargetThumb", "ConnectorTargetThumb", ConnectorTargetThumb);
            AddCheckBox(builder, 95, "PortNone", "None", SelectorNone);
            AddCheckBox(builder, 96, "ResizeAll", "ResizeAll", ResizeAll);
            AddCheckBox(builder, 97, "ResizeEast", "ResizeEast", ResizeEast);
            AddCheckBox(builder, 98, "ResizeNorth", "ResizeNorth", ResizeNorth);
            AddCheckBox(builder, 99, "ResizeNorthEast", "ResizeNorthEast", ResizeNorthEast);
            AddCheckBox(builder, 100, "ResizeNorthWest", "ResizeNorthWest", ResizeNorthWest);
            AddCheckBox(builder, 101, "ResizeSouth", "ResizeSouth", ResizeSouth);
            AddCheckBox(builder, 102, "ResizeSouthEast", "ResizeSouthEast", ResizeSouthEast);
            AddCheckBox(builder, 103, "ResizeSouthWest", "ResizeSouthWest", ResizeSouthWest);
            AddCheckBox(builder, 104, "ResizeWest", "ResizeWest", ResizeWest);
            AddCheckBox(builder, 105, "Rotate", "Rotate", Rotate);
            AddCheckBox(builder, 106, "UserHandle", "UserHandle", UserHandle);
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one checkbox, then its label and a line break, inside a region. The region lets
        /// the inner sequence numbers 0 to 6 restart on each call, so only the outer sequence must
        /// differ between calls. id and checked are added only when given, and the frames that are
        /// present keep their numbers. Handlers take an object parameter; method group conversion
        /// accepts that as Action&lt;ChangeEventArgs&gt; because parameter types may be wider. The
        /// callback is created with this component as receiver, so the component re-renders after
        /// the handler runs and changed fields reach the diagram.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string value, string label, Action<ChangeEventArgs> onChange, bool isChecked = false, string? id = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            if (id != null)
                builder.AddAttribute(1, "id", id);
            builder.AddAttribute(2, "type", "checkbox");
            builder.AddAttribute(3, "value", value);
            if (isChecked)
                builder.AddAttribute(4, "checked", true);
            builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            // The label is added as raw markup, not text, so it is not HTML-encoded; every label
            // passed here is a plain word.
            builder.AddMarkupContent(6, label + "\r\n    <br>\r\n    ");
            builder.CloseRegion();
        }

        /// <summary>
        /// Runs once before the first render. It fills everything the render passes on: palette and
        /// symbol sizes, the palette symbols, the diagram's nodes, groups and connectors, the
        /// palette list and the selector's user handle.
        /// </summary>
        protected override void OnInitialized()
        {
            paletteWidth = "100%";
            paletteHeight = "1000px";
            SymbolPreview = new Size();
            SymbolPreview.Width = 80;
            SymbolPreview.Height = 80;
            symbolSizeWidth = 80;
            symbolSizeHeight = 80;

            // Replaces the collection from the field initializer before the two flow shapes are
            // added.
            flowSymbols = new DiagramObjectCollection<NodeBase>();
            // The palette's two symbols are a Process flow shape and a Decision flow shape; only
            // the first gets an ID.
            Node flow = new Node
            {

                ID = "node1",
                Shape = new FlowShape { Shape = FlowShapes.Process, Type = Shapes.Flow },
            };
            flowSymbols.Add(flow);


            Node flow2 = new Node
            {

                Shape = new FlowShape { Shape = FlowShapes.Decision, Type = Shapes.Flow },
            };
            flowSymbols.Add(flow2);

            // port21 and port23 allow both incoming and outgoing connections. port22 sets no
            // Constraints, so it keeps the PointPort default. Their offsets are (0,0), (0.5,0.5)
            // and (1,0.5), all with the same 10 by 10 size and yellow fill.
            this.NodePorts2 = new DiagramObjectCollection<PointPort>()
            {
                new PointPort()
                {
                    ID="port21",
                    Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                    Offset = new Point() { X = 0, Y = 0 },
                    Height = 10, Width = 10,
                    Visibility = PortVisibility.Visible,
                    Style = new ShapeStyle(){Fill="yellow",StrokeColor="blue"}
                },
                new PointPort()
                {
                    ID="port22",
                    Offset = new Point() { X = 0.5, Y = 0.5 },
                    Height=10,Width=10,  Visibility = PortVisibility.Visible,
                    Style = new ShapeStyle(){Fill="yellow",StrokeColor="blue"}
                },
                new PointPort()
                {
                    ID="port23",
                    Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                    Offset = new Point() { X = 1, Y = 0.5 },
                    Height = 10, Width = 10,
                    Visibility = PortVisibility.Visible,
                    Style = new ShapeStyle(){Fill="yellow",StrokeColor="blue"}
                }
            };
            #region diagram nodes
            // node1 sits at (100, 300), 50 by 50, with one visible 20 by 20 port named "Default".
            Node n1 = new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 300,
                Width = 50,
                Height = 50,
                Ports = new DiagramObjectCollection<PointPort>()
    {
        new PointPort()
                {
                            ID="Default",
                            Visibility = PortVisibility.Visible,
                            Offset= new Point() { X = 0, Y = 0.5 },
                            Height = 20, Width = 20
                }
    }
            };
            // AND with the complement clears only the Resize bit and leaves every other bit of the
            // node's constraints as it was.
            n1.Constraints &= ~NodeConstraints.Resize;
            nodes.Add(n1);

            // node2 takes the three ports built into NodePorts2 above.
            Node n2 = new Node()
            {
                ID = "node2",
                OffsetX = 200,
                OffsetY = 400,
                Width = 50,
                Height = 50,
                Ports = NodePorts2
            };

            nodes.Add(n2);

            // node3 declares no ports, only a position and a 50 by 50 size.
            Node n3 = new Node()
            {
                ID = "node3",
                OffsetX = 400,
                OffsetY = 400,
                Width = 50,
                Height = 50
            };
            nodes.Add(n3);

            // Joins node1 to node2 by ID; SourcePoint and TargetPoint are set as well.
            Connector connector1 = new Connector()
            {

                ID = "connector1",
                SourceID = "node1",
                TargetID = "node2",
                SourcePoint = new Point()
                {
                    X = 300,
                    Y = 300
                },
                TargetPoint = new Point()
                {
                    X = 400,
                    Y = 400
                },
                Type = Segments.Straight
            };
            connectors.Add(connector1);


            // Groups node1, node2 and connector1 by ID. All three are added above, and the group
            // goes into nodes after them.
            Group g1 = new Group()
            {
                ID = "group1",
                Children = new string[] { "node1", "node2", "connector1" },
                OffsetX = 600,
                OffsetY = 300
            };
            nodes.Add(g1);



            // Nests group1 together with node3, so node1, node2 and connector1 sit two levels
            // deep. The group is filled yellow and has one port drawn from inline PathData.
            Group g2 = new Group()
            {
                ID = "group2",
                Style = new ShapeStyle() { Fill = "yellow" },
                Children = new string[] { "group1", "node3" },

                Ports = new DiagramObjectCollection<PointPort>()
    {
        new PointPort()
                {
                            ID="Default",
                            Visibility = PortVisibility.Visible,
                            Offset= new Point() { X = 0, Y = 0.5 },
                            Height = 20, Width = 20,
                            Shape=PortShapes.Path,
                            PathData="M100,200 C100,100 250,100 250,200 S400,300 400,200",
                }
    }


            };
            nodes.Add(g2);

            // node5 is 100 by 100 at (120, 120); like node1, it has Resize cleared below.
            Node node5 = new Node { ID = "node5", Width = 100, Height = 100, OffsetX = 120, OffsetY = 120 };
            node5.Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
            new ShapeAnnotation()
            {
                // Both annotations are red, font size 12, left-aligned, wrapped and hidden on
                // overflow; they differ only in text and offset.
                ID = "Node1_Annotation1",
                Content = "Welcomed ",
                Offset = new Point() {X = 0, Y = 0},
                Visibility = true,
                Style = new TextShapeStyle() {Color = "red", FontSize = 12, TextAlign = TextAlign.Left, TextWrapping = TextWrap.Wrap,TextOverflow=TextOverflow.Hidden},
            },
            new ShapeAnnotation()
            {
                ID = "Node2_Annotation2",
                Content = "Diagram ",
                Offset = new Point() {X = 0.6, Y = 0.5},
                Visibility = true,
                Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Left, TextWrapping = TextWrap.Wrap ,TextOverflow=TextOverflow.Hidden},
            }
            };
            node5.Constraints &= ~NodeConstraints.Resize;
            nodes.Add(node5);
            // The variable is reassigned below. Each Add has already stored its own Node, so reusing
            // it does not affect node6.
            Node node;
            // node6 is placed far from the others, at (2000, 2000), with the same single "Default"
            // port shape as node1.
            node = new Node()
            {
                ID = "node6",
                OffsetX = 2000,
                OffsetY = 2000,
                Width = 80,
                Height = 130,

                Ports = new DiagramObjectCollection<PointPort>()
    {
        new PointPort()
                {
                            ID="Default",
                            Visibility = PortVisibility.Visible,
                            Offset= new Point() { X = 0, Y = 0.5 },
                            Height = 20, Width = 20
                }
    }
            };
            nodes.Add(node);

            // node7 reuses the variable; it is 100 by 75 at (300, 350) with one "Default" port.
            node = new Node()
            {
                ID = "node7",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75,

                Ports = new DiagramObjectCollection<PointPort>()
    {
        new PointPort()
                {
                            ID="Default",
                            Visibility = PortVisibility.Visible,
                            Offset= new Point() { X = 0, Y = 0.5 },
                            Height = 20, Width = 20
                }
    }
            };
            nodes.Add(node);
            #endregion

            //connectors


            connectors.Add(new Connector()
            {
                SourcePoint = new Point()
                {
                    X = 200,
                    Y = 100
                },
                TargetPoint = new Point()
                {
                    X = 340,
                    Y = 150
                },
                Segments = new DiagramObjectCollection<ConnectorSegment>() { new StraightSegment() { Type = Segments.Straight, Point = new Point() { X = 300, Y = 200 } } }
            });

            // Orthogonal connector carrying two path annotations at offsets 0 and 0.5, styled like
            // node5's annotations.
            connectors.Add(new Connector()
            {
                ID = "Connector1",
                Type = Segments.Orthogonal,
                SourcePoint = new Point()
                {
                    X = 400,
                    Y = 100
                },
                TargetPoint = new Point()
                {
                    X = 500,
                    Y = 200
                },
                Annotations = new DiagramObjectCollection<PathAnnotation>()
                
                {
                 new PathAnnotation()
                {
                    ID = "connector1_Annotation1",
                    Content = "Welcomed ",
                    Offset = 0,
                    Visibility = true,
                    Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Left, TextWrapping = TextWrap.Wrap ,TextOverflow=TextOverflow.Hidden},
                },
                 new PathAnnotation()
                {
                    ID = "connector2_Annotation2",
                    Content = "Diagram ",
                    Offset = 0.5,
                    Visibility = true,
                    Style = new TextShapeStyle() { Color = "red", FontSize = 12, TextAlign = TextAlign.Left, TextWrapping = TextWrap.Wrap ,TextOverflow=TextOverflow.Hidden},
                }
                }
            });

            // Two more orthogonal connectors without IDs, defined only by their end points.
            connectors.Add(new Connector()
            {
                Type = Segments.Orthogonal,
                SourcePoint = new Point()
                {
                    X = 200,
                    Y = 500
                },
                TargetPoint = new Point()
                {
                    X = 400,
                    Y = 700
                },
            });

            connectors.Add(new Connector()
            {
                Type = Segments.Orthogonal,

                SourcePoint = new Point()
                {
                    X = 270,
                    Y = 450
                },
                TargetPoint = new Point()
                {
                    X = 300,
                    Y = 650
                }
            });
            // The palette shows the flowSymbols built above. The assignment replaces the empty
            // initializer collection.
            Palettes = new DiagramObjectCollection<Palette>()
            {
                new Palette()
            {
                // The one palette uses "Flow Shapes" as both Title and Id.
                Symbols = flowSymbols, Title = "Flow Shapes", Id = "Flow Shapes"
            }
                ,};


            //UserHandles

            DiagramObjectCollection<UserHandle> userhandles = new DiagramObjectCollection<UserHandle>();

            // A single user handle drawn from inline path data: red background, brown path, size
            // 30, on the top side at offset 0.3, with a top margin of 10.
            UserHandle handle1 = new UserHandle
            {
                Name = "handle1",
                PathData = "M10.13,0 L1.45,0 C0.66,0,0,0.55,0,1.26 L0,10 L1.45,10 L1.45,1.26 L10.1,1.26 L10.1,0 Z M12.3,2.49 L4.36,2.49 C3.57,2.49,2.91,3.04,2.91,3.75 L2.91,12.49 C2.91,13.18,3.54,13.75,4.36,13.75 L12.3,13.75 C13.09,13.75,13.75,13.2,13.75,12.49 L13.75,3.75 C13.72,3.07,13.09,2.49,12.3,2.49 Z M12.3,12.47 L4.36,12.47 L4.36,3.75 L12.3,3.75 L12.3,12.47 Z",
                Visible = true,
                BackgroundColor = "red",
                Offset = 0.3,
                Size = 30,
                Side = Side.Top,
                Margin = new Margin { Top = 10, Bottom = 0, Left = 0, Right = 0 },

                PathColor = "brown"

            };

            userhandles.Add(handle1);

            // The handle list is attached to select, the Selector object passed to the diagram as
            // SelectedItems.
            select.UserHandles = userhandles;

        }
        /// <summary>
        /// Runs after every render because firstRender is not checked, so each time the palette
        /// gets a new list that holds only the current diagram. Both references are captured during
        /// the render, so they are set when this runs. The body has no await and completes
        /// synchronously.
        /// </summary>
        protected async override Task OnAfterRenderAsync(bool firstRender)
        {
            //Assigning diagrams to palette diagram property while symbols are dragging
            PaletteInstance.DiagramInstances = new DiagramObjectCollection<SfDiagramWasm>();
            PaletteInstance.DiagramInstances.Add(diagram);
        }

        /// <summary>
        /// Toggles AllowDrop on the first selected node only, and changes nothing when no node is
        /// selected. e.Value holds the checkbox state as a boxed bool.
        /// </summary>
        private void NodeAllowDrop(object value)
        {
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                if ((bool)e.Value)
                    diagram.SelectedItems.Nodes[0].Constraints |= NodeConstraints.AllowDrop;
                else
                    diagram.SelectedItems.Nodes[0].Constraints &= ~NodeConstraints.AllowDrop;
            }
        }

        /// <summary>
        /// Affects only Connectors[0], the first selected connector; with no connector selected the
        /// click changes nothing.
        /// </summary>
        private void Bridging(object value)
        {
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)e.Value)
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Bridging;
                else
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.Bridging;
            }
        }

        /// <summary>
        /// Same first-connector pattern as Bridging, for the InheritBridging flag.
        /// </summary>
        private void InheritBridging(object value)
        {
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)e.Value)
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.InheritBridging;
                else
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.InheritBridging;
            }
        }

        private void InheritLineRouting(object value)
        {
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
            }
        }

        // enums.ConnectorConstraints interaction 
        private void Interaction(object value)
        {
            // Same first-connector pattern as Bridging, for the Interaction flag.
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)e.Value)
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Interaction;
                else
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.Interaction;
            }
        }

        //enums.DiagramConstraints ApiUpdate
        private void ApiUpdate(object value)
        {
            // Edits only the field; the diagram sees the change on the re-render that follows the
            // checkbox event, through the Constraints attribute.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.ApiUpdate;
            else
                diagramConstraints &= ~DiagramConstraints.ApiUpdate;
        }

        //enums.DiagramConstraints Bridging
        private void DiagramBridging(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.Bridging;
            else
                diagramConstraints &= ~DiagramConstraints.Bridging;
        }

        //enums.DiagramConstraints UndoRedo
        private void UndoRedo(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.UndoRedo;
            else
                diagramConstraints &= ~DiagramConstraints.UndoRedo;
        }

        /// <summary>
        /// Whatever bits Default holds are set or cleared together. Unchecking removes each of
        /// them, including one that a separate checkbox had set, while bits outside Default are
        /// untouched.
        /// </summary>
        private void Default(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.Default;
            else
                diagramConstraints &= ~DiagramConstraints.Default;
        }

        //enums.DiagramConstraints None
        private void None(object value)
        {
            // Unlike the other diagram handlers, this one assigns instead of combining. Checking
            // drops every flag and unchecking sets exactly Default, so flags set earlier by other
            // checkboxes are lost unless Default contains them.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
            {
                diagramConstraints = DiagramConstraints.None;
            }
            else
            {
                diagramConstraints = DiagramConstraints.Default;
            }
        }

        //enums.DiagramConstraints PageEditable
        private void PageEditable(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.PageEditable;
            else
                diagramConstraints &= ~DiagramConstraints.PageEditable;
        }

        //enums.DiagramConstraints Pan
        private void Pan(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.Pan;
            else
                diagramConstraints &= ~DiagramConstraints.Pan;
        }

        //enums.DiagramConstraints PanX
        private void PanX(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.PanX;
            else
                diagramConstraints &= ~DiagramConstraints.PanX;
        }

        //enums.DiagramConstraints PanY
        private void PanY(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.PanY;
            else
                diagramConstraints &= ~DiagramConstraints.PanY;
        }


        /// <summary>
        /// Nodes come before connectors: with any node selected only Nodes[0] moves, otherwise
        /// Connectors[0]; with nothing selected nothing happens. Drag is given 10 and 10 as its
        /// horizontal and vertical amounts on each click.
        /// </summary>
        private void DragSelectedItem(object value)
        {
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                diagram.Drag(diagram.SelectedItems.Nodes[0], 10, 10);
            }
            else if (diagram.SelectedItems.Connectors.Count > 0)
            {
                diagram.Drag(diagram.SelectedItems.Connectors[0], 10, 10);
            }
        }

        //DiagramTools ZoomPan
        private void ZoomPan(object value)
        {
            // Replaces the whole tool value instead of adding a flag: checked selects ZoomPan and
            // unchecked restores Default. The Tool attribute carries the value to the diagram on
            // the next render.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramTools = DiagramTools.ZoomPan;
            else
                diagramTools = DiagramTools.Default;
        }

        //DiagramConstraints UserInteraction
        private void UserInteraction(object value)
        {
            // Same field-editing pattern as ApiUpdate, for UserInteraction.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.UserInteraction;
            else
                diagramConstraints &= ~DiagramConstraints.UserInteraction;
        }
        //DiagramConstraints Virtualization

        private void Virtualization(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.Virtualization;
            else
                diagramConstraints &= ~DiagramConstraints.Virtualization;
        }

        private void Zoom(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagramConstraints |= DiagramConstraints.Zoom;
            else
                diagramConstraints &= ~DiagramConstraints.Zoom;
        }

        //PortDefault
        private void PortDefault(object value)
        {
            // Runs only when exactly one node is selected; the foreach then visits that node and
            // each of its ports, casting each to PointPort. Default's bits are added to or removed
            // from each port, so on port21 (InConnect | OutConnect), unchecking clears whichever
            // of those two bits Default contains.
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count == 1)
            {
                foreach (Node node in diagram.SelectedItems.Nodes)
                {
                    foreach (PointPort port in node.Ports)
                    {
                        if ((bool)e.Value)
                            port.Constraints |= PortConstraints.Default;
                        else
                            port.Constraints &= ~PortConstraints.Default;
                    }
                }
            }
        }

        //Draw
        private void Draw(object value)
        {
            // Same single-node gate and port loop as PortDefault; Draw is set or cleared on each
            // port and the ports' other flags stay as they are.
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count == 1)
            {
                foreach (Node node in diagram.SelectedItems.Nodes)
                {
                    foreach (PointPort port in node.Ports)
                    {
                        if ((bool)e.Value)
                            port.Constraints |= PortConstraints.Draw;
                        else
                            port.Constraints &= ~PortConstraints.Draw;
                    }
                }
            }
        }

        //InConnect
        private void InConnect(object value)
        {
            // Adds or removes InConnect on every port of the single selected node.
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count == 1)
            {
                foreach (Node node in diagram.SelectedItems.Nodes)
                {
                    foreach (PointPort port in node.Ports)
                    {
                        if ((bool)e.Value)
                            port.Constraints |= PortConstraints.InConnect;
                        else
                            port.Constraints &= ~PortConstraints.InConnect;
                    }
                }
            }
        }


        // PortConstraints None
        private void PortNone(object value)
        {
            // Assigns instead of combining: checking strips every port flag and unchecking sets
            // Default on each port. Ports that started with different flags, such as port21 and
            // port22, therefore end up with the same value.
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count == 1)
            {
                foreach (Node node in diagram.SelectedItems.Nodes)
                {
                    foreach (PointPort port in node.Ports)
                    {
                        if ((bool)e.Value)
                        { port.Constraints = PortConstraints.None; }
                        else { port.Constraints = PortConstraints.Default; }
                    }
                }
            }
        }

        //OutConnect
        private void OutConnect(object value)
        {
            // Adds or removes OutConnect on every port of the single selected node, with the same
            // gate as the other port handlers.
            var e = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count == 1)
            {
                foreach (Node node in diagram.SelectedItems.Nodes)
                {
                    foreach (PointPort port in node.Ports)
                    {
                        if ((bool)e.Value)
                            port.Constraints |= PortConstraints.OutConnect;
                        else
                            port.Constraints &= ~PortConstraints.OutConnect;

                    }
                }
            }
        }


        //SnapConstraints
        // SnapConstraints None
        private void SnapNone(object value)
        {
            // Unchecking rebuilds the five starting flags, so snap toggles made before None was
            // checked are discarded, not restored.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
            { Constraints = SnapConstraints.None; }
            else
            { Constraints = SnapConstraints.ShowLines | SnapConstraints.ShowHorizontalLines | SnapConstraints.ShowVerticalLines | SnapConstraints.SnapToLines | SnapConstraints.SnapToObject; }
        }

        //ShowHorizontalLines
        private void ShowHorizontalLines(object value)
        {
            // The snap handlers edit Constraints, which SnapSettings receives as its Constraints
            // attribute on the next render.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.ShowHorizontalLines;
            else
                Constraints &= ~SnapConstraints.ShowHorizontalLines;
        }

        //ShowVerticalLines
        private void ShowVerticalLines(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.ShowVerticalLines;
            else
                Constraints &= ~SnapConstraints.ShowVerticalLines;
        }

        // ShowLines
        private void ShowLines(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.ShowLines;
            else
                Constraints &= ~SnapConstraints.ShowLines;
        }

        //SnapToHorizontalLines
        private void SnapToHorizontalLines(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.SnapToHorizontalLines;
            else
                Constraints &= ~SnapConstraints.SnapToHorizontalLines;
        }

        //SnapToVerticalLines
        private void SnapToVerticalLines(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.SnapToVerticalLines;
            else
                Constraints &= ~SnapConstraints.SnapToVerticalLines;
        }

        //SnapToLines
        private void SnapToLines(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.SnapToLines;
            else
                Constraints &= ~SnapConstraints.SnapToLines;
        }

        // SnapConstraints  SnapToObject
        private void SnapToObject(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
            { Constraints |= SnapConstraints.SnapToObject; }
            else
            { Constraints &= ~SnapConstraints.SnapToObject; }
        }

        //SnapConstraints All
        private void SnapAll(object value)
        {
            // Checking sets every bit All contains. Unchecking clears them all, so flags that the
            // line and object checkboxes set are removed too wherever All includes them.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                Constraints |= SnapConstraints.All;
            else
                Constraints &= ~SnapConstraints.All;
        }


        //selectorConstraints All
        private void All(object value)
        {
            // Unlike the diagram and snap handlers, the selector handlers keep no field: they
            // write to the selection object of the captured diagram, with no check on what is
            // selected.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.All;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.All;
        }

        //SelectorConstraints ConnectorSourceThumb
        private void ConnectorSourceThumb(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ConnectorSourceThumb;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ConnectorSourceThumb;
        }

        //SelectorConstraints ConnectorTargetThumb
        private void ConnectorTargetThumb(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ConnectorTargetThumb;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ConnectorTargetThumb;
        }

        //SelectorConstraints None
        private void SelectorNone(object value)
        {
            // Like PortNone, this discards per-flag choices made earlier, such as Rotate or a
            // single resize side.
            var e = value as ChangeEventArgs;
            // Checking replaces the selector's whole constraint set with None; unchecking restores
            // Default.
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints = SelectorConstraints.None;
            else
                diagram.SelectedItems.Constraints = SelectorConstraints.Default;
        }

        //SelectorConstraints ResizeAll
        private void ResizeAll(object value)
        {
            // ResizeAll is toggled as one value; clearing it also clears whichever of the
            // single-side and corner bits it contains, which the eight handlers below toggle one
            // at a time.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeAll;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeAll;
        }

        //SelectorConstraints ResizeEast
        private void ResizeEast(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeEast;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeEast;
        }

        //SelectorConstraints ResizeNorth
        private void ResizeNorth(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeNorth;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorth;
        }

        //SelectorConstraints ResizeNorthEast
        private void ResizeNorthEast(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeNorthEast;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorthEast;
        }

        //SelectorConstraints ResizeNorthWest
        private void ResizeNorthWest(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeNorthWest;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorthWest;
        }

        //SelectorConstraints ResizeSouth
        private void ResizeSouth(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeSouth;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouth;
        }

        //SelectorConstraints ResizeSouthEast
        private void ResizeSouthEast(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeSouthEast;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouthEast;
        }

        //SelectorConstraints ResizeSouthWest
        private void ResizeSouthWest(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeSouthWest;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouthWest;
        }

        //SelectorConstraints ResizeWest
        private void ResizeWest(object value)
        {
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeWest;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeWest;
        }

        //SelectorConstraints Rotate
        private void Rotate(object value)
        {
            // Adds or removes Rotate on the selection's constraints.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.Rotate;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.Rotate;
        }

        //SelectorConstraints UserHandle
        private void UserHandle(object value)
        {
            // Toggles the UserHandle flag on the selector that also carries handle1 from
            // OnInitialized.
            var e = value as ChangeEventArgs;
            if ((bool)e.Value)
                diagram.SelectedItems.Constraints |= SelectorConstraints.UserHandle;
            else
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.UserHandle;
        }

        /// <summary>
        /// Cancel is set before the log text is built, so the logged Cancel value is the one handed
        /// back to the diagram. Each call appends a header and one entry with the state, the cancel
        /// flag and the new and old width and height. EventValue keeps growing until
        /// OnClearEventTracker empties it.
        /// </summary>
        private void OnSizeChange(SizeChangeEventArgs args)
        {
            args.Cancel = IsCancelEvent;
            EventValue += "SizeChange:\n";
            EventValue = EventValue + "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString() + "\n args.NewSizeValue:" + args.NewValue.Width.ToString() + "," + args.NewValue.Height.ToString()
                + "args.oldSizeValue:" + args.OldValue.Width.ToString() + "," + args.OldValue.Height.ToString() + "\n";
        }


        /// <summary>
        /// Asks the captured diagram to drop its current selection.
        /// </summary>
        private void OnClearSelection()
        {
            diagram.ClearSelection();
        }

        /// <summary>
        /// Scales the selection by 1.2 horizontally and 1 vertically about the point (0.5, 0.5); a
        /// 50-wide node would become 60 wide with its height unchanged.
        /// </summary>
        private void ResizeSelectedItem()
        {
            diagram.Scale(diagram.SelectedItems, 1.2, 1, new Point(0.5, 0.5));
        }

        /// <summary>
        /// Resets the log to an empty string, the state it starts in.
        /// </summary>
        private void OnClearEventTracker()
        {
            EventValue = "";
        }
    }
}
