// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the figure each shape kind is drawn with (a plain outline in a 1 by 1 box that the
// diagram scales into the node's bounds), path data read command by command, where a line from a node's
// centre leaves its figure, and the small arcs of a connector over the lines it crosses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    internal static class Figures
    {
        const string Box = "M0,0 H1 V1 H0 Z", Circle = "M0,0.5 A0.5,0.5 0 1 1 1,0.5 A0.5,0.5 0 1 1 0,0.5 Z",
            Diamond = "M0.5,0 L1,0.5 L0.5,1 L0,0.5 Z", Triangle = "M0.5,0 L1,1 H0 Z", Parallelogram = "M0.25,0 H1 L0.75,1 H0 Z",
            Rounded = "M0.1,0 H0.9 A0.1,0.1 0 0 1 1,0.1 V0.9 A0.1,0.1 0 0 1 0.9,1 H0.1 A0.1,0.1 0 0 1 0,0.9 V0.1 A0.1,0.1 0 0 1 0.1,0 Z",
            Cylinder = "M0,0.15 A0.5,0.15 0 0 1 1,0.15 V0.85 A0.5,0.15 0 0 1 0,0.85 Z|M0,0.15 A0.5,0.15 0 0 0 1,0.15",
            Tape = Circle + "|M0.5,1 H1", Bracket = "|M0.2,0 H0 V1 H0.2";

        /// <summary>Each kind's figure in a 1 by 1 box: its outline, then after "|" the lines drawn on it without fill.</summary>
        static readonly Dictionary<string, string> Units = new Dictionary<string, string>()
        {
            // basic shapes
            ["Ellipse"] = Circle, ["RoundedRectangle"] = Rounded, ["Triangle"] = Triangle, ["RightTriangle"] = "M0,0 L1,1 H0 Z",
            ["Parallelogram"] = Parallelogram, ["Trapezoid"] = "M0.25,0 H0.75 L1,1 H0 Z", ["Diamond"] = Diamond, ["Cylinder"] = Cylinder,
            ["Plus"] = "M0.35,0 H0.65 V0.35 H1 V0.65 H0.65 V1 H0.35 V0.65 H0 V0.35 H0.35 Z",
            ["Pentagon"] = Regular(5), ["Hexagon"] = Regular(6), ["Heptagon"] = Regular(7), ["Octagon"] = Regular(8), ["Decagon"] = Regular(10),
            ["Star"] = Regular(10, 0.4),
            // flow shapes
            ["Decision"] = Diamond, ["Terminator"] = "M0.2,0 H0.8 A0.2,0.5 0 0 1 0.8,1 H0.2 A0.2,0.5 0 0 1 0.2,0 Z",
            ["Document"] = "M0,0 H1 V0.85 C0.75,0.65 0.5,1.1 0,0.9 Z", ["PreDefinedProcess"] = Box + "|M0.1,0 V1 M0.9,0 V1",
            ["PaperTap"] = "M0,0.1 C0.3,-0.1 0.7,0.3 1,0.1 V0.9 C0.7,1.1 0.3,0.7 0,0.9 Z",
            ["DirectData"] = "M0.15,0 H0.85 A0.15,0.5 0 0 1 0.85,1 H0.15 A0.15,0.5 0 0 1 0.15,0 Z|M0.85,0 A0.15,0.5 0 0 0 0.85,1",
            ["SequentialData"] = Tape, ["SequentialAccessStorage"] = Tape, ["Sort"] = Diamond + "|M0,0.5 H1",
            ["MultiDocument"] = "M0,0.2 H0.8 V0.9 C0.6,0.75 0.4,1.05 0,0.95 Z|M0.1,0.2 V0.1 H0.9 V0.8 H0.8 M0.2,0.1 V0 H1 V0.7 H0.9",
            ["Collate"] = "M0,0 H1 L0,1 H1 Z", ["SummingJunction"] = Circle + "|M0.15,0.15 L0.85,0.85 M0.85,0.15 L0.15,0.85",
            ["Or"] = Circle + "|M0.5,0 V1 M0,0.5 H1", ["InternalStorage"] = Box + "|M0.15,0 V1 M0,0.15 H1", ["Extract"] = Triangle,
            ["ManualOperation"] = "M0,0 H1 L0.8,1 H0.2 Z", ["Merge"] = "M0,0 H1 L0.5,1 Z", ["OffPageReference"] = "M0,0 H1 V0.6 L0.5,1 L0,0.6 Z",
            ["Annotation"] = Bracket, ["Annotation2"] = Bracket + " M0.2,0.5 H1", ["Data"] = Parallelogram, ["Card"] = "M0.2,0 H1 V1 H0 V0.2 Z",
            ["Delay"] = "M0,0 H0.5 A0.5,0.5 0 0 1 0.5,1 H0 Z", ["Preparation"] = "M0.2,0 H0.8 L1,0.5 L0.8,1 H0.2 L0,0.5 Z",
            ["Display"] = "M0.2,0 H0.8 A0.2,0.5 0 0 1 0.8,1 H0.2 L0,0.5 Z", ["ManualInput"] = "M0,0.3 L1,0 V1 H0 Z",
            ["LoopLimit"] = "M0.2,0 H0.8 L1,0.2 V1 H0 V0.2 Z", ["StoredData"] = "M0.15,0 H1 A0.15,0.5 0 0 0 1,1 H0.15 A0.15,0.5 0 0 1 0.15,0 Z",
            ["Database"] = Cylinder,
        };

        /// <summary>A polygon of corners on a circle from the top, every other one at the inner radius, stretched to the box.</summary>
        static string Regular(int corners, double inner = 1)
        {
            var points = Enumerable.Range(0, corners).Select(i => (Angle: (i * 360.0 / corners - 90) * Math.PI / 180, Radius: i % 2 == 1 ? inner : 1))
                .Select(c => new Point(c.Radius * Math.Cos(c.Angle), c.Radius * Math.Sin(c.Angle))).ToList();
            double left = points.Min(p => p.X), top = points.Min(p => p.Y), width = points.Max(p => p.X) - left, height = points.Max(p => p.Y) - top;
            return "M" + string.Join(" L", points.Select(p => N((p.X - left) / width) + "," + N((p.Y - top) / height))) + " Z";
        }

        /// <summary>The figure of a shape in the 1 by 1 box, "outline|lines"; null for a rectangle, a path, an image or a template.</summary>
        internal static string Unit(Shape shape) => shape switch
        {
            BasicShape basic => Units.GetValueOrDefault(basic.Shape.ToString()),
            FlowShape flow => Units.GetValueOrDefault(flow.Shape.ToString()),
            BpmnShape bpmn => Bpmn(bpmn),
            _ => null
        };

        /// <summary>
        /// A BPMN figure: events a circle (intermediate ones doubled), gateways a diamond with their mark, activities a
        /// rounded rectangle with their marks at the foot, data objects a page with a folded corner, stores and sources
        /// a cylinder, messages an envelope, groups a rounded rectangle, text annotations a bracket.
        /// </summary>
        static string Bpmn(BpmnShape shape)
        {
            var sub = shape.Activity.SubProcess;
            bool process = shape.Activity.Activity == BpmnActivities.SubProcess;
            var loop = process ? sub.Loop : shape.Activity.Task.Loop;
            var at = process && sub.Collapsed ? 0.3 : 0.5;
            return shape.Shape switch
            {
                BpmnShapes.Event => Circle + "|" + (shape.Events.Event.ToString().Contains("Intermediate") || shape.Events.Event is BpmnEvents.Catching or BpmnEvents.Throwing
                    ? "M0.1,0.5 A0.4,0.4 0 1 1 0.9,0.5 A0.4,0.4 0 1 1 0.1,0.5 Z" : ""),
                BpmnShapes.Gateway => Diamond + "|" + shape.Gateway.Type switch
                {
                    BpmnGateways.Exclusive or BpmnGateways.ExclusiveDatabased => "M0.35,0.35 L0.65,0.65 M0.65,0.35 L0.35,0.65",
                    BpmnGateways.Parallel => "M0.5,0.25 V0.75 M0.25,0.5 H0.75",
                    BpmnGateways.Inclusive => "M0.3,0.5 A0.2,0.2 0 1 1 0.7,0.5 A0.2,0.2 0 1 1 0.3,0.5",
                    BpmnGateways.Complex or BpmnGateways.ComplexGateway => "M0.5,0.25 V0.75 M0.25,0.5 H0.75 M0.35,0.35 L0.65,0.65 M0.65,0.35 L0.35,0.65",
                    BpmnGateways.None => "",
                    _ => "M0.3,0.5 A0.2,0.2 0 1 1 0.7,0.5 A0.2,0.2 0 1 1 0.3,0.5 M0.35,0.5 A0.15,0.15 0 1 1 0.65,0.5 A0.15,0.15 0 1 1 0.35,0.5",
                },
                BpmnShapes.Activity => Rounded + "|" + (process && sub.Collapsed ? "M0.42,0.76 H0.58 V0.96 H0.42 Z M0.5,0.8 V0.92 M0.45,0.86 H0.55 " : "")
                    + (process && sub.Type == BpmnSubProcessTypes.Transaction ? "M0.13,0.05 H0.87 A0.08,0.08 0 0 1 0.95,0.13 V0.87 A0.08,0.08 0 0 1 0.87,0.95 H0.13 A0.08,0.08 0 0 1 0.05,0.87 V0.13 A0.08,0.08 0 0 1 0.13,0.05 Z " : "")
                    + loop switch
                    {
                        BpmnLoops.Standard => $"M{N(at - 0.03)},0.9 A0.03,0.05 0 1 1 {N(at + 0.03)},0.9",
                        BpmnLoops.ParallelMultiInstance => $"M{N(at - 0.03)},0.82 V0.95 M{N(at)},0.82 V0.95 M{N(at + 0.03)},0.82 V0.95",
                        BpmnLoops.SequenceMultiInstance => $"M{N(at - 0.04)},0.84 H{N(at + 0.04)} M{N(at - 0.04)},0.88 H{N(at + 0.04)} M{N(at - 0.04)},0.92 H{N(at + 0.04)}",
                        _ => ""
                    },
                BpmnShapes.DataObject => "M0,0 H0.7 L1,0.3 V1 H0 Z|M0.7,0 V0.3 H1"
                    + (shape.DataObject.Type != BpmnDataObjects.None ? " M0.1,0.1 H0.25 V0.05 L0.35,0.15 L0.25,0.25 V0.2 H0.1 Z" : "")
                    + (shape.DataObject.Type == BpmnDataObjects.Output ? " M0.12,0.12 H0.27 V0.1 L0.32,0.15 L0.27,0.2 V0.18 H0.12 Z" : "")
                    + (shape.DataObject.Collection ? " M0.4,0.8 V0.95 M0.5,0.8 V0.95 M0.6,0.8 V0.95" : ""),
                BpmnShapes.DataStore or BpmnShapes.DataSource => Cylinder,
                BpmnShapes.Message => Box + "|M0,0 L0.5,0.5 L1,0",
                BpmnShapes.Group => Rounded,
                BpmnShapes.TextAnnotation => Bracket,
                _ => null
            };
        }

        /// <summary>The stroke of a BPMN figure: end events and call activities thick; non-interrupting events, event sub-processes and groups dashed.</summary>
        internal static void Stroke(Shape shape, Dictionary<string, object> paint)
        {
            if (shape is not BpmnShape bpmn) return;
            var width = double.Parse((string)paint["stroke-width"], CultureInfo.InvariantCulture);
            var sub = bpmn.Activity.SubProcess;
            bool activity = bpmn.Shape == BpmnShapes.Activity;
            if (bpmn.Shape == BpmnShapes.Event && bpmn.Events.Event == BpmnEvents.End
                || activity && (bpmn.Activity.Activity == BpmnActivities.Task && bpmn.Activity.Task.Call || bpmn.Activity.Activity == BpmnActivities.SubProcess && sub.Boundary == BpmnBoundary.Call))
                paint["stroke-width"] = N(width * 3);
            if (bpmn.Shape == BpmnShapes.Event && bpmn.Events.Event.ToString().StartsWith("NonInterrupting") || bpmn.Shape == BpmnShapes.Group
                || activity && bpmn.Activity.Activity == BpmnActivities.SubProcess && (sub.Type == BpmnSubProcessTypes.Event || sub.Boundary == BpmnBoundary.Event))
                paint["stroke-dasharray"] = "4 2";
        }

        /// <summary>
        /// A connector's dashes and end decorators: a BPMN flow's by its kind (sequence solid with a filled arrow, a slash at
        /// the source of a default one and a diamond at a conditional one's; message dashed with an open arrow and a circle at
        /// its source; association dotted, with open arrows at the ends its direction names); any other connector's own.
        /// </summary>
        internal static (string Dash, Decorator Source, Decorator Target) Flow(Connector connector)
        {
            if (connector.Shape is not BpmnFlow flow) return (connector.Style.StrokeDashArray, connector.SourceDecorator, connector.TargetDecorator);
            Decorator None = new Decorator { Shape = DecoratorShapes.None }, Open = new Decorator { Shape = DecoratorShapes.OpenArrow };
            Decorator Custom(string data) => new Decorator { Shape = DecoratorShapes.Custom, PathData = data };
            return flow.Flow switch
            {
                BpmnFlows.Message => ("4 2", Custom(Circle), Open),
                BpmnFlows.Association => ("1 3", flow.Association == BpmnAssociationFlows.BiDirectional ? Open : None,
                    flow.Association == BpmnAssociationFlows.Default ? None : Open),
                _ => (null, flow.Sequence == BpmnSequenceFlows.Default ? Custom("M0.3,1 L0.7,0") : flow.Sequence == BpmnSequenceFlows.Conditional ? Custom(Diamond) : None,
                    new Decorator())
            };
        }

        /// <summary>Path data read command by command (absolute or relative; curves and arcs as points along them): one list of points per subpath.</summary>
        internal static List<List<Point>> Points(string data)
        {
            var parts = new List<List<Point>>();
            var tokens = Regex.Matches(data ?? "", @"[A-Za-z]|[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?").Select(m => m.Value).ToList();
            int i = 0;
            char command = 'M';
            var at = new Point();
            Point start = at, control = null;
            List<Point> part = null;
            double Next() => double.Parse(tokens[i++], CultureInfo.InvariantCulture);
            while (i < tokens.Count)
            {
                if (char.IsLetter(tokens[i][0])) command = tokens[i++][0];
                double ox = char.IsLower(command) ? at.X : 0, oy = char.IsLower(command) ? at.Y : 0;
                Point Read() => new Point(ox + Next(), oy + Next());
                Point Mirror() => control != null ? new Point(2 * at.X - control.X, 2 * at.Y - control.Y) : at;
                Point c1 = null, c2 = null, end;
                switch (char.ToUpperInvariant(command))
                {
                    case 'M':
                        start = end = Read();
                        parts.Add(part = new List<Point>());
                        command = char.IsLower(command) ? 'l' : 'L';
                        break;
                    case 'H': end = new Point(ox + Next(), at.Y); break;
                    case 'V': end = new Point(at.X, oy + Next()); break;
                    case 'C': (c1, c2, end) = (Read(), Read(), Read()); break;
                    case 'S': (c1, c2, end) = (Mirror(), Read(), Read()); break;
                    case 'Q':
                    case 'T':
                        var q = char.ToUpperInvariant(command) == 'Q' ? Read() : Mirror();
                        end = Read();
                        (c1, c2) = (new Point(at.X + 2 * (q.X - at.X) / 3, at.Y + 2 * (q.Y - at.Y) / 3), new Point(end.X + 2 * (q.X - end.X) / 3, end.Y + 2 * (q.Y - end.Y) / 3));
                        control = q;
                        break;
                    case 'A':
                        double rx = Next(), ry = Next(), angle = Next(), large = Next(), sweep = Next();
                        end = Read();
                        part.AddRange(Arc(at, rx, ry, angle, large != 0, sweep != 0, end));
                        break;
                    case 'Z': end = start; break;
                    default: end = Read(); break;
                }
                if (c1 != null)
                {
                    var p = new List<Point> { at, c1, c2, end };
                    part.AddRange(Enumerable.Range(1, 16).Select(k => Cubic(p, k / 16.0)));
                    if (char.ToUpperInvariant(command) is 'C' or 'S') control = c2;
                }
                else
                {
                    control = null;
                    part.Add(end);
                }
                at = end;
            }
            return parts;
        }

        static Point Cubic(List<Point> p, double t)
        {
            double a = (1 - t) * (1 - t) * (1 - t), b = 3 * (1 - t) * (1 - t) * t, c = 3 * (1 - t) * t * t, d = t * t * t;
            return new Point(a * p[0].X + b * p[1].X + c * p[2].X + d * p[3].X, a * p[0].Y + b * p[1].Y + c * p[2].Y + d * p[3].Y);
        }

        /// <summary>Points along an elliptical arc from its end points, radii, turn and flags, through its centre.</summary>
        static IEnumerable<Point> Arc(Point from, double rx, double ry, double angle, bool large, bool sweep, Point to)
        {
            rx = Math.Abs(rx);
            ry = Math.Abs(ry);
            if (rx == 0 || ry == 0) return new[] { to };
            double phi = angle * Math.PI / 180, cos = Math.Cos(phi), sin = Math.Sin(phi);
            double dx = (from.X - to.X) / 2, dy = (from.Y - to.Y) / 2, px = cos * dx + sin * dy, py = -sin * dx + cos * dy;
            double grow = px * px / (rx * rx) + py * py / (ry * ry);
            if (grow > 1) (rx, ry) = (rx * Math.Sqrt(grow), ry * Math.Sqrt(grow));
            double k = (large == sweep ? -1 : 1) * Math.Sqrt(Math.Max(0, (rx * rx * ry * ry - rx * rx * py * py - ry * ry * px * px) / (rx * rx * py * py + ry * ry * px * px)));
            double ux = k * rx * py / ry, uy = -k * ry * px / rx;
            double cx = cos * ux - sin * uy + (from.X + to.X) / 2, cy = sin * ux + cos * uy + (from.Y + to.Y) / 2;
            double first = Math.Atan2((py - uy) / ry, (px - ux) / rx), delta = Math.Atan2((-py - uy) / ry, (-px - ux) / rx) - first;
            if (sweep && delta < 0) delta += 2 * Math.PI;
            if (!sweep && delta > 0) delta -= 2 * Math.PI;
            return Enumerable.Range(1, 16).Select(i => first + delta * i / 16)
                .Select(t => new Point(cx + rx * Math.Cos(t) * cos - ry * Math.Sin(t) * sin, cy + rx * Math.Cos(t) * sin + ry * Math.Sin(t) * cos));
        }

        /// <summary>The left, top, width and height of the figure that path data draws.</summary>
        internal static (double X, double Y, double Width, double Height) Bounds(string data)
        {
            var points = Points(data).SelectMany(part => part).DefaultIfEmpty(new Point()).ToList();
            double left = points.Min(p => p.X), top = points.Min(p => p.Y);
            return (left, top, points.Max(p => p.X) - left, points.Max(p => p.Y) - top);
        }

        /// <summary>The node's figure as points in diagram coordinates: its path's, or its kind's outline; null when it is a box.</summary>
        static List<List<Point>> Outline(Node node)
        {
            var (w, h) = SfDiagramWasm.NodeSize(node);
            double x = node.OffsetX - w / 2, y = node.OffsetY - h / 2;
            if (node.Shape is Path path)
            {
                var (left, top, width, height) = Bounds(path.Data);
                return Points(path.Data).Select(part => part.Select(p => new Point(x + (p.X - left) / Math.Max(width, 1) * w, y + (p.Y - top) / Math.Max(height, 1) * h)).ToList()).ToList();
            }
            var outline = Unit(node.Shape)?.Split('|')[0];
            return string.IsNullOrEmpty(outline) ? null : Points(outline).Select(part => part.Select(p => new Point(x + p.X * w, y + p.Y * h)).ToList()).ToList();
        }

        /// <summary>Where the line from the node's centre through a point of its bounds last leaves its figure; the point itself for a box.</summary>
        internal static Point OnOutline(Node node, Point point)
        {
            var outline = Outline(node);
            if (outline == null) return point;
            double cx = node.OffsetX, cy = node.OffsetY, dx = point.X - cx, dy = point.Y - cy, farthest = -1;
            foreach (var part in outline)
            {
                for (int i = 0; i < part.Count; i++)
                {
                    Point a = part[i], b = part[(i + 1) % part.Count];
                    double ex = b.X - a.X, ey = b.Y - a.Y, cross = dx * ey - dy * ex;
                    if (Math.Abs(cross) < 1e-12) continue;
                    double t = ((a.X - cx) * ey - (a.Y - cy) * ex) / cross, u = ((a.X - cx) * dy - (a.Y - cy) * dx) / cross;
                    if (t >= 0 && u >= 0 && u <= 1) farthest = Math.Max(farthest, t);
                }
            }
            return farthest < 0 ? point : new Point(cx + dx * farthest, cy + dy * farthest);
        }

        /// <summary>The node as the diagram draws it: a sub-process grown to enclose the nodes it lists; any other node itself.</summary>
        internal static Node AsDrawn(Node node, IEnumerable<Node> nodes)
        {
            if (node == null) return null;
            var (x, y, w, h) = SfDiagramWasm.DrawnBounds(node, nodes);
            var (width, height) = SfDiagramWasm.NodeSize(node);
            return w == width && h == height ? node
                : new Node { ID = node.ID, OffsetX = x + w / 2, OffsetY = y + h / 2, Width = w, Height = h, Shape = node.Shape, Ports = node.Ports };
        }

        /// <summary>A straight run to b as path data, with a small arc, of radius 10, over each point where it crosses one of the lines drawn before it.</summary>
        internal static string Bridged(Point a, Point b, List<List<Point>> before)
        {
            const double r = 10;
            var data = new StringBuilder();
            double length = ConnectorRouter.Distance(a, b), done = 0;
            var crossings = before.SelectMany(other => other.Zip(other.Skip(1), (c, d) => Crossing(a, b, c, d))).Where(d => d > r && d < length - r).OrderBy(d => d);
            foreach (var d in crossings.Where(d => d - r >= done))
            {
                data.Append($" L{ConnectorRouter.N(ConnectorRouter.Toward(a, b, d - r))} A{N(r)} {N(r)} 0 0 1 {ConnectorRouter.N(ConnectorRouter.Toward(a, b, d + r))}");
                done = d + r;
            }
            return data.Append(" L" + ConnectorRouter.N(b)).ToString();
        }

        /// <summary>How far along a-b the segment c-d crosses it; -1 when it does not, or only meets it with one of its ends.</summary>
        static double Crossing(Point a, Point b, Point c, Point d)
        {
            double rx = b.X - a.X, ry = b.Y - a.Y, sx = d.X - c.X, sy = d.Y - c.Y, cross = rx * sy - ry * sx;
            if (Math.Abs(cross) < 1e-12) return -1;
            double t = ((c.X - a.X) * sy - (c.Y - a.Y) * sx) / cross, u = ((c.X - a.X) * ry - (c.Y - a.Y) * rx) / cross;
            return t >= 0 && t <= 1 && u > 1e-9 && u < 1 - 1e-9 ? t * Math.Sqrt(rx * rx + ry * ry) : -1;
        }

        static string N(double value) => Math.Round(value, 4).ToString(CultureInfo.InvariantCulture);
    }
}
