/*
 * A Blazor page at /Resizing that builds a sample diagram for the Syncfusion WebAssembly diagram
 * and lets the user change how selected items resize. OnInitialized fills the page's node and
 * connector collections before the first render, and every render then hands the diagram reference
 * to the clipboard. The toggle handlers each read a ChangeEventArgs holding a bool and set or
 * clear constraint flags on the selector, on the first selected node, or on the page's snap
 * constraints field. OnSizeChange logs each size change into EventValue and cancels it when
 * IsCancelEvent is true, and OnAddGroup adds a numbered copy of the startup group tree in one
 * call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;

namespace WasmNativeImplementation.Pages.Interaction
{
    [Route("/Resizing")]
    public partial class Resizing:ComponentBase
    {
        /// <summary>
        /// Startup nodes and both startup groups go here, since a Group is added through the same
        /// node collection; OnAdd appends to it later.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        private DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase> NodeBase = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.NodeBase>();

        /// <summary>
        /// Startup connectors; OnAddGroup puts its connector in its own local collection instead of
        /// this one.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

        /// <summary>
        /// The three ports given to node2; OnAddGroup replaces the field with a new collection, so
        /// the startup node2 keeps the earlier collection object.
        /// </summary>
        private DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();

        private SnapSettings snapSettings;

        /// <summary>
        /// Growing log text: OnSizeChange appends to it and only OnClearEventTracker empties it.
        /// </summary>
        private string EventValue = string.Empty;

        /// <summary>
        /// Copied into the Cancel flag of every size change event that OnSizeChange receives.
        /// </summary>
        private bool IsCancelEvent = false;

        /// <summary>
        /// Starts with every snap flag set; SnapToLines only sets or clears the SnapToLines bit and
        /// leaves the rest as they are.
        /// </summary>
        private SnapConstraints Constraints = SnapConstraints.All;

        private WasmNativeImplementation.Shared.Clipboard clipboard;

        /// <summary>
        /// The handlers below call into this instance directly, so each of them expects it to be
        /// set before it runs.
        /// </summary>
        private Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm diagram;

        /// <summary>The AddGroup clicks so far: each click names its elements with its own number.</summary>
        private int groupCount;

        /// <summary>
        /// Assigns the clipboard's diagram on every render, not only the first, and dereferences
        /// clipboard, so clipboard must be set by then.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = this.diagram;
            await base.OnAfterRenderAsync(firstRender);
        }

        protected override void OnInitialized()
        {
            this.NodePorts2 = new DiagramObjectCollection<PointPort>();  
            // port21 and port23 allow both in and out connections; port22 sets no Constraints, so
            // it keeps the port's default ones. Offsets are fractions of the node's bounds: (0,0)
            // is the top left corner, (0.5,0.5) the centre and (1,0.5) the middle of the right
            // edge.
            var p21 = new PointPort {ID="port21",Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point { X = 0, Y = 0 },Height=10,
                Width=10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" } };
            this.NodePorts2.Add(p21);
            var p22 = new PointPort
            {
                ID = "port22",
                Offset = new Point { X = 0.5, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            this.NodePorts2.Add(p22);
            var p23 = new PointPort
            {
                ID = "port23",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point { X = 1, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            this.NodePorts2.Add(p23);
            var node1 = new Node
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 300,
                Width = 50,
                Height = 50,
                Ports = new DiagramObjectCollection<PointPort>()
                    {
                        new PointPort {ID="Default",Visibility = PortVisibility.Visible,Offset = new Point {X=0, Y=0.5},Height=20,Width=20},
                    }
            };
            // The AND with the complement clears only the ResizeEast and ResizeNorth bits, so
            // those two resize handles go away while every other default node constraint stays on.
            node1.Constraints &= ~(NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth);
            nodes.Add(node1);
            var node2 = new Node
            {
                ID = "node2",
                OffsetX = 200,
                OffsetY = 400,
                Width = 50,
                Height = 50,
                Ports = NodePorts2,
            };
            nodes.Add(node2);

            var node3 = new Node
            {
                ID = "node3",
                OffsetX = 400,
                OffsetY = 400,
                Width = 50,
                Height = 50,
            };
            nodes.Add(node3);

            // SourceID and TargetID tie this connector to node1 and node2, so those IDs must match
            // the nodes added above.
            var connector1 = new Connector
            {
                ID = "connector1",
                SourceID = "node1",
                TargetID = "node2",
                SourcePoint = new Point { X = 300, Y = 300 },
                TargetPoint = new Point { X = 400, Y = 400 },
                Type = Segments.Straight
            };
            connectors.Add(connector1);


            // Children are matched by ID, so node1, node2 and connector1 must exist with exactly
            // these IDs; renaming any of them breaks the group.
            var group1 = new Group()
            {
                ID = "group1",
                Children = new string[] { "node1", "node2", "connector1" },
                OffsetX = 600,
                OffsetY = 300
            };
            this.nodes.Add(group1);

            // Nests group1 inside this group along with node3, so the startup diagram has a two
            // level group tree.
            var group2 = new Group()
            {
                ID = "group2",
                Children = new string[] { "group1", "node3" },
                Style = new ShapeStyle { Fill = "yellow" },
                Ports = new DiagramObjectCollection<PointPort>()
                    {
                        new PointPort {ID="Default",Visibility = PortVisibility.Visible,Shape = PortShapes.Custom, PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200", Offset = new Point {X=0, Y=0.5},Height=20,Width=20},

                    }
            };
            this.nodes.Add(group2);

            // Annotation offsets are fractions of the node's bounds: the first label sits at the
            // top left corner (0,0), the second at 60 percent across and halfway down.
            var node5 = new Node
            {
                ID = "node5",
                Width = 100,
                Height = 100,
                OffsetX = 120,
                OffsetY = 120,
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation
                        {
                            ID = "Node1_Annotation1",
                            Content = "Welcomed ",
                            Offset = new Point { X = 0, Y = 0 },
                            Visibility = true,
                            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                        },
                        new ShapeAnnotation
                        {
                            ID = "Node2_Annotation2",
                            Content = "Diagram ",
                            Offset = new Point { X = 0.6, Y = 0.5 },
                            Visibility = true,
                            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                       }

                    }
            };
            // Clears the same two resize bits as on node1, so node5 loses its east and north
            // resize handles.
            node5.Constraints &= ~(NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth);
            this.nodes.Add(node5);
            var node6 = new Node
            {
                ID = "node6",
                OffsetX = 2000,
                OffsetY = 2000,
                Width = 80,
                Height = 130,
            };
            // node6 sits at 2000,2000, far from the other startup nodes.
            this.nodes.Add(node6); var node7 = new Node
            {
                ID = "node7",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75,
            };
            nodes.Add(node7);
            //add connector
            var connector3 = new Connector
            {
                SourcePoint = new Point { X = 200, Y = 100 },
                TargetPoint = new Point { X = 340, Y = 150 },
                Segments = new DiagramObjectCollection<ConnectorSegment>
                    {
                        new StraightSegment { Type = Segments.Straight, Point = new Point { X =300, Y = 200 } }
                    }
            };

            connectors.Add(connector3);
            //connector annotation
            var connector6 = new Connector
            {
                ID = "Connector1",
                Type = Segments.Orthogonal,
                SourcePoint = new Point { X = 400, Y = 100 },
                TargetPoint = new Point { X = 500, Y = 200 },
                Annotations = new DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.PathAnnotation>
                    {
                        new PathAnnotation
                        {
                            ID = "connector1_Annotation1",
                            Content = "Welcomed ",
                            Offset = 0,
                            Visibility = true,
                            Style =  new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                        },
                        new PathAnnotation
                        {
                            ID = "connector2_Annotation2",
                            Content = "Diagram ",
                            Offset = 0.5,
                            Visibility = true,
                            Style =  new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                       },
                    }
            };
            this.connectors.Add(connector6);
        }
        /// <summary>
        /// value must be a ChangeEventArgs whose Value is a bool: a null args throws on the Value
        /// read and a non-bool Value throws on the unboxing cast. The three selector flags are
        /// always set or cleared together.
        /// </summary>
        private void EnableSelectorThumb(object value)
        {
            ChangeEventArgs args = value as ChangeEventArgs;
            if ((bool)args.Value)
            {
                this.diagram.SelectedItems.Constraints |= SelectorConstraints.ConnectorSourceThumb | SelectorConstraints.ConnectorTargetThumb | SelectorConstraints.ResizeAll;
            }
            else
            {
                this.diagram.SelectedItems.Constraints &= ~(SelectorConstraints.ConnectorSourceThumb | SelectorConstraints.ConnectorTargetThumb | SelectorConstraints.ResizeAll);
            }
        }
        /// <summary>
        /// Changes only the page's nodes collection rather than calling AddDiagramElements; the
        /// annotation IDs are the same on every click.
        /// </summary>
        private void OnAdd()
        {
            // While node11 is in the diagram, a further click adds its node with no ID, and the
            // diagram gives it a fresh one.
            var node = new Node
{
    ID = nodes.Any(n => n.ID == "node11") ? null : "node11",
    Width = 100,
    Height = 100,
    OffsetX = 120,
    OffsetY = 120,
    Annotations = new DiagramObjectCollection<ShapeAnnotation>()
    {
        new ShapeAnnotation
        {
            ID = "Node11_Annotation1",
            Content = "Welcomed ",
            Offset = new Point { X = 0, Y = 0 },
            Visibility = true,
            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
        },
        new ShapeAnnotation
        {
            ID = "Node12_Annotation2",
            Content = "Diagram ",
            Offset = new Point { X = 0.6, Y = 0.5 },
            Visibility = true,
            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
        }
    }
};
            nodes.Add(node);
        }

        private void OnCopy()
        {
        }

        /// <summary>
        /// Each click builds the startup tree again with suffixed IDs and sends it to the diagram
        /// in a single AddDiagramElements call.
        /// </summary>
        private async void OnAddGroup()
        {
            // This local collection hides the nodes field, so everything built below goes into it,
            // connector included, and the page's nodes field is left as it is.
            var nodes = new DiagramObjectCollection<NodeBase>();
            // The added elements take the click's number after their names (node1_1, group2_1 and
            // so on), so they do not clash with the elements built at startup or on an earlier click.
            string number = "_" + ++groupCount;

            // Swaps in a new port collection for the new node2; the startup node2 still holds the
            // previous collection.
            this.NodePorts2 = new DiagramObjectCollection<PointPort>();
            var p21 = new PointPort
            {
                ID = "port21",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point { X = 0, Y = 0 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            this.NodePorts2.Add(p21);
            var p22 = new PointPort
            {
                ID = "port22",
                Offset = new Point { X = 0.5, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            this.NodePorts2.Add(p22);
            var p23 = new PointPort
            {
                ID = "port23",
                Constraints = PortConstraints.InConnect | PortConstraints.OutConnect,
                Offset = new Point { X = 1, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            this.NodePorts2.Add(p23);
            var node1 = new Node
            {
                ID = "node1" + number,
                OffsetX = 100,
                OffsetY = 300,
                Width = 50,
                Height = 50,
                Ports = new DiagramObjectCollection<PointPort>()
                    {
                        new PointPort {ID="Default",Visibility = PortVisibility.Visible,Offset = new Point {X=0, Y=0.5},Height=20,Width=20},
                    },
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation
                        {
                            ID = "Node11_Annotation1",
                            Content = "Welcomed ",
                            Offset = new Point { X = 0, Y = 0 },
                            Visibility = true,
                            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                        }
                   }
            };
            node1.Constraints &= ~(NodeConstraints.ResizeEast | NodeConstraints.ResizeNorth);
            nodes.Add(node1);
            var node2 = new Node
            {
                ID = "node2" + number,
                OffsetX = 200,
                OffsetY = 400,
                Width = 50,
                Height = 50,
                Ports = NodePorts2,
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation
                        {
                            ID = "Node12_Annotation1",
                            Content = "Welcomed333",
                            Offset = new Point { X = 0.5, Y = 0.5 },
                            Visibility = true,
                            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                        }
                   }
            };
            nodes.Add(node2);

            var node3 = new Node
            {
                ID = "node3" + number,
                OffsetX = 400,
                OffsetY = 400,
                Width = 50,
                Height = 50,
            };
            nodes.Add(node3);

            // Source and target IDs carry the same suffix as the nodes, so on the first click they
            // are node1_1 and node2_1.
            var connector1 = new Connector
            {
                ID = "connector1" + number,
                SourceID = "node1" + number,
                TargetID = "node2" + number,
                SourcePoint = new Point { X = 300, Y = 300 },
                TargetPoint = new Point { X = 400, Y = 400 },
                Type = Segments.Straight
            };
            // A Connector fits in a NodeBase collection, which lets nodes, connector and groups
            // travel in the one AddDiagramElements call.
            nodes.Add(connector1);


            // Every child is put into the collection ahead of the group that names it, and group1
            // ahead of group2.
            var group1 = new Group()
            {
                ID = "group1" + number,
                Children = new string[] { "node1" + number, "node2" + number, "connector1" + number },
                OffsetX = 600,
                OffsetY = 300,
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation
                        {
                            ID = "group1_Annotation1",
                            Content = "Welcomed1111 ",
                            Offset = new Point { X = 0, Y = 0 },
                            Visibility = true,
                            Style = new TextShapeStyle { Color = "red", FontSize = 12, TextAlign = TextAlign.Right, TextWrapping = TextWrap.WrapWithOverflow, TextOverflow = TextOverflow.Clip }
                        }
                   }
            };
            nodes.Add(group1);

            var group2 = new Group()
            {
                ID = "group2" + number,
                Children = new string[] { "group1" + number, "node3" + number },
                Style = new ShapeStyle { Fill = "yellow" },
                Ports = new DiagramObjectCollection<PointPort>()
                    {
                        new PointPort {ID="Default",Visibility = PortVisibility.Visible,Offset = new Point {X=0, Y=0.5},Height=20,Width=20,Shape = PortShapes.Custom, PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200"},
                    }
            };
            nodes.Add(group2);
            // Awaiting inside an async void handler means the caller cannot wait for the add or
            // see its failure.
            await this.diagram.AddDiagramElements(nodes);
        }

        private void OnPaste()
        {
        }

        /// <summary>
        /// Only the first selected node changes, and other selected nodes keep their flags; with
        /// nothing selected nothing happens. The args cast runs before the count check, but the
        /// bool cast runs only once a node is selected.
        /// </summary>
        private void EnableAspectRatio(object value)
        {
            ChangeEventArgs args = value as ChangeEventArgs;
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

        /// <summary>
        /// A true value sets the Resize flags on the first selected node and a false value clears
        /// them; with no selected node the call does nothing.
        /// </summary>
        private void DisableThumb(object value)
        {
            ChangeEventArgs args = value as ChangeEventArgs;
            if (diagram.SelectedItems.Nodes.Count > 0)
            {
                if ((bool)args.Value)
                {
                    diagram.SelectedItems.Nodes[0].Constraints |= NodeConstraints.Resize;
                }
                else
                {
                    diagram.SelectedItems.Nodes[0].Constraints &= ~(NodeConstraints.Resize);
                }
            }
        }

        /// <summary>
        /// Cancel is set before the log line is built, so the logged Cancel shows IsCancelEvent.
        /// Height and the old size label run together; a width change from 50 to 60 on a 50 high
        /// node logs "args.NewSizeValue:60,50args.oldSizeValue:50,50".
        /// </summary>
        private void OnSizeChange(SizeChangeEventArgs args)
        {
            args.Cancel = IsCancelEvent;
            this.EventValue += "SizeChange:\n";
            this.EventValue += "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString() + "\n args.NewSizeValue:" + args.NewValue.Width.ToString() + "," + args.NewValue.Height.ToString() + "args.oldSizeValue:" + args.OldValue.Width.ToString() + "," + args.OldValue.Height.ToString() + "\n";
        }

        private void OnClearSelection()
        {
            diagram.ClearSelection();
        }

        private void ResizeSelectedItem()
        {
            // Scales the current selection by 1.2 across and 1 down about its centre point
            // (0.5,0.5): a selection 100 wide becomes 120 wide, growing 10 on each side, and its
            // height stays the same.
            diagram.Scale(diagram.SelectedItems, 1.2, 1, new Point(0.5, 0.5));
        }
        private void SnapToLines(object value)
        {
            ChangeEventArgs args = value as ChangeEventArgs;
            // A true value sets only the SnapToLines bit; since the field starts as All, the first
            // false value is what clears it.
            if ((bool)args.Value)
            {
                this.Constraints |= SnapConstraints.SnapToLines;
            }
            else
            {
                this.Constraints &= ~(SnapConstraints.SnapToLines);
            }
        }

        private void OnClearEventTracker()
        {
            // Only empties the log; IsCancelEvent and the diagram itself are left as they are.
            EventValue = "";
        }
    }
}
