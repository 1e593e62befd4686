// Stand-in for the outside diagram library, written from the project's calls: finds where a
// connector's ends dock and the plain route through its segments, as the pages' comments describe.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>A connector placed in diagram coordinates.</summary>
    public class ConnectorRoute
    {
        /// <summary>The polyline's points, or start, two control points and end of a curve.</summary>
        public List<Point> Points { get; set; }
        public bool Curve { get; set; }
        /// <summary>The drawn line as points (a curve sampled), for labels and decorators.</summary>
        public List<Point> Line { get; set; }
    }

    public static class ConnectorRouter
    {
        /// <summary>Length of the leg that leaves a node's side when no segment gives one.</summary>
        const double Leg = 20;

        public static ConnectorRoute Route(Connector connector, IEnumerable<Node> nodes)
        {
            var source = Find(nodes, connector.SourceID);
            var target = Find(nodes, connector.TargetID);
            var segments = connector.Segments ?? new DiagramObjectCollection<ConnectorSegment>();
            var via = connector.Type == Segments.Straight
                ? segments.OfType<StraightSegment>().Where(s => s.Point != null).Select(s => s.Point).ToList() : new List<Point>();
            (Point Point, Direction? Side) s, t;
            bool loop = source != null && source == target && connector.SourcePortID == null && connector.TargetPortID == null;
            if (loop)
            {
                // A loop leaves the node's top and comes back into its right side.
                var (w, h) = SfDiagramWasm.NodeSize(source);
                s = (new Point(source.OffsetX, source.OffsetY - h / 2), Direction.Top);
                t = (new Point(source.OffsetX + w / 2, source.OffsetY), Direction.Right);
            }
            else
            {
                var sourceCentre = Reference(source, connector.SourcePortID, connector.SourcePoint);
                var targetCentre = Reference(target, connector.TargetPortID, connector.TargetPoint);
                // An orthogonal connector leaves its node on the side its first segment heads to.
                var leave = connector.Type == Segments.Orthogonal ? segments.OfType<OrthogonalSegment>().FirstOrDefault(o => o.Length > 0)?.Direction : null;
                s = Dock(source, connector.SourcePortID, connector.SourcePoint, via.FirstOrDefault() ?? targetCentre, connector.Type, connector.SourcePadding, leave);
                t = Dock(target, connector.TargetPortID, connector.TargetPoint, via.LastOrDefault() ?? sourceCentre, connector.Type, connector.TargetPadding);
            }

            var route = new ConnectorRoute();
            if (connector.Type == Segments.Bezier)
            {
                var segment = segments.OfType<BezierSegment>().FirstOrDefault();
                double reach = Math.Max(Math.Max(Math.Abs(t.Point.X - s.Point.X), Math.Abs(t.Point.Y - s.Point.Y)) / 2, 2 * Leg);
                double middle = (s.Point.X + t.Point.X) / 2;
                var control1 = segment?.Point1 ?? (segment?.Vector1 != null ? Polar(s.Point, segment.Vector1)
                    : s.Side != null ? Move(s.Point, s.Side.Value, reach) : new Point(middle, s.Point.Y));
                var control2 = segment?.Point2 ?? (segment?.Vector2 != null ? Polar(t.Point, segment.Vector2)
                    : t.Side != null ? Move(t.Point, t.Side.Value, reach) : new Point(middle, t.Point.Y));
                route.Points = new List<Point> { s.Point, control1, control2, t.Point };
                route.Curve = true;
                route.Line = Enumerable.Range(0, 21).Select(i => Cubic(route.Points, i / 20.0)).ToList();
                return route;
            }
            if (connector.Type == Segments.Orthogonal && connector.LayoutLine?.Points(source, target) is List<Point> laid)
            {
                // a line of an automatic layout runs the way the layout leads it
                route.Points = laid;
            }
            else if (connector.Type == Segments.Orthogonal)
            {
                var first = segments.OfType<OrthogonalSegment>().FirstOrDefault(o => o.Length > 0);
                var side = first != null ? first.Direction : s.Side;
                var s1 = first != null ? Move(s.Point, first.Direction, first.Length) : s.Side != null ? Move(s.Point, s.Side.Value, Leg) : s.Point;
                var t1 = t.Side != null ? Move(t.Point, t.Side.Value, Leg) : t.Point;
                // The leg after the first turns: vertical after a horizontal one, horizontal otherwise.
                var corner = side == Direction.Left || side == Direction.Right ? new Point(s1.X, t1.Y) : new Point(t1.X, s1.Y);
                route.Points = new List<Point> { s.Point, s1, corner, t1, t.Point };
            }
            else
            {
                route.Points = loop
                    ? new List<Point> { s.Point, Move(s.Point, s.Side.Value, Leg), Move(t.Point, t.Side.Value, Leg), t.Point }
                    : new[] { s.Point }.Concat(via).Append(t.Point).ToList();
            }
            route.Points = Clean(route.Points);
            route.Line = route.Points;
            return route;
        }

        static Node Find(IEnumerable<Node> nodes, string id) => id == null ? null : Figures.AsDrawn(nodes?.FirstOrDefault(n => n.ID == id), nodes);

        static PointPort FindPort(Node node, string id) => id == null ? null : node.Ports?.FirstOrDefault(p => p.ID == id);

        public static Point PortPoint(Node node, PointPort port) =>
            new Point(node.OffsetX + (port.Offset.X - 0.5) * SfDiagramWasm.NodeSize(node).Width, node.OffsetY + (port.Offset.Y - 0.5) * SfDiagramWasm.NodeSize(node).Height);

        /// <summary>The point an end aims at: its port, its node's centre or its free point.</summary>
        static Point Reference(Node node, string portId, Point free)
        {
            if (node == null) return free ?? new Point();
            var port = FindPort(node, portId);
            return port != null ? PortPoint(node, port) : new Point(node.OffsetX, node.OffsetY);
        }

        /// <summary>An end on its port, else on its node's border facing the other end, else its free point.</summary>
        static (Point, Direction?) Dock(Node node, string portId, Point free, Point toward, Segments type, double padding, Direction? leave = null)
        {
            if (node == null) return (free ?? new Point(), null);
            var (w, h) = SfDiagramWasm.NodeSize(node);
            var port = FindPort(node, portId);
            Point point;
            Direction side;
            double dx = toward.X - node.OffsetX, dy = toward.Y - node.OffsetY;
            if (port != null)
            {
                point = PortPoint(node, port);
                var x = port.Offset.X;
                var y = port.Offset.Y;
                var nearest = new[] { x, 1 - x, y, 1 - y }.Min();
                side = nearest == x ? Direction.Left : nearest == 1 - x ? Direction.Right : nearest == y ? Direction.Top : Direction.Bottom;
            }
            else
            {
                side = leave ?? (Math.Abs(dx) * h >= Math.Abs(dy) * w
                    ? (dx >= 0 ? Direction.Right : Direction.Left) : (dy >= 0 ? Direction.Bottom : Direction.Top));
                if (type == Segments.Orthogonal || (dx == 0 && dy == 0))
                {
                    point = Move(new Point(node.OffsetX, node.OffsetY), side, side == Direction.Left || side == Direction.Right ? w / 2 : h / 2);
                }
                else
                {
                    // Where the line from the centre towards the other end leaves the node's bounds.
                    double scale = Math.Min(dx == 0 ? double.MaxValue : w / 2 / Math.Abs(dx), dy == 0 ? double.MaxValue : h / 2 / Math.Abs(dy));
                    point = new Point(node.OffsetX + dx * scale, node.OffsetY + dy * scale);
                }
                point = Figures.OnOutline(node, point);
            }
            return (Move(point, side, padding), side);
        }

        static Point Move(Point point, Direction side, double length) => side switch
        {
            Direction.Left => new Point(point.X - length, point.Y),
            Direction.Right => new Point(point.X + length, point.Y),
            Direction.Top => new Point(point.X, point.Y - length),
            _ => new Point(point.X, point.Y + length),
        };

        static Point Polar(Point point, Vector vector) => new Point(point.X + Math.Cos(vector.Angle * Math.PI / 180) * vector.Distance,
            point.Y + Math.Sin(vector.Angle * Math.PI / 180) * vector.Distance);

        static Point Cubic(List<Point> p, double t)
        {
            double a = (1 - t) * (1 - t) * (1 - t), b = 3 * (1 - t) * (1 - t) * t, c = 3 * (1 - t) * t * t, d = t * t * t;
            return new Point(a * p[0].X + b * p[1].X + c * p[2].X + d * p[3].X, a * p[0].Y + b * p[1].Y + c * p[2].Y + d * p[3].Y);
        }

        /// <summary>Drops repeated points and points in the middle of a straight run.</summary>
        static List<Point> Clean(List<Point> points)
        {
            var result = new List<Point>();
            foreach (var point in points)
            {
                if (result.Count > 0 && Same(result[^1], point)) continue;
                if (result.Count > 1 && Collinear(result[^2], result[^1], point)) result.RemoveAt(result.Count - 1);
                result.Add(point);
            }
            return result;
        }

        static bool Same(Point a, Point b) => Math.Abs(a.X - b.X) < 1e-9 && Math.Abs(a.Y - b.Y) < 1e-9;

        static bool Collinear(Point a, Point b, Point c) =>
            Math.Abs((b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X)) < 1e-9 && (b.X - a.X) * (c.X - b.X) + (b.Y - a.Y) * (c.Y - b.Y) >= 0;

        /// <summary>The SVG path of a route, its corners rounded by the radius; its straight runs bridge the given lines, if any.</summary>
        public static string PathData(ConnectorRoute route, double cornerRadius, List<List<Point>> bridged = null)
        {
            var p = route.Points;
            var data = new StringBuilder("M" + N(p[0]));
            if (route.Curve) return data.Append(" C" + N(p[1]) + " " + N(p[2]) + " " + N(p[3])).ToString();
            var at = p[0];
            string Line(Point to) => bridged != null ? Figures.Bridged(at, to, bridged) : " L" + N(to);
            for (int i = 1; i < p.Count; i++)
            {
                if (cornerRadius > 0 && i < p.Count - 1)
                {
                    double r = Math.Min(cornerRadius, Math.Min(Distance(p[i - 1], p[i]), Distance(p[i], p[i + 1])) / 2);
                    data.Append(Line(Toward(p[i], p[i - 1], r)) + " Q" + N(p[i]) + " " + N(at = Toward(p[i], p[i + 1], r)));
                }
                else
                {
                    data.Append(Line(p[i]));
                    at = p[i];
                }
            }
            return data.ToString();
        }

        public static double Distance(Point a, Point b) => Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));

        /// <summary>The point at a length from a towards b.</summary>
        public static Point Toward(Point a, Point b, double length)
        {
            double d = Distance(a, b);
            return d == 0 ? a : new Point(a.X + (b.X - a.X) * length / d, a.Y + (b.Y - a.Y) * length / d);
        }

        /// <summary>The point at a fraction of a line's length, and the line's angle there in degrees.</summary>
        public static (Point Point, double Angle) At(List<Point> line, double fraction)
        {
            double total = 0;
            for (int i = 1; i < line.Count; i++) total += Distance(line[i - 1], line[i]);
            double left = Math.Clamp(fraction, 0, 1) * total;
            for (int i = 1; i < line.Count; i++)
            {
                double d = Distance(line[i - 1], line[i]);
                if (d == 0) continue;
                if (left <= d || i == line.Count - 1)
                    return (Toward(line[i - 1], line[i], Math.Min(left, d)), Math.Atan2(line[i].Y - line[i - 1].Y, line[i].X - line[i - 1].X) * 180 / Math.PI);
                left -= d;
            }
            return (line[0], 0);
        }

        internal static string N(Point p) => p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture);
    }
}
