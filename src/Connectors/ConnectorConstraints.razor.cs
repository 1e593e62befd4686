using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using System.Net.Http;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.SymbolPalette.Wasm;
using System.Collections.ObjectModel;
namespace WasmNativeImplementation.Pages.Connectors
{
    /// <summary>
    /// Connector Constraints component class to define connector constraints
    /// </summary>
    [Microsoft.AspNetCore.Components.RouteAttribute("/ConnectorConstraints")]

    public class Connector_Constraints : Microsoft.AspNetCore.Components.ComponentBase
    {
        string paletteWidth;
        string paletteHeight;
        DiagramObjectCollection<Palette> Palettes = new DiagramObjectCollection<Palette>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// DiagramComponent is used to get diagram instance.
        /// </summary>
        SfDiagramWasm diagram;
        DiagramObjectCollection<NodeBase> NodeBase = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        bool IsCancelEvent;
        Size SymbolPreview;
        double symbolSizeWidth;
        double symbolSizeHeight;
        SfSymbolPaletteWasm PaletteInstance;
        DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
        string EventValue = string.Empty;
        SnapSettings snapSettings;
        SnapConstraints Constraints = SnapConstraints.All;
        SymbolMargin SymbolMargin = new SymbolMargin { Left = 10, Right = 10, Top = 10, Bottom = 10 };
        /// <summary>
        /// The symbols shown in the palette
        /// </summary>
        DiagramObjectCollection<NodeBase> flowSymbols = new DiagramObjectCollection<NodeBase>();


        DiagramConstraints diagramConstraints = DiagramConstraints.Default;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The three column widths add up to the full row: palette 25%, diagram 50%, check
            // boxes 25%. Change them together so the floats stay on one line.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 50%;\r\n        float: left;\r\n    }\r\n    .sb-mobile-palette {\r\n        width: 25%;\r\n        height: 100%;\r\n        float: left;\r\n    }\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            // Symbol palette
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "palette-space");
            builder.AddAttribute(3, "class", "sb-mobile-palette");
            builder.OpenComponent<SfSymbolPaletteWasm>(5);
            builder.AddAttribute(6, "Width", paletteWidth);
            builder.AddAttribute(7, "Height", paletteHeight);
            builder.AddAttribute(8, "Palettes", Palettes);
            builder.AddAttribute(9, "SymbolPreview", SymbolPreview);
            builder.AddAttribute(10, "SymbolHeight", symbolSizeHeight);
            builder.AddAttribute(11, "SymbolWidth", symbolSizeWidth);
            builder.AddAttribute(12, "SymbolMargin", SymbolMargin);
            // PaletteInstance is only assigned when this frame is rendered. It is still null
            // during OnInitialized.
            builder.AddComponentReferenceCapture(13, instance => PaletteInstance = (SfSymbolPaletteWasm)instance);
            builder.CloseComponent();
            builder.CloseElement();

            // Diagram
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(19);
            builder.AddAttribute(20, "Width", "100%");
            builder.AddAttribute(21, "Height", "800px");
            builder.AddAttribute(22, "Nodes", nodes);
            builder.AddAttribute(23, "Connectors", connectors);
            // The diagram raises this for every resize. OnSizeChange may cancel the resize and
            // adds an entry to EventValue.
            builder.AddAttribute(24, "SizeChange", EventCallback.Factory.Create<SizeChangeEventArgs>(this, OnSizeChange));
            builder.AddAttribute(25, "Constraints", diagramConstraints);
            // Writing the changed value back keeps diagramConstraints in step with the diagram.
            // Without it, the next render would push the old field value back in.
            builder.AddAttribute(26, "ConstraintsChanged", EventCallback.Factory.Create<DiagramConstraints>(this, value => diagramConstraints = value));
            builder.AddAttribute(27, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<SnapSettings>(29);
                childBuilder.AddAttribute(30, "Constraints", Constraints);
                // This is two-way binding for the snap flags, so a later render does not undo a
                // change made inside the diagram.
                childBuilder.AddAttribute(31, "ConstraintsChanged", EventCallback.Factory.Create<SnapConstraints>(this, value => Constraints = value));
                childBuilder.AddComponentReferenceCapture(32, instance => snapSettings = (SnapSettings)instance);
                childBuilder.CloseComponent();
            }));
            // The diagram reference exists only after the first render. Every check box handler
            // and OnAfterRenderAsync depend on it.
            builder.AddComponentReferenceCapture(34, instance => diagram = (SfDiagramWasm)instance);
            builder.CloseComponent();
            builder.CloseElement();

            // Constraint check boxes
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "id", "properties");
            // Every handler acts only on the first selected node or connector. With nothing
            // selected, ticking a box changes nothing, and the box stays ticked anyway.
            AddCheckBox(builder, 40, "NodeAllowDrop", NodeAllowDrop);
            AddCheckBox(builder, 41, "AllowDrop", AllowDrop);
            AddCheckBox(builder, 42, "Delete", Delete);
            AddCheckBox(builder, 43, "Drag", Drag);
            AddCheckBox(builder, 44, "Bridging", Bridging);
            AddCheckBox(builder, 45, "ConnectToNearByElement", ConnectToNearByElement);
            AddCheckBox(builder, 46, "ConnectToNearByPort", ConnectToNearByPort);
            AddCheckBox(builder, 47, "ConnectToNearByNode", ConnectToNearByNode);
            // The None and Default boxes overlap the single-flag boxes. Ticking one can change
            // flags that other boxes show as ticked or unticked.
            AddCheckBox(builder, 48, "None", None);
            AddCheckBox(builder, 49, "Default", Default);
            AddCheckBox(builder, 50, "PointerEvents", PointerEvents);
            AddCheckBox(builder, 51, "ReadOnly", ReadOnly);
            AddCheckBox(builder, 52, "DragSegmentThumb", DragSegmentThumb);
            AddCheckBox(builder, 53, "DragSourceEnd", DragSourceEnd);
            AddCheckBox(builder, 54, "DragTargetEnd", DragTargetEnd);
            AddCheckBox(builder, 55, "InheritBridging", InheritBridging);
            AddCheckBox(builder, 56, "Interaction", Interaction);
            AddCheckBox(builder, 57, "Select", Select);
            builder.CloseElement();
        }

        /// <summary>
        /// The handlers take object and receive the ChangeEventArgs. For a checkbox input its Value
        /// is a bool, which the handlers cast straight to bool.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string name, Action<ChangeEventArgs> onChange)
        {
            // The region gives each check box its own sequence space. That lets the inner numbers
            // 0 to 4 repeat for every box without clashing with the outer frames.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "value", name);
            builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            // The label is raw markup built from the name, so name must hold only plain text.
            builder.AddMarkupContent(4, name + "\r\n    <br>\r\n    ");
            builder.CloseRegion();
        }

        protected override void OnInitialized()
        {
            paletteWidth = "100%";
            paletteHeight = "1000px";
            // Symbols in the palette and their drag preview are both 80 by 80, so a dragged symbol
            // keeps its size in the preview.
            SymbolPreview = new Size();

            SymbolPreview.Width = 80;
            SymbolPreview.Height = 80;

            symbolSizeWidth = 80;
            symbolSizeHeight = 80;
            #region Flow Symbols
            flowSymbols = new DiagramObjectCollection<NodeBase>();
            // Enables bridging in the diagram
            diagramConstraints |= DiagramConstraints.Bridging;

            // flowSymbols feeds only the palette. The canvas node that also uses the ID "node1" lives
            // in the separate nodes collection.
            Node decision = new Node()
            {
                ID = "node1",
                Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Decision },
            };

            flowSymbols.Add(decision);
            Node document = new Node()
            {
                Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Document }
            };

            flowSymbols.Add(document);
            // Creates port21
            NodePorts2 = new DiagramObjectCollection<PointPort>();
            // Port offsets are fractions of the node size. (0,0) is the top-left corner, (0.5,0.5)
            // the centre and (1,0.5) the middle of the right edge. On a 50 by 50 node, (1,0.5)
            // lands at 50,25 from the top-left.
            PointPort port21 = new PointPort()
            {
                ID = "port21",
                // Sets the position of port
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point() { X = 0, Y = 0 },
                // Sets the height and width of port
                Height = 10,
                Width = 10,
                // Sets the background color and border color
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle()
                {
                    Fill = "yellow",
                    StrokeColor = "blue"
                }
            };
            // port22 below sets no Constraints, so it keeps the library default. port21 and port23
            // explicitly allow both incoming and outgoing connections.
            NodePorts2.Add(port21);
            // Creates port22
            PointPort port22 = new PointPort()
            {
                ID = "port22",
                // Sets the position of port
                Offset = new Point() { X = 0.5, Y = 0.5 },
                // Sets the height and width of port
                Height = 10,
                Width = 10,
                // Sets the background color and border color
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle()
                {
                    Fill = "yellow",
                    StrokeColor = "blue"
                }
            };
            NodePorts2.Add(port22);
            // Creates port23
            PointPort port23 = new PointPort()
            {
                ID = "port23",
                // Sets the position of port
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point() { X = 1, Y = 0.5 },
                // Sets the height and width of port
                Height = 10,
                Width = 10,
                // Sets the background color and border color
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle()
                {
                    Fill = "yellow",
                    StrokeColor = "blue"
                }
            };
            NodePorts2.Add(port23);

            #region Nodes
            // Defines the first node
            Node node1 = new Node()
            {

                // Sets the unique id for the node
                ID = "node1",

                // Sets the position for the node
                OffsetX = 100,
                OffsetY = 300,

                //Sets the size for the node
                Width = 50,
                Height = 50,

                // Adds port to the node
                Ports = new DiagramObjectCollection<PointPort>()
            {
                new PointPort()
                {
                    // Sets the unique id for the port
                    ID = "Default",

                    // Sets the visibility of the port, by default
                    Visibility = PortVisibility.Visible,

                    // Sets the offset values for the port
                    Offset = new Point() { X = 0, Y = 0.5 },

                    // Sets the height and width for the port
                    Height = 20,
                    Width = 20,
                }
            }
            };

            // Disables resizing the node towards east and north
            node1.Constraints &= ~(NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth);

            // Adds the node to the nodes collection
            nodes.Add(node1);
            #endregion
            #region Nodes
            // Defines node2
            Node node2 = new Node()
            {

                // Sets the unique id for the node
                ID = "node2",

                // Sets the position for the node
                OffsetX = 200,
                OffsetY = 400,

                //Sets the size for the node
                Width = 50,
                Height = 50,

                // Adds the ports port21 to port23 to the node
                Ports = NodePorts2
            };

            // Adds the node to the nodes collection
            nodes.Add(node2);

            // Defines node3
            Node node3 = new Node()
            {

                // Sets the unique id for the node
                ID = "node3",

                // Sets the position for the node
                OffsetX = 400,
                OffsetY = 400,

                //Sets the size for the node
                Width = 50,
                Height = 50,
            };

            // Adds the node to the nodes collection
            nodes.Add(node3);
            #endregion
            #region Connectors
            // Defines the first connector
            Connector connector = new Connector()
            {

                // Sets the unique id for the connector
                ID = "connector1",

                // Sets the source node id
                SourceID = "node1",

                // Sets the target node id
                TargetID = "node2",

                // Sets the source connector co-ordinates
                SourcePoint = new Point() { X = 300, Y = 300 },

                // Sets the target connector co-ordinates
                TargetPoint = new Point() { X = 400, Y = 400 },

                // Sets the type of connection as 'Straight'
                Type = Segments.Straight
            };

            // Adds the connector to the connectors collection
            connectors.Add(connector);
            #endregion
            #endregion
            #region Groups
            //group1 - Collection Editor


            Group group = new Group()
            {
                // Sets the unique id for the node
                ID = "group1",

                // Adds the child node ids to the group
                Children = new string[] { "node1", "node2", "connector1" },


                // Sets the position for the group
                OffsetX = 600,
                OffsetY = 300
            };

            // Adds the group node to the nodes collection
            nodes.Add(group);
            // group2 names group1 as a child, and group1 is added to nodes ahead of it. Children
            // are matched by ID, so renaming any of these nodes or connectors also means changing
            // these arrays.
            Group group2 = new Group()
            {
                // Sets the unique id for the group node
                ID = "group2",

                // Adds the child node ids to the group
                Children = new string[] { "group1", "node3" },

                //Sets the style of the node     
                Style = new ShapeStyle()
                {
                    Fill = "yellow"
                },
                // Sets portvisibility
                Ports = new DiagramObjectCollection<PointPort>()
            {
                new PointPort()
                {
                    // Sets the unique id for the port
                    ID = "Default",

                    // Sets the visibility of the port, by default
                    Visibility = PortVisibility.Visible,

                    // Sets the offset values for the port
                    Offset = new Point() { X = 0, Y = 0.5 },

                    // Sets the height and width for the port
                    Height = 20,
                    Width = 20,

                    Shape = PortShapes.Path,
                    PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200" //sample path data
                }
            }
            };

            // Adds the group node to the nodes collection
            nodes.Add(group2);
            #endregion
            #region Annotation

            // The &= ~ step below clears only ResizeEast and ResizeNorth. Every other flag on
            // node5 is left as it was.
            Node node5 = new Node()
            {
                // Sets the unique id for the node
                ID = "node5",

                // Sets the offset for the node
                OffsetX = 120,
                OffsetY = 120,
                
                // Sets the diemnsion for the node
                Width = 100,
                Height = 100,

                // Adds annotation to the node
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // The annotation offset is a fraction of the node bounds. (0,0) anchors this
                    // text at the top-left corner, and (0.6,0.5) below sits just right of centre,
                    // at 60,50 on this 100 by 100 node.
                    ID = "Node1_Annotation1",
                    Content = "Welcomed ",      

                    // Sets the offset of position for the text
                    Offset = new Point() { X = 0, Y =0 },

                    // Sets the visibility for the text
                    Visibility = true,

                    // Sets the text style
                    Style = new TextShapeStyle()
                    {
                        Color = "red",
                        FontSize = 12,

                        // Sets the text alignment
                        TextAlign = TextAlign.Justify,

                        // Sets the text wrapping option
                        TextWrapping = TextWrap.WrapWithOverflow,

                        // Sets the textOverflow option
                        TextOverflow = TextOverflow.Wrap
                    }
                },
                new ShapeAnnotation()
                {
                    ID = "Node2_Annotation2",
                    Content = "Diagram ",                

                    // Sets the offset of position for the text
                     Offset = new Point() { X = 0.6, Y = 0.5 },

                    // Sets the visibility for the text
                    Visibility = true,

                    // Sets the text style
                    Style = new TextShapeStyle()
                    {
                        Color = "red",
                        FontSize = 12,

                        // Sets the text alignment
                        TextAlign = TextAlign.Justify,

                        // Sets the text wrapping option
                        TextWrapping = TextWrap.WrapWithOverflow,

                        // Sets the textOverflow option
                        TextOverflow = TextOverflow.Wrap
                    }
                }
            }
            };
            // Disables resizing the node towards east and north
            node5.Constraints &= ~(NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth);

            // Adds the node to the nodes collection
            nodes.Add(node5);
            #endregion
            #region ResizeSouth

            // At offset 2000,2000 this node lies far outside the 800px-high view and is only
            // reached by scrolling.
            Node node6 = new Node()
            {
                // Sets the unique id for the node
                ID = "node6",

                // Sets the position for the node
                OffsetX = 2000,
                OffsetY = 2000,

                //Sets the size for the node
                Width = 80,
                Height = 130,

                // Adds port to the node
                Ports = new DiagramObjectCollection<PointPort>()
            {
                new PointPort()
                {
                    // Sets the unique id for the port
                    ID = "Default",

                    // Sets the visibility of the port, by default
                    Visibility = PortVisibility.Visible,

                    // Sets the offset values for the port
                    Offset = new Point() { X = 0, Y = 0.5 },

                    // Sets the height and width for the port
                    Height = 20,
                    Width = 20,
                }
            }
            };

            // Adds the node to the nodes collection
            nodes.Add(node6);
            // The node is 100 by 75 at 300,350, so it spans x 250 to 350 and y 312.5 to 387.5. The
            // unattached connectors defined below pass through that area.
            Node node7 = new Node()
            {
                // Sets the unique id for the node
                ID = "node7",

                // Sets the position for the node
                OffsetX = 300,
                OffsetY = 350,

                //Sets the size for the node
                Width = 100,
                Height = 75,

                // Adds port to the node
                Ports = new DiagramObjectCollection<PointPort>()
            {
                new PointPort()
                {
                    // Sets the unique id for the port
                    ID = "Default",

                    // Sets the visibility of the port, by default
                    Visibility = PortVisibility.Visible,

                    // Sets the offset values for the port
                    Offset = new Point() { X = 0, Y = 0.5 },

                    // Sets the height and width for the port
                    Height = 20,
                    Width = 20,
                }
            }
            };

            // Adds the node to the nodes collection
            nodes.Add(node7);
            #endregion
            #region Semantics
            // Defines the first connector
            connectors.Add(new Connector()
            {

                // Sets the source connector co-ordinates
                SourcePoint = new Point() { X = 200, Y = 100 },

                // Sets the target connector co-ordinates
                TargetPoint = new Point() { X = 340, Y = 150 },
                ConnectionPadding = 50,
                Segments = new DiagramObjectCollection<ConnectorSegment>()
            {
                new StraightSegment()
                {
                    // The first segment ends at (300,200). The connector then runs straight on to
                    // its TargetPoint (340,150).
                    Type = Segments.Straight,
                    Point = new Point(){ X = 300, Y = 200}
                }
            }
            });
            // Defines the connector
            Connector semanticsConnector1 = new Connector()
            {

                // Sets the unique id for the connector
                ID = "Connector1",
                // Sets the connector Type
                Type = Segments.Orthogonal,
                // Sets the source connector co-ordinates
                SourcePoint = new Point() { X = 400, Y = 100 },

                // Sets the target connector co-ordinates
                TargetPoint = new Point() { X = 500, Y = 200 },
                ConnectionPadding = 50,
                // Adds connector Annotations
                Annotations = new DiagramObjectCollection<PathAnnotation>()
            {
               new PathAnnotation()
                {
                    // "Connector1" differs from "connector1" only by case. Both IDs are used on
                    // this page.
                    ID = "connector1_Annotation1",
                    Content = "Welcomed ",

                    // Sets the offset value for annotation to determine where the text should be placed around the connector path
                    Offset =  0 ,

                    // Sets the visibility for the text
                    Visibility = true,

                    // Sets the text style
                    Style = new TextShapeStyle()
                    {
                        Color = "red",
                        FontSize = 12,

                        // Sets the text alignment
                        TextAlign = TextAlign.Justify,

                        // Sets the text wrapping option
                        TextWrapping = TextWrap.WrapWithOverflow,

                        // Sets the textOverflow option
                        TextOverflow = TextOverflow.Wrap
                    }
                },
                new PathAnnotation()
                {
                    ID = "connector2_Annotation2",
                    Content = "Diagram ",

                    // Sets the offset value for annotation to determine where the text should be placed around the connector path
                    Offset =   0.5,

                    // Sets the visibility for the text
                    Visibility = true,

                    // Sets the text style
                    Style = new TextShapeStyle()
                    {
                        Color = "red",
                        FontSize = 12,

                        // Sets the text alignment
                        TextAlign = TextAlign.Justify,

                        // Sets the text wrapping option
                        TextWrapping = TextWrap.WrapWithOverflow,

                        // Sets the textOverflow option
                        TextOverflow = TextOverflow.Wrap
                    }
                }
            }
            };

            // Adds the connector to the connectors collection
            connectors.Add(semanticsConnector1);
            // This connector and the next have free endpoints and no IDs. They exist to cross each
            // other and nearby lines, which lets the bridging and snapping boxes be tried out.
            connectors.Add(new Connector()
            {
                Type = Segments.Orthogonal,
                SourcePoint = new Point() { X = 200, Y = 500 },
                TargetPoint = new Point() { X = 400, Y = 700 },
                ConnectionPadding = 50,
            });
            connectors.Add(new Connector()
            {
                Type = Segments.Orthogonal,
                SourcePoint = new Point() { X = 270, Y = 450 },
                TargetPoint = new Point() { X = 300, Y = 650 },
                ConnectionPadding = 50,
            });
            #endregion
            
            // Palettes is assigned last so that it wraps the finished flowSymbols collection.
            Palettes = new DiagramObjectCollection<Palette>
            {
                new Palette { Symbols=flowSymbols, Title="Flow Shapes", Id="Flow Shapes" }
            };
        }
        /// <summary>
        /// This runs after every render, not just the first. Each time it replaces the list, so the
        /// palette always holds exactly one diagram, the current reference. It cannot move to
        /// OnInitialized, because both references are still null there.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            PaletteInstance.DiagramInstances = new DiagramObjectCollection<SfDiagramWasm>();
            PaletteInstance.DiagramInstances.Add(diagram);
        }
        /// <summary>
        /// This turns the user handle flag on or off for the whole selector rather than for a
        /// single item.
        /// </summary>
        private void UserHandle(object value)
        {
            var args = value as ChangeEventArgs;
            if ((bool)args.Value)
            {
                diagram.SelectedItems.Constraints |= SelectorConstraints.UserHandle;
            }
            else
            {
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.UserHandle;
            }
        }
        private void EnableAspectRatio(object value)
        {
            var args = value as ChangeEventArgs;
            // This changes only the first selected node. When no node is selected the call does
            // nothing.
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                if ((bool)args.Value)
                {
                   diagram.SelectedItems.Nodes[0].Constraints |= NodeConstraints.AspectRatio;
                }
                else
                {
                    diagram.SelectedItems.Nodes[0].Constraints &= ~(NodeConstraints.AspectRatio);
                }
            }
        }
        private void DisableThumb(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                if ((bool)args.Value)
                {
                    // All eight resize directions are set or cleared together, so any
                    // single-direction resize limit on the node is overwritten.
                    diagram.SelectedItems.Nodes[0].Constraints |= (NodeConstraints.ResizeNorthEast | NodeConstraints.ResizeNorthWest |
                        NodeConstraints.ResizeSouthEast | NodeConstraints.ResizeSouthWest |
                        NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth |
                        NodeConstraints.ResizeSouth | NodeConstraints.ResizeWest);
                }
                else
                {
                    diagram.SelectedItems.Nodes[0].Constraints &= ~(NodeConstraints.ResizeNorthEast | NodeConstraints.ResizeNorthWest |
                        NodeConstraints.ResizeSouthEast | NodeConstraints.ResizeSouthWest |
                        NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth |
                        NodeConstraints.ResizeSouth | NodeConstraints.ResizeWest);
                }
            }
        }
        private void NodeAllowDrop(object value)
        {
            var args = value as ChangeEventArgs;
            // Node AllowDrop is applied to the first selected node. Connector AllowDrop is handled
            // separately, in AllowDrop below.
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Nodes[0].Constraints |= NodeConstraints.AllowDrop;
                }
                else
                {
                    diagram.SelectedItems.Nodes[0].Constraints &= ~(NodeConstraints.AllowDrop);
                }
            }
        }
        /// <summary>
        /// Like all the connector handlers below, this changes only Connectors[0] and does nothing
        /// when no connector is selected.
        /// </summary>
        private void AllowDrop(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.AllowDrop;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.AllowDrop;
                }
            }
        }
        private void BridgeObstacle(object value)
        {
        }
        private void Delete(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Delete;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.Delete;
                }
            }
        }
        private void Drag(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Drag;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.Drag;
                }
            }
        }
        private void Bridging(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Bridging;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.Bridging;
                }
            }
        }
        private void ConnectToNearByElement(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.ConnectToNearByElement;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.ConnectToNearByElement;
                }
            }
        }
        private void ConnectToNearByNode(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.ConnectToNearByNode;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.ConnectToNearByNode;
                }
            }
        }
        private void ConnectToNearByPort(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.ConnectToNearByPort;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.ConnectToNearByPort;
                }
            }
        }
        private void DragSegmentThumb(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.DragSegmentThumb;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.DragSegmentThumb;
                }
            }
        }
        private void DragSourceEnd(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.DragSourceEnd;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.DragSourceEnd;
                }
            }
        }
        /// <summary>
        /// Default covers a set of flags. Unticking it clears that whole set at once, including
        /// flags that other boxes switched on separately.
        /// </summary>
        private void Default(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Default;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~(ConnectorConstraints.Default);
                }
            }
        }
        private void DragTargetEnd(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.DragTargetEnd;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.DragTargetEnd;
                }
            }
        }
        private void InheritBridging(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.InheritBridging;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~(ConnectorConstraints.InheritBridging);
                }
            }
        }
        private void InheritLineRouting(object value)
        {
        }
        private void Interaction(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Interaction;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~(ConnectorConstraints.Interaction);
                }
            }
        }
        private void LineRouting(object value)
        {
        }
        private void PointerEvents(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.PointerEvents;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~(ConnectorConstraints.PointerEvents);
                }
            }
        }
        /// <summary>
        /// Ticking assigns instead of ORing, which wipes every other flag on the connector.
        /// Unticking does not bring back the flags that were wiped.
        /// </summary>
        private void None(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints = ConnectorConstraints.None;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~(ConnectorConstraints.None);
                }
            }
        }
        /// <summary>
        /// ReadOnly is ORed in alongside the existing flags. Unticking clears only that flag.
        /// </summary>
        private void ReadOnly(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.ReadOnly;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~(ConnectorConstraints.ReadOnly);
                }
            }
        }
        private void Select(object value)
        {
            var args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Connectors.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Connectors[0].Constraints |= ConnectorConstraints.Select;
                }
                else
                {
                    diagram.SelectedItems.Connectors[0].Constraints &= ~ConnectorConstraints.Select;
                }
            }
        }
        /// <summary>
        /// Cancel is set before the log line is written, so each entry records the value handed
        /// back to the diagram.
        /// </summary>
        private void OnSizeChange(SizeChangeEventArgs args)
        {
            args.Cancel = IsCancelEvent;
            // EventValue keeps growing with every resize until OnClearEventTracker empties it.
            EventValue += "SizeChange:" + "\n";
            // NewValue and OldValue are read without null checks, so the diagram has to supply
            // both on every SizeChange.
            EventValue += "args.State:" + args.State + "\n args.Cancel:" + args.Cancel + "\n args.NewSizeValue:" + args.NewValue.Width + "," + args.NewValue.Height +
                "args.oldSizeValue:" + args.OldValue.Width + "," + args.OldValue.Height + "\n";
       }
 
        private void OnClearSelection()
        {
            diagram.ClearSelection();
        }
        private void ResizeSelectedItem()
        {
            // This scales the selection by 1.2 across and 1 down, about its centre (0.5, 0.5). A
            // 100-wide node becomes 120 wide and keeps its height.
            diagram.Scale(diagram.SelectedItems, 1.2, 1, new Point(0.5, 0.5));
        }
        private void SnapToLines(object value)
        {
            var args = value as ChangeEventArgs;
            if ((bool)args.Value)
            {
                // Only the field changes here. The SnapSettings child picks it up through its
                // Constraints attribute on the next render.
                Constraints |= SnapConstraints.SnapToLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.SnapToLines;
            }
        }
        private void OnClearEventTracker()
        {
            EventValue = "";
        }
    }
}
