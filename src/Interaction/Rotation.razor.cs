/*
 * Builds a page with a diagram of nodes, nested groups and connectors, plus side controls for
 * rotating one node and switching snap-to-lines on and off. OnInitialized fills the nodes and
 * connectors collections, and BuildRenderTree passes those same collections to the SfDiagramWasm
 * component. Rotation notifications from the diagram go to OnRotateChange, which appends text to
 * EventValue, and the tracker div shows that text. The diagram and snap settings references are
 * captured during render, so handlers that call the diagram only work after the first render. The
 * checkbox and the snap settings child share the Constraints field.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;

namespace WasmNativeImplementation.Pages.Interaction
{
    /// <summary>
    /// The route attribute lets the router reach this class-based component directly at /Rotation.
    /// </summary>
    [Route("/Rotation")]


    public class Rotation : ComponentBase
    {
        private SnapSettings snapSettings;
        private bool IsCancelEvent;

        /// <summary>
        /// Set by the reference capture in BuildRenderTree and null before the first render
        /// completes.
        /// </summary>
        SfDiagramWasm diagram;

        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        /// <summary>
        /// OnInitialized replaces this empty collection and gives the new one to node2 as its
        /// ports.
        /// </summary>
        DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();

        /// <summary>
        /// Text shown in the event tracker; it keeps growing with each rotation notification until
        /// the Clear button resets it.
        /// </summary>
        string EventValue = string.Empty;
        /// <summary>
        /// Starts with SnapToLines set, matching the checkbox's initial checked state, and is the
        /// single source the checkbox handler and the ConstraintsChanged callback both write.
        /// </summary>
        SnapConstraints Constraints = SnapConstraints.ShowLines | SnapConstraints.SnapToLines | SnapConstraints.SnapToObject;

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can diff frames reliably; gaps
        /// between them are harmless, but reusing or reordering them across renders would break
        /// diffing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Splits the page into a 70% left area for the diagram and a 25% right area for the
            // controls.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(4);
            builder.AddAttribute(5, "Width", "100%");
            builder.AddAttribute(6, "Height", "800px");
            builder.AddAttribute(7, "Nodes", nodes);
            builder.AddAttribute(8, "Connectors", connectors);
            // Creating the callback with this as receiver makes the component re-render after
            // OnRotateChange runs, so the tracker shows the new text.
            builder.AddAttribute(9, "RotateChange", EventCallback.Factory.Create<RotationEventArgs>(this, OnRotateChange));
            // SnapSettings is nested as child content so the diagram picks it up as its snapping
            // configuration.
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(snapBuilder =>
            {
                snapBuilder.OpenComponent<SnapSettings>(12);
                snapBuilder.AddAttribute(13, "Constraints", Constraints);
                // Writes the snap settings' changes back into Constraints, keeping the field and
                // the child component in two-way sync.
                snapBuilder.AddAttribute(14, "ConstraintsChanged", EventCallback.Factory.Create<SnapConstraints>(this, value => Constraints = value));
                snapBuilder.AddComponentReferenceCapture(15, value => snapSettings = (SnapSettings)value);
                snapBuilder.CloseComponent();
            }));
            // The capture runs after the component is created, so diagram is only usable in event
            // handlers and never inside this method.
            builder.AddComponentReferenceCapture(17, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "id", "properties");

            builder.OpenElement(23, "input");
            builder.AddAttribute(24, "type", "button");
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRotate));
            builder.AddAttribute(26, "value", "RotateNode1");
            builder.CloseElement();
            builder.AddMarkupContent(27, "\r\n    <br>\r\n    ");

            builder.OpenElement(28, "input");
            builder.AddAttribute(29, "type", "button");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClearEventTracker));
            builder.AddAttribute(31, "value", "Clear");
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n    <br>\r\n    ");

            builder.OpenElement(33, "input");
            builder.AddAttribute(34, "type", "checkbox");
            builder.AddAttribute(35, "value", "SnapToLines");
            // Initially checked because Constraints starts with SnapToLines.
            builder.AddAttribute(36, "checked", true);
            builder.AddAttribute(37, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapToLines));
            builder.CloseElement();
            builder.AddMarkupContent(38, "SnapToLines\r\n    <br>\r\n    ");

            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "id", "eventtracker");
            builder.AddAttribute(41, "style", "overflow: scroll;height:400px;width:249px;border: 1px solid gray");
            builder.AddContent(43, EventValue);
            builder.CloseElement();

            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            #region propeties and design
            // Port offsets are fractions of the node's bounds, so (0,0) is the top-left corner,
            // (0.5,0.5) the centre and (1,0.5) the middle of the right edge.
            NodePorts2 = new DiagramObjectCollection<PointPort>()
            {
                new PointPort()
                {
                    ID = "port21",
                    Constraints = PortConstraints.Default,
                    Offset = new Point()
                    {
                        X = 0,
                        Y = 0
                    },
                    Height = 10,
                    Width = 10,
                    Visibility = PortVisibility.Visible,
                    Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
                },
                new PointPort()
                {
                    ID = "port22",
                    Offset = new Point()
                    {
                        X = 0.5,    Y = 0.5
                    },
                    Height = 10,
                    Width = 10,
                    Visibility = PortVisibility.Visible,
                    Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
                },
                new PointPort()
                {
                    ID = "port23",  Constraints = PortConstraints.Default,
                    Offset = new Point()
                    {
                        X = 1,
                        Y = 0.5
                    },
                    Height = 10,
                    Width = 10,
                    Visibility = PortVisibility.Visible,
                    Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "blue" }
                },
            };

            // Node1 has one larger port on the middle of its left edge.
            Node node1 = new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 300,
                Width = 50,
                Height = 50,
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    new PointPort(){ID ="Default", Visibility = PortVisibility.Visible,
                        Offset = new Point()
                        {
                            X = 0,      Y = 0.5
                        },
                    Height = 20, Width = 20
                    },
                }
            };
            nodes.Add(node1);

            Node node2 = new Node()
            {
                ID = "node2",
                OffsetX = 200,
                OffsetY = 400,
                Width = 50,
                Height = 50,
                Ports = NodePorts2
            };
            nodes.Add(node2);
            Node node3 = new Node()
            {
                ID = "node3",
                OffsetX = 400,
                OffsetY = 400,
                Width = 50,
                Height = 50
            };
            nodes.Add(node3);
            // Connector1 is bound to node1 and node2 by ID, so its ends attach to those nodes,
            // with SourcePoint and TargetPoint giving explicit coordinates as well.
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
                Type = Segments.Straight,
            };

            connectors.Add(connector1);

            // Group1 refers to its children by ID, so node1, node2 and connector1 must already be
            // in the collections, and it is added after them.
            Group group1 = new Group()
            {
                ID = "group1",
                Children = new string[] { "node1", "node2", "connector1" },
                OffsetX = 600,
                OffsetY = 300
            };
            nodes.Add(group1);
            // Group2 nests group1 inside another group together with node3, so rotating or moving
            // group2 affects all of those children.
            Group group2 = new Group()
            {
                ID = "group2",
                Children = new string[] { "group1", "node3" },
                Style = new ShapeStyle() { Fill = "yellow" },
                Ports = new DiagramObjectCollection<PointPort>()
             {
                    new PointPort()
                    {
                        // The port uses a custom path shape given by PathData rather than a
                        // built-in shape.
                        ID ="Default", Visibility = PortVisibility.Visible,
                        Offset = new Point()
                        {
                            X = 0,      Y = 0.5
                        },
                        Height = 20, Width = 20,Shape = PortShapes.Path,PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200"
                    },
                },

            };
            nodes.Add(group2);
            // With node1, node2, node3, group1 and group2 added first, this node lands at index 5
            // of nodes, which is the node OnRotate rotates.
            nodes.Add(new Node()
            {
                ID = "node5",
                Width = 100,
                Height = 100,
                OffsetX = 120,
                OffsetY = 120
            });
            // Placed well beyond the 800px height set on the diagram, so it is off-screen at
            // first.
            nodes.Add(new Node()
            {
                ID = "node6",
                OffsetX = 2000,
                OffsetY = 2000,
                Width = 80,
                Height = 130
            });
            nodes.Add(new Node()
            {
                ID = "node7",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75
            });

            // The straight segment's Point makes the connector bend through (300,200) between its
            // source and target points.
            connectors.Add(new Connector()
            {
                SourcePoint = new Point()
                {
                    X = 200,
                    Y = 100,
                },
                TargetPoint = new Point()
                {
                    X = 340,
                    Y = 150
                },
                Segments = new DiagramObjectCollection<ConnectorSegment>()
                    {
                        new StraightSegment()
                        {
                          Type = Segments.Straight,
                          Point = new Point() {  X = 300, Y = 200 }
                        }
                    }
            });

            // Free connector with no source or target node, drawn as a Bezier between its two
            // points.
            connectors.Add(new Connector()
            {
                Type = Segments.Bezier,
                SourcePoint = new Point()
                {
                    X = 400,
                    Y = 100,
                },
                TargetPoint = new Point()
                {
                    X = 500,
                    Y = 200
                }
            });
            // Free polyline connector; with no segments given, the route between its points is
            // left to the diagram.
            connectors.Add(new Connector()
            {
                Type = Segments.Polyline,
                SourcePoint = new Point()
                {
                    X = 100,
                    Y = 200
                },
                TargetPoint = new Point()
                {
                    X = 200,
                    Y = 300
                }
            });


            #endregion
        }
        /// <summary>
        /// Adds two entries to the tracker for each notification: the rotation state, whether it
        /// was cancelled, and the new and old RotateAngle.
        /// </summary>
        private void OnRotateChange(RotationEventArgs args)
        {
            EventValue += "RotationChange:" + "\n";
            EventValue += "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString() +
                "\n args.NewRotationValue:" + args.NewValue.RotateAngle.ToString() + "args.oldRotationValue:" + args.OldValue.RotateAngle.ToString() + "\n";

        }
        private void OnClearSelection()
        {
            // Uses the captured diagram reference, so it needs the first render to have completed.
            diagram.ClearSelection();
        }
        private void OnRotate()
        {
            // nodes[5] is node5 by insertion order in OnInitialized; the diagram rotates it by 45
            // degrees, which also raises RotateChange and adds entries to the tracker.
            diagram.Rotate(nodes[5], 45);
        }

        /// <summary>
        /// The checkbox value arrives as a bool: true sets the SnapToLines flag and false clears
        /// it. Starting from ShowLines | SnapToLines | SnapToObject, unchecking leaves ShowLines |
        /// SnapToObject, and checking again restores the full set; setting a flag that is already
        /// present changes nothing.
        /// </summary>
        private void SnapToLines(object value)
        {
            var eventArgs = value as ChangeEventArgs;

            if ((bool)eventArgs.Value)
                Constraints = Constraints | SnapConstraints.SnapToLines;
            else
                Constraints = Constraints & ~SnapConstraints.SnapToLines;
        }

        private void OnClearEventTracker()
        {
            // Resetting the string empties the tracker on the re-render that follows the click.
            EventValue = "";
        }


    }
}
