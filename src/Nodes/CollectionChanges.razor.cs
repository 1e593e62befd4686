/*
 * Renders a Blazor page with a Syncfusion WebAssembly diagram on the left and a control table on
 * the right, whose buttons add, remove, replace, reset and clear items in the diagram's node,
 * connector, annotation, port and gradient-stop collections. OnInitializedAsync fills Nodes and
 * Connectors before the first render. BuildRenderTree then hands both collections to the diagram,
 * with change callbacks that write replacements back into the same fields. The two selection lists
 * store one node and one connector in fields, and the label, port, stop and gradient handlers edit
 * only those picked objects. Save keeps the diagram's serialized string in a field, and Load
 * passes it back through the component reference captured at render time.
 */
namespace WasmNativeImplementation.Pages.Nodes
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Syncfusion.Blazor.Diagrams.Wasm;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// A routable page at /Collection that builds its markup by hand in BuildRenderTree rather than
    /// from a template. Every button and list callback is created with this component as receiver,
    /// so Blazor re-renders the page after each handler returns, including the handlers that never
    /// call StateHasChanged.
    /// </summary>
    [Route("/Collection")]

    public class CollectionChanges : ComponentBase
    {
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree, so it is null until the first render
        /// finishes; Save and Load both call through it.
        /// </summary>
        SfDiagramWasm Diagram;
        /// <summary>
        /// The node chosen in the Node Selection list. It stays null until a choice is made, and
        /// every label, port, stop and gradient handler does nothing while it is null.
        /// </summary>
        Node node;
        /// <summary>
        /// The connector chosen in the Connector Selection list. It stays null until a choice is
        /// made, and the connector label handlers do nothing while it is null.
        /// </summary>
        Connector connector;
        /// <summary>
        /// Holds the string returned by the most recent Save. Each Save overwrites it, and Load
        /// always passes in whatever it holds at that moment.
        /// </summary>
        string data;
        private DiagramObjectCollection<object> basicElements = new DiagramObjectCollection<object>();
        /// <summary>
        /// Passed to the diagram as its Nodes parameter. It can be swapped for a different
        /// collection object by NodesChanged or by ResetNode, so code should read the field each
        /// time rather than keep an earlier copy.
        /// </summary>
        private DiagramObjectCollection<Node> Nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Same arrangement as Nodes: passed as the Connectors parameter, and swapped by
        /// ConnectorsChanged or by ResetConnector.
        /// </summary>
        private DiagramObjectCollection<Connector> Connectors = new DiagramObjectCollection<Connector>();

        /// <summary>
        /// Builds a table of control rows, then the Save and Load buttons, then the diagram. The
        /// style block sizes the table at 25% floated right and the diagram space at 70% floated
        /// left.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
            builder.OpenElement(1, "div");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "id", "properties");
            builder.OpenElement(4, "table");

            // Each helper call sits in its own region because the helpers start their sequence
            // numbers again at 0. A region gives those numbers a separate space, so they cannot
            // clash with the outer numbers 0 to 51 when Blazor diffs the tree.
            builder.OpenRegion(5);
            AddSelectionRow(builder, " Node Selection:", OnSelectNode, "Nodes", "Node");
            builder.CloseRegion();
            builder.OpenRegion(6);
            AddSelectionRow(builder, " Connector Selection:", OnSelectConnector, "Connectors", "Connector");
            builder.CloseRegion();
            builder.OpenRegion(7);
            // The five Action arguments map to the buttons in a fixed order: Add, Remove, SetItem,
            // Reset, Clear.
            AddCollectionRow(builder, " Node Collection:", AddNode, RemoveNode, SetItemNode, ResetNode, ClearNode);
            builder.CloseRegion();
            builder.OpenRegion(8);
            AddCollectionRow(builder, " Connector Collection:", AddConnector, RemoveConnector, SetItemConnector, ResetConnector, ClearConnector);
            builder.CloseRegion();
            builder.OpenRegion(9);
            AddCollectionRow(builder, "Node Annotation Collection:", AddLabel, RemoveLabel, SetItemLabel, ResetLabel, ClearLabel);
            builder.CloseRegion();
            builder.OpenRegion(10);
            AddCollectionRow(builder, "Connector Annotation Collection:", AddConLabel, RemoveConLabel, SetItemConLabel, ResetConLabel, ClearConLabel);
            builder.CloseRegion();
            builder.OpenRegion(11);
            AddCollectionRow(builder, " Port Collection:", AddPort, RemovePort, SetItemPort, ResetPort, ClearPort);
            builder.CloseRegion();
            builder.OpenRegion(12);
            AddCollectionRow(builder, " Gradient Stops Collection:", AddStops, RemoveStops, SetItemStops, ResetStops, ClearStops);
            builder.CloseRegion();

            // The gradient row is built inline rather than through a helper, so its sequence
            // numbers carry on from the outer sequence.
            builder.OpenElement(13, "tr");
            builder.AddMarkupContent(14, "<td>\r\n                    <b>Gradient:</b>\r\n                </td>\r\n                ");
            builder.OpenElement(15, "td");
            builder.OpenElement(16, "select");
            builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, GradientChange));
            builder.OpenElement(18, "option");
            // The disabled, preselected placeholder makes the first real choice count as a change.
            // The browser fires onchange only when the shown option changes, so picking the
            // gradient that is already shown does not rebuild it; pick the other one first.
            builder.AddAttribute(19, "disabled", true);
            builder.AddAttribute(20, "selected", true);
            builder.AddContent(21, "GradientChange");
            builder.CloseElement();
            builder.OpenElement(22, "option");
            builder.AddAttribute(23, "value", "linear");
            builder.AddContent(24, "Linear Gradient");
            builder.CloseElement();
            builder.OpenElement(25, "option");
            builder.AddAttribute(26, "value", "radial");
            builder.AddContent(27, "Radial Gradient");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(28, "<br>\r\n                ");
            builder.CloseElement();
            builder.CloseElement();

            // Closes the table; the Save and Load buttons that follow sit below it inside the
            // properties div.
            builder.CloseElement();
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "type", "button");
            builder.AddAttribute(31, "value", "Save");
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n        ");
            builder.OpenElement(34, "input");
            builder.AddAttribute(35, "type", "button");
            builder.AddAttribute(36, "value", "Load");
            builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(40);
            builder.AddAttribute(41, "Width", "1000px");
            builder.AddAttribute(42, "Height", "500px");
            // PropertyChange has an empty body, so a property change leads only to the re-render
            // that Blazor runs after the callback.
            builder.AddAttribute(43, "PropertyChange", EventCallback.Factory.Create<DiagramPropertyChangeEvtArgs>(this, PropertyChange));
            builder.AddAttribute(44, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
            builder.AddAttribute(45, "ConnectorDefaults", EventCallback.Factory.Create<IDiagramObject>(this, ConnectorDefaults));
            // Passed as a plain Func rather than an EventCallback because the diagram needs the
            // returned element. SetTemplate returns null for every node except node2.
            builder.AddAttribute(46, "SetNodeTemplate", new Func<IDiagramObject, ICommonElement>(SetTemplate));
            builder.AddAttribute(47, "Nodes", Nodes);
            // Two-way binding: if the diagram raises NodesChanged with another collection, the
            // field is replaced and the next render passes that collection back in.
            builder.AddAttribute(48, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => Nodes = value));
            builder.AddAttribute(49, "Connectors", Connectors);
            builder.AddAttribute(50, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => Connectors = value));
            // The capture runs once the component instance exists, which is why Diagram cannot be
            // used during OnInitializedAsync.
            builder.AddComponentReferenceCapture(51, value => Diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one table row holding a label cell and a select list. The list has a disabled
        /// placeholder and four options whose values are "0" to "3" and whose text is itemName plus
        /// 1 to 4. The onChange handler receives the chosen value as a string. For example, picking
        /// "Node 3" sends "2".
        /// </summary>
        private void AddSelectionRow(RenderTreeBuilder builder, string label, Action<ChangeEventArgs> onChange, string placeholder, string itemName)
        {
            builder.OpenElement(0, "tr");
            // The label is placed into raw markup without encoding, so it must stay plain text
            // with no HTML-special characters.
            builder.AddMarkupContent(1, "<td>\r\n                    <b>" + label + "</b>\r\n                </td>\r\n                ");
            builder.OpenElement(2, "td");
            builder.OpenElement(3, "select");
            builder.AddAttribute(4, "id", "selectionOption");
            builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.OpenElement(6, "option");
            builder.AddAttribute(7, "disabled", true);
            builder.AddAttribute(8, "selected", true);
            builder.AddContent(9, placeholder);
            builder.CloseElement();
            // The option count is fixed at four and does not follow the collection size. A value
            // picks an item only while that index exists in the list it selects from.
            for (int i = 0; i < 4; i++)
            {
                // Every loop pass reuses sequence numbers 10 to 12. Blazor allows this, and it
                // matches the options up by position when it diffs.
                builder.OpenElement(10, "option");
                builder.AddAttribute(11, "value", i.ToString());
                builder.AddContent(12, itemName + " " + (i + 1));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one table row with a label cell and five buttons. The tuple array fixes the button
        /// order and pairs each caption with the Action its click runs.
        /// </summary>
        private void AddCollectionRow(RenderTreeBuilder builder, string label, Action add, Action remove, Action setItem, Action reset, Action clear)
        {
            var buttons = new (string Text, Action Click)[]
            {
                ("Add", add),
                ("Remove", remove),
                ("SetItem", setItem),
                ("Reset", reset),
                ("Clear", clear)
            };
            builder.OpenElement(0, "tr");
            builder.AddMarkupContent(1, "<td>\r\n                    <b>" + label + "</b>\r\n                </td>\r\n                ");
            builder.OpenElement(2, "td");
            foreach (var button in buttons)
            {
                // Sequence numbers 3 to 7 repeat on each pass, in the same way as the option loop
                // in AddSelectionRow.
                builder.OpenElement(3, "input");
                builder.AddAttribute(4, "type", "button");
                builder.AddAttribute(5, "value", button.Text);
                builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, button.Click));
                builder.CloseElement();
                builder.AddMarkupContent(7, "\r\n                    ");
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds four nodes and three connectors before the first render, so the diagram starts
        /// with them. Their positions place the nodes in a row at y = 300 and the connectors above
        /// them, with each connector pair of points 100 apart in x and 90 apart in y. Both
        /// selection lists index these collections in the order items are added here.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            //Adding Nodes
            Node node1 = new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 300,
                Width = 100,
                Height = 100,
                Style = new ShapeStyle { Fill = "blue" },
                Shape = new BasicShape(),
                Annotations = new DiagramObjectCollection<ShapeAnnotation> {
                      new ShapeAnnotation {ID = "node_Annotation", Content = "Welcomed \n Syncfusion \n Diagram \n Blazor \n sdfa sd",
                        Offset = new Point()
                            { X = 0, Y = 1 }, Visibility = true,
                            Style = new TextShapeStyle {Color = "red",FontSize = 12,TextWrapping = TextWrap.WrapWithOverflow,TextOverflow = TextOverflow.Wrap} }, },
                Ports = new DiagramObjectCollection<PointPort>
                        {
                            new PointPort {ID = "port1",Visibility = PortVisibility.Visible, Offset = new Point { X = 0, Y = 0.5},Shape=PortShapes.Square},
                            new PointPort {ID = "port2",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=0},Shape=PortShapes.Circle },
                            new PointPort {ID = "port3",Visibility = PortVisibility.Visible, Offset = new Point { X = 1, Y = 0.5},Shape=PortShapes.Triangle},
                            new PointPort {ID = "port4",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=1},Shape=PortShapes.Custom,PathData="M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z" }
                        },
            };
            Nodes.Add(node1);
            Node node2 = new Node()
            {
                ID = "node2",
                OffsetX = 300,
                OffsetY = 300,
                Width = 50,
                Height = 50,
                Style = new ShapeStyle { Fill = "red" },
                Shape = new BasicShape(),
                Annotations = new DiagramObjectCollection<ShapeAnnotation> {
                      new ShapeAnnotation {ID = "node3_Annotation", Content = "Welcomed \n Syncfusion \n Diagram \n Blazor \n sdfa sd",
                        Offset = new Point()
                            { X = 0, Y = 1 }, Visibility = true,
                            Style = new TextShapeStyle {Color = "black",FontSize = 12,TextWrapping = TextWrap.WrapWithOverflow,TextOverflow = TextOverflow.Wrap} }, },
                Ports = new DiagramObjectCollection<PointPort>
                        {
                            new PointPort {ID = "port1",Visibility = PortVisibility.Visible, Offset = new Point { X = 0, Y = 0.5},Shape=PortShapes.Square},
                            new PointPort {ID = "port2",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=0},Shape=PortShapes.Circle },
                            new PointPort {ID = "port3",Visibility = PortVisibility.Visible, Offset = new Point { X = 1, Y = 0.5},Shape=PortShapes.Triangle},
                            new PointPort {ID = "port4",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=1},Shape=PortShapes.Custom,PathData="M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z" }
                        },
            };
            Nodes.Add(node2);
            Node node3 = new Node()
            {
                ID = "node3",
                OffsetX = 400,
                OffsetY = 300,
                Width = 100,
                Height = 100,
                Style = new ShapeStyle { Fill = "blue", Gradient = new RadialGradient { Type = GradientType.Radial, Stops = new DiagramObjectCollection<GradientStop>()
                                { new GradientStop{ Color = "white", Offset=0},
                                  new GradientStop{ Color = "violet", Offset=50}
                                }, Cx = 50, Cy = 50, Fx = 50, Fy = 50 } },
                Shape = new BasicShape(),
                Annotations = new DiagramObjectCollection<ShapeAnnotation> {
                      new ShapeAnnotation {ID = "node1_Annotation", Content = "Welcomed \n Syncfusion \n Diagram \n Blazor \n sdfa sd",
                        Offset = new Point()
                            { X = 0, Y = 0},
                        Visibility = true,
                        Style = new TextShapeStyle {Color = "red",FontSize = 12,TextAlign =  TextAlign.Left,TextWrapping = TextWrap.Normal,TextOverflow = TextOverflow.Wrap}, }, },
                Ports = new DiagramObjectCollection<PointPort>
                        {
                            new PointPort {ID = "port1",Visibility = PortVisibility.Visible, Offset = new Point { X = 0, Y = 0.5},Shape=PortShapes.Square},
                            new PointPort {ID = "port2",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=0},Shape=PortShapes.Circle },
                            new PointPort {ID = "port3",Visibility = PortVisibility.Visible, Offset = new Point { X = 1, Y = 0.5},Shape=PortShapes.Triangle},
                            new PointPort {ID = "port4",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=1},Shape=PortShapes.Custom,PathData="M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z" }
                        },
            };
            Nodes.Add(node3);

            Node node4 = new Node()
            {
                ID = "node4",
                OffsetX = 550,
                OffsetY = 300,
                Width = 50,
                Height = 50,
                Style = new ShapeStyle { Fill = "blue" },
                Shape = new BasicShape(),
                Annotations = new DiagramObjectCollection<ShapeAnnotation> {
                      new ShapeAnnotation {ID = "node2_Annotation", Content = "Welcomed \n Syncfusion \n Diagram \n Blazor \n sdfa sd",
                        Offset = new Point()
                            { X = 0, Y = 0 }, Visibility = true,
                            Style = new TextShapeStyle {Color = "red",FontSize = 12,TextWrapping = TextWrap.NoWrap,TextOverflow = TextOverflow.Clip} }, },
                Ports = new DiagramObjectCollection<PointPort>
                        {
                            new PointPort {ID = "port1",Visibility = PortVisibility.Visible, Offset = new Point { X = 0, Y = 0.5},Shape=PortShapes.Square},
                            new PointPort {ID = "port2",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=0},Shape=PortShapes.Circle },
                            new PointPort {ID = "port3",Visibility = PortVisibility.Visible, Offset = new Point { X = 1, Y = 0.5},Shape=PortShapes.Triangle},
                            new PointPort {ID = "port4",Visibility = PortVisibility.Visible, Offset = new Point { X = 0.5, Y=1},Shape=PortShapes.Custom,PathData="M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z" }
                        },
            };
            Nodes.Add(node4);

            // The connectors are given only free source and target points, not node or port links,
            // so they do not move when the nodes change.
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourcePoint = new Point { X = 100, Y = 10 },
                TargetPoint = new Point { X = 200, Y = 100 },
                Type = Segments.Orthogonal,
                Annotations = new DiagramObjectCollection<PathAnnotation> { new PathAnnotation { Content = "annotation" } }
            };
            Connectors.Add(connector1);
            Connector connector2 = new Connector()
            {
                ID = "connector2",
                SourcePoint = new Point { X = 300, Y = 10 },
                TargetPoint = new Point { X = 400, Y = 100 },
                Type = Segments.Straight,
                Annotations = new DiagramObjectCollection<PathAnnotation> { new PathAnnotation { Content = "annotation" } }
            };
            Connectors.Add(connector2);
            Connector connector3 = new Connector()
            {
                ID = "connector3",
                SourcePoint = new Point { X = 500, Y = 10 },
                TargetPoint = new Point { X = 600, Y = 100 },
                Type = Segments.Bezier,
                Annotations = new DiagramObjectCollection<PathAnnotation> { new PathAnnotation { Content = "annotation" } }
            };
            Connectors.Add(connector3);
            // The base call completes at once; all setup above is synchronous.
            return base.OnInitializedAsync();
        }

        void PropertyChange(DiagramPropertyChangeEvtArgs args)
        {
        }
        /// <summary>
        /// Applies per-node overrides by ID. node1's fill becomes yellow instead of blue. node3's
        /// fill becomes red while its radial gradient stays. node4 gains a linear gradient from
        /// white at 0 to a blue at 100, which gives node4 stops for the stop buttons even though
        /// its initializer set none. node2 is left as built.
        /// </summary>
        void NodeDefaults(IDiagramObject obj)
        {
            var node = obj as Node;
            if (node.ID == "node1")
            {
                node.Style.Fill = "yellow";
            }
            if (node.ID == "node3")
            {
                node.Style.Fill = "red";
            }
            if (node.ID == "node4")
            {
                node.Style.Gradient = new LinearGradient
                {
                    Type = GradientType.Linear,
                    X1 = 0,
                    X2 = 50,
                    Y1 = 0,
                    Y2 = 50,
                    Stops = new DiagramObjectCollection<GradientStop>()
                    {
                            new GradientStop{ Color = "white", Offset=0},
                            new GradientStop{ Color = "#6BA5D7", Offset=100}
                    },
                };
            }
        }
        void ConnectorDefaults(IDiagramObject connector)
        { }
        /// <summary>
        /// Returns a custom canvas, holding a text element and a green path, only for the node
        /// whose ID is node2. A null return leaves every other node with its own shape.
        /// </summary>
        ICommonElement SetTemplate(IDiagramObject node)
        {
            if ((node as Node).ID == "node2")
            {
                var canvas = new Canvas();
                var textElement = new TextElement();
                textElement.Content = "aadsfasdfasdfa";
                canvas.Children.Add(textElement);
                var path = new PathElement();
                path.Style.Fill = "green";
                path.Data = "M540.3643,137.9336L546.7973,159.7016L570.3633,159.7296L550.7723,171.9366L558.9053,194.9966L540.3643,179.4996L521.8223,194.9966L529.9553,171.9366L510.3633,159.7296L533.9313,159.7016L540.3643,137.9336z";
                canvas.Children.Add(path);
                return canvas;
            }
            return null;

        }

        /// <summary>
        /// args.Value is one of the option values "0" to "3". The disabled placeholder cannot be
        /// picked, so no empty value reaches int.Parse.
        /// </summary>
        void OnSelectNode(ChangeEventArgs args)
        {
            int selectedValue = int.Parse(args.Value.ToString());
            // An index at or beyond Nodes.Count, for example after Clear or Reset, picks no node.
            node = selectedValue < Nodes.Count ? Nodes[selectedValue] : null;
        }
        void OnSelectConnector(ChangeEventArgs args)
        {
            int selectedValue = int.Parse(args.Value.ToString());
            // Same index rule as OnSelectNode, checked against Connectors.Count: "Connector 4"
            // picks none while only three connectors exist.
            connector = selectedValue < Connectors.Count ? Connectors[selectedValue] : null;
        }

        /// <summary>
        /// Adds a node with no ID, annotations or ports at the same center as node1. It is appended
        /// to the end, so it becomes reachable through the selection list only while its index is
        /// below 4.
        /// </summary>
        void AddNode()
        {
            Node node = new Node()
            {
                OffsetX = 100,
                OffsetY = 300,
                Height = 100,
                Width = 100,
            };
            Nodes.Add(node);
            StateHasChanged();
        }
        /// <summary>
        /// Removes whichever node was last picked. The field node keeps that reference afterward;
        /// only a new choice in the list changes it.
        /// </summary>
        void RemoveNode()
        {
            Nodes.Remove(node);
            StateHasChanged();
        }
        /// <summary>
        /// Replaces the first entry with a fresh node, node9, at 200,300. The empty check stops the
        /// index from running past an empty collection.
        /// </summary>
        void SetItemNode()
        {
            if (Nodes.Count == 0) return;
            Node newNode = new Node
            {
                ID = "node9",
                OffsetX = 200,
                OffsetY = 300,
                Height = 100,
                Width = 100,
            };
            Nodes[0] = newNode;
            StateHasChanged();

        }
        /// <summary>
        /// Swaps in a whole new collection with a single node. After a Reset, only "Node 1" picks
        /// anything, because Nodes.Count is 1. The new node reuses the ID node4 and has no ports or
        /// gradient, so the port and stop handlers find nothing to work on when it is selected.
        /// </summary>
        void ResetNode()
        {
            DiagramObjectCollection<Node> newNodes = new DiagramObjectCollection<Node>();
            Node newNode = new Node
            {
                ID = "node4",
                OffsetX = 300,
                OffsetY = 300,
                Height = 100,
                Width = 100,
                Annotations = new DiagramObjectCollection<ShapeAnnotation> {
                      new ShapeAnnotation {ID = "annotation1", Content = "text"}
            }
            };
            newNodes.Add(newNode);
            Nodes = newNodes;
            StateHasChanged();
        }
        /// <summary>
        /// Appends a connector with the fixed ID connector5. Each click adds another connector with
        /// that same ID.
        /// </summary>
        void AddConnector()
        {
            Connector newConnector = new Connector()
            {
                ID = "connector5",
                SourcePoint = new Point { X = 100, Y = 200 },
                TargetPoint = new Point { X = 200, Y = 300 },
                Type = Segments.Orthogonal,

            };
            Connectors.Add(newConnector);
        }
        /// <summary>
        /// Empties the current collection object in place. Unlike ResetConnector, it does not swap
        /// the field.
        /// </summary>
        void ClearConnector()
        {
            Connectors.Clear();
        }
        void ClearNode()
        {
            Nodes.Clear();
        }
        /// <summary>
        /// Only the selected node's annotations are cleared; the node stays in Nodes.
        /// </summary>
        void ClearLabel()
        {
            if (node == null) return;
            node.Annotations.Clear();
        }
        void ClearConLabel()
        {
            if (connector == null) return;
            connector.Annotations.Clear();
        }
        /// <summary>
        /// Removes whichever connector was last picked. The connector field still refers to it
        /// afterward.
        /// </summary>
        void RemoveConnector()
        {
            Connectors.Remove(connector);
        }
        /// <summary>
        /// Overwrites index 0 with connector6, which has no annotations, so later connector label
        /// edits need a different connector to be picked.
        /// </summary>
        void SetItemConnector()
        {
            if (Connectors.Count == 0) return;
            Connector newConnector = new Connector()
            {
                ID = "connector6",
                SourcePoint = new Point { X = 500, Y = 200 },
                TargetPoint = new Point { X = 600, Y = 300 },
                Type = Segments.Orthogonal,

            };
            Connectors[0] = newConnector;
        }
        /// <summary>
        /// Like ResetNode, this replaces the field with a new one-item collection holding
        /// connector7. Connector selections 2 to 4 then pick nothing.
        /// </summary>
        void ResetConnector()
        {
            DiagramObjectCollection<Connector> newConnectors = new DiagramObjectCollection<Connector>();
            Connector newConnector = new Connector()
            {
                ID = "connector7",
                SourcePoint = new Point { X = 300, Y = 200 },
                TargetPoint = new Point { X = 400, Y = 300 },
                Type = Segments.Orthogonal
            };
            newConnectors.Add(newConnector);
            Connectors = newConnectors;
        }
        /// <summary>
        /// Appends a long label to the selected connector. Wrapping is set to NoWrap, with a 100 by
        /// 100 size and red fill.
        /// </summary>
        void AddConLabel()
        {
            if (connector == null) return;
            PathAnnotation annotation = new PathAnnotation
            {
                Content = "Firstsasasasasasa   Node Firstsasasasasasa   Node Firstsasasasasasa    Node Firstsasasasasasa    Node Firstsasasasasasa Node",
                Width = 100,
                Height = 100,
                Style = new TextShapeStyle { Fill = "red", Color = "green", TextWrapping = TextWrap.NoWrap, TextOverflow = TextOverflow.Wrap }
            };
            connector.Annotations.Add(annotation);
        }
        /// <summary>
        /// Removes the first label. The count check lets repeated clicks stop quietly once the
        /// connector has no labels left.
        /// </summary>
        void RemoveConLabel()
        {
            if (connector == null || connector.Annotations.Count == 0) return;
            connector.Annotations.RemoveAt(0);
        }
        /// <summary>
        /// Replaces only the first label, so any labels after it are kept.
        /// </summary>
        void SetItemConLabel()
        {
            if (connector == null || connector.Annotations.Count == 0) return;
            PathAnnotation annotation = new PathAnnotation
            {
                ID = "annotation1",
                Content = "Added Node",
                Width = 100,
                Style = new TextShapeStyle { Fill = "yellow", Color = "red", TextWrapping = TextWrap.NoWrap, TextOverflow = TextOverflow.Wrap }
            };
            connector.Annotations[0] = annotation;
        }
        /// <summary>
        /// Assigns a new annotation collection holding two labels, at Offset 0 and Offset 1. The
        /// first has no displacement and the second is displaced by 100,100.
        /// </summary>
        void ResetConLabel()
        {
            if (connector == null) return;
            DiagramObjectCollection<PathAnnotation> collection = new DiagramObjectCollection<PathAnnotation>();
            PathAnnotation annotation1 = new PathAnnotation
            {
                Content = "syncfusion",
                Offset = 0,
                Displacement = new Point { X = 0, Y = 0 }
            };
            PathAnnotation annotation2 = new PathAnnotation
            {
                Content = "syncfusion",
                Offset = 1,
                Displacement = new Point { X = 100, Y = 100 }
            };
            collection.Add(annotation1);
            collection.Add(annotation2);
            connector.Annotations = collection;
        }
        /// <summary>
        /// Appends a label with the fixed ID annotation2 to the selected node. Repeated clicks add
        /// more labels that share this ID.
        /// </summary>
        void AddLabel()
        {
            if (node == null) return;
            ShapeAnnotation annotation = new ShapeAnnotation
            {
                ID = "annotation2",
                Content = "Firstsasasasasasa   Node Firstsasasasasasa   Node Firstsasasasasasa    Node Firstsasasasasasa    Node Firstsasasasasasa Node",
                Width = 100,
                Height = 100,
                Style = new TextShapeStyle { Fill = "red", Color = "green", TextWrapping = TextWrap.NoWrap, TextOverflow = TextOverflow.Wrap }
            };
            node.Annotations.Add(annotation);
        }
        /// <summary>
        /// Removes index 0, the node's first label, whatever its ID.
        /// </summary>
        void RemoveLabel()
        {
            if (node == null || node.Annotations.Count == 0) return;
            node.Annotations.RemoveAt(0);
        }
        /// <summary>
        /// Replaces the first label with one whose ID is annotation1; the guard keeps index 0
        /// valid.
        /// </summary>
        void SetItemLabel()
        {
            if (node == null || node.Annotations.Count == 0) return;
            ShapeAnnotation annotation = new ShapeAnnotation
            {
                ID = "annotation1",
                Content = "Firstsasasasasasa   Node Firstsasasasasasa   Node Firstsasasasasasa    Node Firstsasasasasasa    Node Firstsasasasasasa Node",
                Width = 100,
                Style = new TextShapeStyle { Fill = "yellow", Color = "red", TextWrapping = TextWrap.NoWrap, TextOverflow = TextOverflow.Wrap }
            };
            node.Annotations[0] = annotation;
        }
        /// <summary>
        /// Replaces the node's label collection with two new labels at offsets 0,0 and 1,1. Any
        /// earlier labels are dropped as a whole.
        /// </summary>
        void ResetLabel()
        {
            if (node == null) return;
            DiagramObjectCollection<ShapeAnnotation> collection = new DiagramObjectCollection<ShapeAnnotation>();
            ShapeAnnotation annotation1 = new ShapeAnnotation
            {
                Content = "syncfusion",
                Offset = new Point { X = 0, Y = 0 }
            };
            ShapeAnnotation annotation2 = new ShapeAnnotation
            {
                Content = "syncfusion",
                Offset = new Point { X = 1, Y = 1 }
            };
            collection.Add(annotation1);
            collection.Add(annotation2);
            node.Annotations = collection;
        }
        /// <summary>
        /// Appends port5 at offset 0,0 to the selected node. Repeated clicks add more ports with
        /// the same ID.
        /// </summary>
        void AddPort()
        {
            if (node == null) return;
            PointPort port = new PointPort
            {
                ID = "port5",
                Visibility = PortVisibility.Visible,
                Offset = new Point { X = 0, Y = 0 },
                Shape = PortShapes.Custom,
                PathData = "M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z"
            };
            node.Ports.Add(port);
        }
        /// <summary>
        /// Removes the port at index 1, never index 0, so at least one port is always kept.
        /// Example: starting from port1 to port4, clicks remove port2, then port3, then port4, and
        /// after that nothing changes.
        /// </summary>
        void RemovePort()
        {
            if (node == null || node.Ports.Count < 2) return;
            node.Ports.RemoveAt(1);
        }
        /// <summary>
        /// Overwrites the first port with port6 at offset 0,0.5; the other ports are kept.
        /// </summary>
        void SetItemPort()
        {
            if (node == null || node.Ports.Count == 0) return;
            PointPort port = new PointPort
            {
                ID = "port6",
                Visibility = PortVisibility.Visible,
                Offset = new Point { X = 0, Y = 0.5 },
                Shape = PortShapes.Custom,
                PathData = "M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z"

            };
            node.Ports[0] = port;
        }
        /// <summary>
        /// Swaps in a collection of two ports, port8 and port9, in place of every existing port on
        /// the selected node.
        /// </summary>
        void ResetPort()
        {
            if (node == null) return;
            DiagramObjectCollection<PointPort> collection = new DiagramObjectCollection<PointPort>();
            PointPort port1 = new PointPort
            {
                ID = "port8",
                Visibility = PortVisibility.Visible,
                Offset = new Point { X = 0, Y = 0.5 },
                Shape = PortShapes.Square,

            };
            PointPort port2 = new PointPort
            {
                ID = "port9",
                Visibility = PortVisibility.Visible,
                Offset = new Point { X = 0.5, Y = 0 },
                Shape = PortShapes.Circle,
            };
            collection.Add(port1);
            collection.Add(port2);
            node.Ports = collection;
        }
        /// <summary>
        /// Clears the port list of the selected node without replacing the collection object.
        /// </summary>
        void ClearPort()
        {
            if (node == null) return;
            node.Ports.Clear();
        }
        /// <summary>
        /// The gradient handlers below all need a selected node whose Style.Gradient is non-null,
        /// and do nothing without one. Only node3 and node4 start with one, and GradientChange
        /// supplies one for any other node.
        /// </summary>
        void AddStops()
        {
            // The null-conditional check covers both a missing selection and a node with no
            // gradient. The new stop at 26 is appended after the existing ones, not placed in
            // offset order. For node3 the order becomes 0, 50, 26.
            if (node?.Style.Gradient == null) return;
            GradientStop stop = new GradientStop
            {
                Color = "red",
                Offset = 26
            };
            node.Style.Gradient.Stops.Add(stop);
        }
        void RemoveStops()
        {
            // Needs at least two stops and removes index 1, so the first stop survives. Example:
            // node3's white 0 and violet 50 become white 0 alone, and further clicks do nothing.
            if (node?.Style.Gradient == null || node.Style.Gradient.Stops.Count < 2) return;
            node.Style.Gradient.Stops.RemoveAt(1);
        }
        void SetItemStops()
        {
            if (node?.Style.Gradient == null || node.Style.Gradient.Stops.Count == 0) return;
            // Only index 0 is replaced, with red at 25. Stops after it keep their colors and
            // offsets.
            node.Style.Gradient.Stops[0] = new GradientStop { Color = "red", Offset = 25 };
        }
        void ResetStops()
        {
            if (node?.Style.Gradient == null) return;
            // The stops are swapped on the existing gradient object, so its type and geometry stay
            // and only the colors change, to green at 0 and yellow at 50.
            Gradient g = node.Style.Gradient;
            DiagramObjectCollection<GradientStop> collection = new DiagramObjectCollection<GradientStop>();
            collection.Add(new GradientStop { Color = "green", Offset = 0 });
            collection.Add(new GradientStop { Color = "yellow", Offset = 50 });
            g.Stops = collection;
        }
        void ClearStops()
        {
            // Leaves the gradient object in place with an empty stop list. AddStops and ResetStops
            // still work afterward, because the gradient itself is non-null.
            if (node?.Style.Gradient == null) return;
            node.Style.Gradient.Stops.Clear();
        }
        /// <summary>
        /// Swaps the selected node's whole gradient for a new one. Any stop edits made before are
        /// discarded. The value "linear" builds a linear gradient; any other value builds a radial
        /// one.
        /// </summary>
        public void GradientChange(ChangeEventArgs args)
        {
            if (node == null) return;
            string selectedValue = args.Value.ToString();
            if (selectedValue == "linear")
            {
                //Linear Gradient
                node.Style.Gradient = new LinearGradient
                {
                    Type = GradientType.Linear,
                    X1 = 0,
                    X2 = 50,
                    Y1 = 0,
                    Y2 = 50,
                    Stops = new DiagramObjectCollection<GradientStop>()
                {
                    new GradientStop{ Color = "white", Offset=0},
                    new GradientStop{ Color = "#6BA5D7", Offset=100}
                },
                };
            }
            else
            {
                //Radial Gradient
                node.Style.Gradient = new RadialGradient
                {
                    Type = GradientType.Radial,
                    Cx = 50,
                    Cy = 50,
                    Fx = 50,
                    Fy = 50,
                    Stops = new DiagramObjectCollection<GradientStop>()
                    {
                            new GradientStop{ Color = "white", Offset=0},
                            new GradientStop{ Color = "violet", Offset=50}
                        },
                };
            }
        }
        /// <summary>
        /// Overwrites data with the diagram's current serialized state, so a later Load restores
        /// this moment rather than any earlier save.
        /// </summary>
        private void Save()
        {
            data = Diagram.SaveDiagram();
        }
        /// <summary>
        /// The handler returns the Task from LoadDiagram. Blazor awaits it and renders again once
        /// loading completes.
        /// </summary>
        private async Task Load()
        {
            await this.Diagram.LoadDiagram(data);
        }
    }
}
