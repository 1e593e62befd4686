// Stand-in for the outside diagram component, written from the project's calls: the user's mouse
// gestures (press, drag, release, click, wheel), joined to the members that do their work.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.AspNetCore.Components.Web;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public partial class SfDiagramWasm
    {
        /// <summary>The view of a diagram without a ScrollSettings child: at 0,0 and zoom 1, kept within the content.</summary>
        ScrollSettings ownView;

        /// <summary>The view: the ScrollSettings child's offsets and zoom, else the diagram's own.</summary>
        ScrollSettings ViewSettings => Setting<ScrollSettings>() ?? (ownView ??= new ScrollSettings { Parent = this });

        /// <summary>What the press started, told each pointer position in diagram units; null when no press is on.</summary>
        Action<Point> moving;
        /// <summary>What the press does at the release.</summary>
        Action released;
        /// <summary>Where the press was, in diagram units and on the screen; whether the pointer moved since.</summary>
        Point pressAt;
        double pressX, pressY;
        bool moved;
        /// <summary>The connector end being dragged, for which the Connect ports show.</summary>
        bool draggingEnd;
        /// <summary>The rectangle being dragged out on the canvas, in diagram units.</summary>
        Rect band;

        Action<MouseEventArgs> MouseMoving => moving != null ? MovePointer : null;

        bool Interactive => Constraints.HasFlag(DiagramConstraints.UserInteraction);

        /// <summary>A point of the diagram's box (as the pointer's offset gives it) in diagram units.</summary>
        Point ToDiagram(double x, double y) =>
            new Point((x - ViewSettings.HorizontalOffset) / ViewSettings.CurrentZoom, (y - ViewSettings.VerticalOffset) / ViewSettings.CurrentZoom);

        /// <summary>Starts a gesture: the moves and the release that follow the press go to it, as one undo step.</summary>
        void Begin(MouseEventArgs e, Action<Point> move, Action release = null)
        {
            pressAt = ToDiagram(e.OffsetX, e.OffsetY);
            (pressX, pressY, moved) = (e.ClientX, e.ClientY, false);
            (moving, released) = (move, release);
            StartGroupAction();
        }

        /// <summary>A move with no button held (the press was released outside the diagram) ends the gesture there.</summary>
        void MovePointer(MouseEventArgs e)
        {
            if (e.Buttons == 0) { ReleasePointer(e); return; }
            moved = true;
            moving?.Invoke(new Point(pressAt.X + (e.ClientX - pressX) / ViewSettings.CurrentZoom, pressAt.Y + (e.ClientY - pressY) / ViewSettings.CurrentZoom));
        }

        void ReleasePointer(MouseEventArgs e)
        {
            if (moving == null) return;
            if (moved) released?.Invoke();
            (moving, released, draggingEnd, band) = (null, null, false, null);
            EndGroupAction();
        }

        /// <summary>A click on the empty canvas clears the selection, unless it ended a drag or the user may not interact.</summary>
        void ClickCanvas()
        {
            if (!moved && Interactive) ClearSelection();
        }

        /// <summary>A double click opens the editor on the item's label, while the user may interact.</summary>
        void DoubleClick(NodeBase item)
        {
            if (Interactive) StartTextEdit(item, null);
        }

        static bool Permits(NodeBase item, NodeConstraints node, ConnectorConstraints connector) =>
            item is Node n ? n.Constraints.HasFlag(node) : ((Connector)item).Constraints.HasFlag(connector);

        /// <summary>A click selects the item; with Ctrl and the MultipleSelect tool it is added to or taken from the selection.</summary>
        void ClickItem(NodeBase item, MouseEventArgs e)
        {
            if (!Interactive || !Permits(item, NodeConstraints.PointerEvents, ConnectorConstraints.PointerEvents)) return;
            bool add = e.CtrlKey && Tool.HasFlag(DiagramTools.MultipleSelect);
            if (add && Selection.Contains(item)) UnSelect(item);
            else Select(new ObservableCollection<IDiagramObject> { item }, add);
        }

        /// <summary>A press on an item starts moving it, or the selection it belongs to.</summary>
        void PressItem(NodeBase item, MouseEventArgs e)
        {
            if (!Interactive || !Permits(item, NodeConstraints.Drag, ConnectorConstraints.Drag)) return;
            IDiagramObject dragged = Selection.Contains(item) ? SelectedItems : item;
            var start = Bounds(dragged);
            Begin(e, p => DragTo(dragged, start.OffsetX + p.X - pressAt.X, start.OffsetY + p.Y - pressAt.Y));
        }

        /// <summary>Moves the item through <see cref="Drag"/> so that its centre comes to x, y, snapped to the grid.</summary>
        void DragTo(IDiagramObject obj, double x, double y)
        {
            var now = Bounds(obj);
            Drag(obj, Snap(x, SnapConstraints.SnapToVerticalLines) - now.OffsetX, Snap(y, SnapConstraints.SnapToHorizontalLines) - now.OffsetY);
        }

        /// <summary>A coordinate on the nearest grid line (every 20 units) when the snap settings snap to the lines across it.</summary>
        double Snap(double value, SnapConstraints lines) =>
            Setting<SnapSettings>()?.Constraints.HasFlag(lines) == true ? Math.Round(value / 20) * 20 : value;

        /// <summary>A press on a resize thumb (at fractions x, y of the selection) scales the selection from the opposite side.</summary>
        void PressResize(double x, double y, MouseEventArgs e)
        {
            if (!Interactive) return;
            var start = Bounds(SelectedItems);
            bool keepRatio = SelectedItems.Nodes.Any(node => node.Constraints.HasFlag(NodeConstraints.AspectRatio));
            Begin(e, p =>
            {
                double left = start.OffsetX - start.Width / 2, right = left + start.Width, top = start.OffsetY - start.Height / 2, bottom = top + start.Height;
                if (x == 0) left = Snap(left + p.X - pressAt.X, SnapConstraints.SnapToVerticalLines);
                if (x == 1) right = Snap(right + p.X - pressAt.X, SnapConstraints.SnapToVerticalLines);
                if (y == 0) top = Snap(top + p.Y - pressAt.Y, SnapConstraints.SnapToHorizontalLines);
                if (y == 1) bottom = Snap(bottom + p.Y - pressAt.Y, SnapConstraints.SnapToHorizontalLines);
                double sx = Math.Max(1, right - left) / start.Width, sy = Math.Max(1, bottom - top) / start.Height;
                if (keepRatio) sx = sy = x == 0.5 ? sy : y == 0.5 ? sx : Math.Max(sx, sy);
                var now = Bounds(SelectedItems);
                Scale(SelectedItems, start.Width * sx / now.Width, start.Height * sy / now.Height, new Point(1 - x, 1 - y));
            });
        }

        /// <summary>A press on the rotate thumb turns the selection about its centre, towards the pointer.</summary>
        void PressRotate(MouseEventArgs e)
        {
            if (!Interactive) return;
            var centre = Bounds(SelectedItems);
            var first = SelectedItems.Nodes[0];
            double startAngle = first.RotateAngle;
            Begin(e, p =>
            {
                double angle = startAngle + Math.Atan2(p.Y - centre.OffsetY, p.X - centre.OffsetX) * 180 / Math.PI + 90;
                Rotate(SelectedItems, angle - first.RotateAngle);
            });
        }

        /// <summary>
        /// A press on a connector's end thumb moves that end with the pointer, raising its point change event;
        /// at the release it connects to the node (or port) under it, or is left free.
        /// </summary>
        void PressEnd(Connector connector, bool source, MouseEventArgs e)
        {
            if (!Interactive) return;
            var line = ConnectorRouter.Route(connector, Nodes).Line;
            var start = source ? line[0] : line[^1];
            var old = new ConnectionObject
            {
                SourceID = connector.SourceID, SourcePortID = connector.SourcePortID, TargetID = connector.TargetID, TargetPortID = connector.TargetPortID
            };
            draggingEnd = true;
            Begin(e, p => MoveEnd(connector, source, new Point(start.X + p.X - pressAt.X, start.Y + p.Y - pressAt.Y)), () => Connect(connector, source, old));
        }

        /// <summary>
        /// A press on a port with Draw draws a new connector from it, its end following the pointer and connected at the
        /// release as a dragged end is, as one undo step; a press on another port moves its node.
        /// </summary>
        void PressPort(Node node, PointPort port, MouseEventArgs e)
        {
            if (!port.Constraints.HasFlag(PortConstraints.Draw)) { PressItem(node, e); return; }
            if (!Interactive || Connectors == null) return;
            var start = ConnectorRouter.PortPoint(Figures.AsDrawn(node, Nodes), port);
            var connector = new Connector { SourceID = node.ID, SourcePortID = port.ID, SourcePoint = start, TargetPoint = new Point(start.X, start.Y) };
            draggingEnd = true;
            Begin(e, p =>
            {
                if (!Connectors.Contains(connector)) Connectors.Add(connector);
                MoveEnd(connector, false, new Point(start.X + p.X - pressAt.X, start.Y + p.Y - pressAt.Y));
            }, () => Connect(connector, false, new ConnectionObject { SourceID = node.ID, SourcePortID = port.ID }));
        }

        /// <summary>Puts the end, freed from its node, at the point and tells the page; the page's Cancel puts it back.</summary>
        void MoveEnd(Connector connector, bool source, Point to)
        {
            var before = Snapshot();
            var point = source ? connector.SourcePoint : connector.TargetPoint;
            var (node, port) = ConnectionAt(connector, to, source);
            var args = new EndChangeEventArgs { Connector = connector, OldValue = new Point(point.X, point.Y), NewValue = to, TargetNode = node?.ID, TargetPort = port?.ID };
            if (source) (connector.SourceID, connector.SourcePortID, connector.SourcePoint) = (null, null, to);
            else (connector.TargetID, connector.TargetPortID, connector.TargetPoint) = (null, null, to);
            (source ? SourcePointChange : TargetPointChange).InvokeAsync(args);
            if (args.Cancel) before.Restore();
            else Record(before.Restore, Snapshot().Restore);
            StateHasChanged();
        }

        /// <summary>
        /// The topmost node under the point, and its port there, that the end may connect to; failing that, with the connector's
        /// ConnectToNearByNode (ConnectToNearByPort) flag, a node (port) within 20 units of it. Nothing where they lack InConnect/OutConnect.
        /// </summary>
        (Node, PointPort) ConnectionAt(Connector connector, Point point, bool source)
        {
            double nodeReach = connector.Constraints.HasFlag(ConnectorConstraints.ConnectToNearByNode) ? 20 : 0;
            double portReach = connector.Constraints.HasFlag(ConnectorConstraints.ConnectToNearByPort) ? 20 : 0;
            bool Near((double X, double Y, double W, double H) box, double reach) =>
                point.X >= box.X - reach && point.X <= box.X + box.W + reach && point.Y >= box.Y - reach && point.Y <= box.Y + box.H + reach;
            PointPort PortNear(Node node, double reach) => node.Ports?.FirstOrDefault(p =>
            {
                var at = ConnectorRouter.PortPoint(Figures.AsDrawn(node, Nodes), p);
                return Near((at.X - p.Width / 2, at.Y - p.Height / 2, p.Width, p.Height), reach);
            });
            var topmost = (Nodes == null ? Enumerable.Empty<Node>() : DrawingOrder()).Reverse().ToList();
            // a group on the bounds of its child nodes, as a connector joined to it is routed; a node's ports as part of it
            var node = topmost.FirstOrDefault(n => Near(DrawnBounds(n, Nodes), 0) || PortNear(n, 0) != null)
                ?? topmost.FirstOrDefault(n => Near(DrawnBounds(n, Nodes), nodeReach) || PortNear(n, portReach) != null);
            if (node == null || !node.Constraints.HasFlag(source ? NodeConstraints.OutConnect : NodeConstraints.InConnect)) return (null, null);
            var port = PortNear(node, 0) ?? PortNear(node, portReach);
            if (port != null && !port.Constraints.HasFlag(source ? PortConstraints.OutConnect : PortConstraints.InConnect)) return (null, null);
            return (node, port);
        }

        /// <summary>Connects the dropped end where it lies and raises ConnectionChange if that differs from the connection at the press; Cancel undoes it.</summary>
        void Connect(Connector connector, bool source, ConnectionObject old)
        {
            var before = Snapshot();
            var (node, port) = ConnectionAt(connector, source ? connector.SourcePoint : connector.TargetPoint, source);
            if (source) (connector.SourceID, connector.SourcePortID) = (node?.ID, port?.ID);
            else (connector.TargetID, connector.TargetPortID) = (node?.ID, port?.ID);
            var now = new ConnectionObject
            {
                SourceID = connector.SourceID, SourcePortID = connector.SourcePortID, TargetID = connector.TargetID, TargetPortID = connector.TargetPortID
            };
            if (source ? now.SourceID == old.SourceID && now.SourcePortID == old.SourcePortID : now.TargetID == old.TargetID && now.TargetPortID == old.TargetPortID) return;
            var args = new ConnectionChangeEventArgs { Connector = connector, ConnectorEnd = source ? "ConnectorSourceEnd" : "ConnectorTargetEnd", OldValue = old, NewValue = now };
            ConnectionChange.InvokeAsync(args);
            if (args.Cancel) before.Restore();
            else Record(before.Restore, Snapshot().Restore);
        }

        /// <summary>A port shows when Visible (and not Hidden), with Connect while a connector end is dragged, with Hover while the pointer is over its node.</summary>
        bool PortShown(Node node, PointPort port) =>
            (port.Visibility.HasFlag(PortVisibility.Visible) || draggingEnd && port.Visibility.HasFlag(PortVisibility.Connect)
                || port.Visibility.HasFlag(PortVisibility.Hover) && hovered == node) && !port.Visibility.HasFlag(PortVisibility.Hidden);

        /// <summary>
        /// The points of a connector's segments that a user can move, each with what moving it does: a straight segment's
        /// end point, a bezier segment's control points, the middle leg of an orthogonal connector.
        /// </summary>
        IEnumerable<(Point At, Action<Point> Move)> SegmentThumbs(Connector connector)
        {
            var route = ConnectorRouter.Route(connector, Nodes);
            if (connector.Type == Segments.Straight)
            {
                foreach (var segment in connector.Segments.OfType<StraightSegment>().Where(s => s.Point != null))
                    yield return (segment.Point, p => segment.Point = p);
            }
            else if (connector.Type == Segments.Bezier)
            {
                BezierSegment Curve() => connector.Segments.OfType<BezierSegment>().FirstOrDefault() ?? Added(connector, new BezierSegment { Type = Segments.Bezier });
                yield return (route.Points[1], p => Curve().Point1 = p);
                yield return (route.Points[2], p => Curve().Point2 = p);
            }
            else if (connector.Type == Segments.Orthogonal && route.Points.Count > 3)
            {
                // the leg between the first and the rest moves across its length, lengthening or shortening the first
                Point from = route.Points[0], turn = route.Points[1], next = route.Points[2];
                var direction = turn.X > from.X ? Direction.Right : turn.X < from.X ? Direction.Left : turn.Y > from.Y ? Direction.Bottom : Direction.Top;
                bool across = direction == Direction.Left || direction == Direction.Right;
                yield return (new Point((turn.X + next.X) / 2, (turn.Y + next.Y) / 2), p =>
                {
                    double length = Math.Abs(across ? p.X - from.X : p.Y - from.Y);
                    connector.Segments.Clear();
                    connector.Segments.Add(new OrthogonalSegment { Type = Segments.Orthogonal, Direction = direction, Length = length });
                });
            }
        }

        static BezierSegment Added(Connector connector, BezierSegment segment)
        {
            connector.Segments.Add(segment);
            return segment;
        }

        /// <summary>A press on a segment thumb moves its point with the pointer, as one undo step.</summary>
        void PressSegment(Point at, Action<Point> move, MouseEventArgs e)
        {
            if (!Interactive) return;
            Begin(e, p =>
            {
                var before = Snapshot();
                move(new Point(at.X + p.X - pressAt.X, at.Y + p.Y - pressAt.Y));
                Record(before.Restore, Snapshot().Restore);
            });
        }

        /// <summary>A press on the empty canvas: the ZoomPan tool pans the view by the drag; MultipleSelect drags out a rectangle that selects what lies inside.</summary>
        void PressCanvas(MouseEventArgs e)
        {
            moved = false;
            if (!Interactive) return;
            if (Tool.HasFlag(DiagramTools.ZoomPan))
            {
                double lastX = e.ClientX, lastY = e.ClientY;
                Begin(e, p =>
                {
                    double x = pressX + (p.X - pressAt.X) * ViewSettings.CurrentZoom, y = pressY + (p.Y - pressAt.Y) * ViewSettings.CurrentZoom;
                    Pan(Constraints.HasFlag(DiagramConstraints.PanX) ? x - lastX : 0, Constraints.HasFlag(DiagramConstraints.PanY) ? y - lastY : 0, null);
                    (lastX, lastY) = (x, y);
                });
            }
            else if (Tool.HasFlag(DiagramTools.MultipleSelect))
            {
                Begin(e, p => band = new Rect(Math.Min(p.X, pressAt.X), Math.Min(p.Y, pressAt.Y), Math.Abs(p.X - pressAt.X), Math.Abs(p.Y - pressAt.Y)), () =>
                {
                    var inside = (Nodes ?? Enumerable.Empty<Node>()).Cast<IDiagramObject>().Concat(Connectors ?? Enumerable.Empty<Connector>()).Where(item =>
                    {
                        var b = Bounds(item);
                        return b.OffsetX - b.Width / 2 >= band.X && b.OffsetX + b.Width / 2 <= band.X + band.Width
                            && b.OffsetY - b.Height / 2 >= band.Y && b.OffsetY + b.Height / 2 <= band.Y + band.Height;
                    });
                    Select(new ObservableCollection<IDiagramObject>(inside));
                });
            }
        }

        /// <summary>The wheel scrolls the view (Shift+wheel sideways); Ctrl+wheel zooms about the pointer.</summary>
        void OnWheel(WheelEventArgs e)
        {
            if (e.CtrlKey)
            {
                if (Constraints.HasFlag(DiagramConstraints.Zoom)) Zoom(e.DeltaY < 0 ? 1.2 : 1 / 1.2, ToDiagram(e.OffsetX, e.OffsetY));
                return;
            }
            double dx = e.DeltaX + (e.ShiftKey ? e.DeltaY : 0), dy = e.ShiftKey ? 0 : e.DeltaY;
            Pan(Constraints.HasFlag(DiagramConstraints.PanX) ? -dx : 0, Constraints.HasFlag(DiagramConstraints.PanY) ? -dy : 0, null);
        }

        /// <summary>
        /// Offsets that keep the view within the content's bounds (the content within the view when it is smaller),
        /// for a view of the diagram's width and height in pixels; a side given in percent, whose pixels are not known here, is not limited.
        /// </summary>
        internal (double, double) Limit(double horizontalOffset, double verticalOffset, double zoom)
        {
            var (left, top, right, bottom) = ContentBounds();
            double width = Pixels(Width), height = Pixels(Height);
            return (width > 0 ? Within(horizontalOffset, -left * zoom, width - right * zoom) : horizontalOffset,
                height > 0 ? Within(verticalOffset, -top * zoom, height - bottom * zoom) : verticalOffset);
        }

        static double Within(double value, double a, double b) => Math.Min(Math.Max(value, Math.Min(a, b)), Math.Max(a, b));
    }
}
