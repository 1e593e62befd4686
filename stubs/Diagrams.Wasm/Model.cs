// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: plain model classes that the diagram component draws from.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>A node, a connector or any other object the diagram hands to the page's callbacks.</summary>
    public interface IDiagramObject
    {
    }

    /// <summary>A basic element: drawn by the diagram itself or as a node's template.</summary>
    public interface ICommonElement
    {
        ShapeStyle Style { get; set; }
    }

    public class DiagramObjectCollection<T> : ObservableCollection<T>
    {
        public DiagramObjectCollection() { }

        public DiagramObjectCollection(IEnumerable<T> items) : base(items) { }

        public Task AddAsync(T item)
        {
            Add(item);
            return Task.CompletedTask;
        }
    }

    public class Point
    {
        public Point()
        {
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>A rectangle, equal to another of the same place and size.</summary>
    public record Rect(double X, double Y, double Width, double Height)
    {
        public Rect() : this(0, 0, 0, 0)
        {
        }
    }

    public class Size
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class Thickness
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }
    }

    public class Margin
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }
    }

    public class ShapeStyle
    {
        public string Fill { get; set; } = "white";
        public string StrokeColor { get; set; } = "black";
        public double StrokeWidth { get; set; } = 1;
        public string StrokeDashArray { get; set; }
        public double Opacity { get; set; } = 1;
        public Gradient Gradient { get; set; }
    }

    /// <summary>A label's style: Fill and StrokeColor are its box, Color its text.</summary>
    public class TextShapeStyle : ShapeStyle
    {
        public TextShapeStyle()
        {
            Fill = "transparent";
            StrokeColor = "none";
        }

        public string Color { get; set; } = "black";
        public double FontSize { get; set; } = 12;
        public string FontFamily { get; set; } = "Arial";
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public TextAlign TextAlign { get; set; }
        public TextWrap TextWrapping { get; set; }
        public TextOverflow TextOverflow { get; set; }
        public TextDecoration TextDecoration { get; set; }
    }

    /// <summary>A fill that blends its stops; coordinates and stop offsets are percentages of the shape.</summary>
    public class Gradient
    {
        public GradientType Type { get; set; }
        public DiagramObjectCollection<GradientStop> Stops { get; set; } = new DiagramObjectCollection<GradientStop>();
    }

    public class LinearGradient : Gradient
    {
        public double X1 { get; set; }
        public double X2 { get; set; }
        public double Y1 { get; set; }
        public double Y2 { get; set; }
    }

    public class RadialGradient : Gradient
    {
        public double Cx { get; set; }
        public double Cy { get; set; }
        public double Fx { get; set; }
        public double Fy { get; set; }
    }

    public class GradientStop
    {
        public string Color { get; set; }
        public double Offset { get; set; }
    }

    public enum GradientType { Linear, Radial }

    public enum HorizontalAlignment { Auto, Left, Center, Right, Stretch }
    public enum VerticalAlignment { Auto, Top, Center, Bottom, Stretch }
    public enum RelativeMode { Object, Canvas }
    public enum UnitMode { Absolute }
    public enum Orientation { Horizontal, Vertical }
    public enum ScrollLimit { Diagram, Infinity }
    public enum GridType { Lines }
    public enum TextAlign { Center, Left, Right, Justify }
    public enum TextWrap { WrapWithOverflow, Wrap, NoWrap, Normal }
    public enum TextOverflow { Wrap, Clip, Ellipsis, Hidden }
    public enum TextDecoration { None, Overline, Underline, LineThrough }
    public enum PageOrientation { Landscape, Portrait }
    public enum Scale { None, Meet, Slice, Clip }
    public enum ImageAlignment { None, XMinYMin, XMinYMid, XMinYMax, XMidYMin, XMidYMid, XMidYMax, XMaxYMin, XMaxYMid, XMaxYMax, Center, North, NorthEast, NorthWest }

    /// <summary>A rectangle of a given or stretched size; the base of every basic element.</summary>
    public class DiagramElement : ICommonElement
    {
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }
        public double MaxWidth { get; set; }
        public double MaxHeight { get; set; }
        public double RotateAngle { get; set; }
        public Point Pivot { get; set; } = new Point() { X = 0.5, Y = 0.5 };
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public RelativeMode RelativeMode { get; set; }
        public Margin Margin { get; set; } = new Margin();
        public ShapeStyle Style { get; set; } = new ShapeStyle();

        /// <summary>Position of the element's top-left corner inside its parent's bounds, when set.</summary>
        [JsonInclude]
        public Point PositionInParent { get; private set; }

        public void SetOffsetWithRespectToBounds(double x, double y, UnitMode mode)
        {
            PositionInParent = new Point() { X = x, Y = y };
        }
    }

    /// <summary>An element holding children.</summary>
    public class Container : DiagramElement
    {
        public ObservableCollection<ICommonElement> Children { get; set; } = new DiagramObjectCollection<ICommonElement>();
        public Thickness Padding { get; set; } = new Thickness();
    }

    /// <summary>Places each child by its margin and alignment; sized by its children when no size is given.</summary>
    public class Canvas : Container
    {
    }

    /// <summary>Stacks its children one after another.</summary>
    public class StackPanel : Container
    {
        public Orientation Orientation { get; set; } = Orientation.Vertical;
    }

    public class TextElement : DiagramElement
    {
        public string Content { get; set; }
    }

    /// <summary>An image drawn in its box, placed and scaled as ImageAlign and ImageScale say.</summary>
    public class ImageElement : DiagramElement
    {
        public string ID { get; set; }
        public string Source { get; set; }
        public ImageAlignment ImageAlign { get; set; }
        public Scale ImageScale { get; set; }
    }

    /// <summary>An SVG path drawn into its box.</summary>
    public class PathElement : DiagramElement
    {
        public string Data { get; set; }
    }

    public class NodeBase : IDiagramObject
    {
        public string ID { get; set; }

        /// <summary>A deep copy of the same kind, under a fresh ID.</summary>
        public object Clone()
        {
            var clone = (NodeBase)JsonSerializer.Deserialize(JsonSerializer.Serialize(this, GetType(), Json), GetType(), Json);
            clone.ID = NewID();
            return clone;
        }

        internal static string NewID() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>JSON that keeps the kind of each value: a Group stays a Group, a FlowShape a FlowShape.</summary>
        internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions()
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver() { Modifiers = { KeepKinds } }
        };

        /// <summary>For the library's own types only: a value of another kind (a node's Data row) is written as it is.</summary>
        static void KeepKinds(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object || info.Type.Assembly != typeof(NodeBase).Assembly) return;
            var kinds = typeof(NodeBase).Assembly.GetTypes().Where(t => t != info.Type && info.Type.IsAssignableFrom(t) && !t.IsAbstract).ToList();
            if (kinds.Count == 0) return;
            info.PolymorphismOptions = new JsonPolymorphismOptions();
            foreach (var kind in kinds) info.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(kind, kind.Name));
        }
    }

    /// <summary>A shape at its offset (its centre); a size left null is the default size.</summary>
    public class Node : NodeBase
    {
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }
        public double? MinWidth { get; set; }
        public double? MinHeight { get; set; }
        public double? MaxWidth { get; set; }
        public double? MaxHeight { get; set; }
        public double RotateAngle { get; set; }
        public ShapeStyle Style { get; set; } = new ShapeStyle();
        public DiagramObjectCollection<ShapeAnnotation> Annotations { get; set; } = new DiagramObjectCollection<ShapeAnnotation>();
        public DiagramObjectCollection<PointPort> Ports { get; set; } = new DiagramObjectCollection<PointPort>();
        public Shape Shape { get; set; } = new Shape();
        public Margin Margin { get; set; } = new Margin();
        public NodeConstraints Constraints { get; set; } = NodeConstraints.Default;
        public Shadow Shadow { get; set; } = new Shadow();
        /// <summary>The data-source row the node was made from.</summary>
        public object Data { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>What the page keeps on the node: its own entries by key.</summary>
        public Dictionary<string, object> AddInfo { get; set; }
    }

    /// <summary>The drop shadow a node with the Shadow flag casts, Angle degrees clockwise from the right.</summary>
    public class Shadow
    {
        public double Angle { get; set; } = 45;
    }

    /// <summary>A label of a node or a connector.</summary>
    public class Annotation
    {
        public string ID { get; set; }
        public string Content { get; set; }
        public bool Visibility { get; set; } = true;
        public double? Width { get; set; }
        public double? Height { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public TextShapeStyle Style { get; set; } = new TextShapeStyle();
        public Hyperlink Hyperlink { get; set; }
    }

    public class Hyperlink
    {
        public string Link { get; set; }
    }

    /// <summary>A node around the nodes whose IDs it names; drawn behind them, without fill of its own.</summary>
    public class Group : Node
    {
        public Group()
        {
            Style.Fill = "transparent";
        }

        public string[] Children { get; set; } = new string[0];
    }

    /// <summary>A connection point; Offset is a fraction of the node's bounds.</summary>
    public class PointPort
    {
        public string ID { get; set; }
        public PortVisibility Visibility { get; set; }
        public Point Offset { get; set; } = new Point() { X = 0.5, Y = 0.5 };
        public double Width { get; set; } = 12;
        public double Height { get; set; } = 12;
        public ShapeStyle Style { get; set; } = new ShapeStyle();
        public PortConstraints Constraints { get; set; } = PortConstraints.Default;
        public PortShapes Shape { get; set; }
        public string PathData { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
    }

    /// <summary>A port is drawn when Visible is set and Hidden is not.</summary>
    [Flags]
    public enum PortVisibility { Visible = 1, Hidden = 2, Hover = 4, Connect = 8 }

    [Flags]
    public enum NodeConstraints
    {
        None = 0,
        ResizeNorthEast = 1 << 0,
        ResizeEast = 1 << 1,
        ResizeSouthEast = 1 << 2,
        ResizeSouth = 1 << 3,
        ResizeSouthWest = 1 << 4,
        ResizeWest = 1 << 5,
        ResizeNorthWest = 1 << 6,
        ResizeNorth = 1 << 7,
        AspectRatio = 1 << 8,
        AllowDrop = 1 << 9,
        InConnect = 1 << 10,
        OutConnect = 1 << 11,
        Select = 1 << 12,
        Drag = 1 << 13,
        Delete = 1 << 14,
        PointerEvents = 1 << 15,
        Rotate = 1 << 16,
        ReadOnly = 1 << 17,
        Shadow = 1 << 18,
        HideThumbs = 1 << 19,
        Inherit = 1 << 20,
        ThumbsConstraints = 1 << 21,
        Resize = ResizeNorthEast | ResizeEast | ResizeSouthEast | ResizeSouth | ResizeSouthWest | ResizeWest | ResizeNorthWest | ResizeNorth,
        ResizeAll = Resize,
        Default = Resize | InConnect | OutConnect | Select | Drag | Delete | PointerEvents | Rotate | Inherit,
    }

    public enum PortShapes { Square, Path, Custom, Circle, Triangle, X }

    [Flags]
    public enum PortConstraints { None = 0, Draw = 1, InConnect = 2, OutConnect = 4, Default = InConnect | OutConnect }

    /// <summary>The kind of a node's shape; a node with no shape is a rectangle. HTML draws the node template.</summary>
    public class Shape
    {
        public Shapes Type { get; set; }

        /// <summary>The name of the kind that the diagram writes on the node, if any.</summary>
        internal virtual string KindName => null;
    }

    public enum Shapes { Basic, Flow, Path, Image, Native, HTML, Bpmn }

    public class FlowShape : Shape
    {
        public FlowShapes Shape { get; set; }

    }

    public enum FlowShapes
    {
        Process, Decision, Document, PreDefinedProcess, Terminator, PaperTap, DirectData, SequentialData, Sort, MultiDocument, Collate,
        SummingJunction, Or, InternalStorage, Extract, ManualOperation, Merge, OffPageReference, SequentialAccessStorage, Annotation,
        Annotation2, Data, Card, Delay, Preparation, Display, ManualInput, LoopLimit, StoredData, Database
    }

    public class BasicShape : Shape
    {
        public BasicShapes Shape { get; set; }
    }

    public enum BasicShapes
    {
        Rectangle, Ellipse, RoundedRectangle, Triangle, Parallelogram, Pentagon, Hexagon, Heptagon, Octagon, Star, Plus, Trapezoid, Decagon,
        RightTriangle, Cylinder, Diamond
    }

    /// <summary>An SVG path, drawn into the node's bounds.</summary>
    public class Path : Shape
    {
        public string Data { get; set; }
    }

    public class Image : Shape
    {
        public string Source { get; set; }
    }

    /// <summary>A node's label; Offset is a fraction of the node's bounds.</summary>
    public class ShapeAnnotation : Annotation
    {
        public Point Offset { get; set; } = new Point() { X = 0.5, Y = 0.5 };
    }

    /// <summary>The diagram's current selection.</summary>
    public class Selector : IDiagramObject
    {
        public SelectorConstraints Constraints { get; set; } = SelectorConstraints.Default;
        public DiagramObjectCollection<UserHandle> UserHandles { get; set; } = new DiagramObjectCollection<UserHandle>();
        public ObservableCollection<Node> Nodes { get; set; } = new ObservableCollection<Node>();
        public ObservableCollection<Connector> Connectors { get; set; } = new ObservableCollection<Connector>();
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double RotateAngle { get; set; }
        public ICommonElement Wrapper { get; set; }
    }

    /// <summary>A handle shown on a side of the selection.</summary>
    public class UserHandle
    {
        public string Name { get; set; }
        public string PathData { get; set; }
        public string PathColor { get; set; }
        public string BackgroundColor { get; set; }
        public bool Visible { get; set; } = true;
        public Side Side { get; set; }
        public double Offset { get; set; }
        public double Size { get; set; } = 25;
        public Margin Margin { get; set; } = new Margin();
        public string Source { get; set; }
        /// <summary>Drawn with the user handle template of the diagram's templates.</summary>
        public bool Template { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public string BorderColor { get; set; }
        public double BorderWidth { get; set; }
    }

    public enum Side { Top, Bottom, Left, Right }

    [Flags]
    public enum SelectorConstraints
    {
        None = 0, UserHandle = 1, ConnectorSourceThumb = 2, ConnectorTargetThumb = 4, Rotate = 8,
        ResizeNorth = 16, ResizeNorthEast = 32, ResizeEast = 64, ResizeSouthEast = 128,
        ResizeSouth = 256, ResizeSouthWest = 512, ResizeWest = 1024, ResizeNorthWest = 2048,
        ResizeAll = ResizeNorth | ResizeNorthEast | ResizeEast | ResizeSouthEast | ResizeSouth | ResizeSouthWest | ResizeWest | ResizeNorthWest,
        All = ConnectorSourceThumb | ConnectorTargetThumb | Rotate | UserHandle | ResizeAll,
        Default = All,
    }

    /// <summary>Raised before an edited label takes its new text; Cancel keeps the old one.</summary>
    public class TextEditEventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>Raised when a property of the diagram changes.</summary>
    public class DiagramPropertyChangeEvtArgs
    {
    }

    /// <summary>Raised when a palette symbol is dragged into the diagram; Element is the copy that a drop adds.</summary>
    public class DragEnterEventArgs
    {
        public IDiagramObject Element { get; set; }
    }

    public class DragOverEventArgs
    {
    }

    public class DragLeaveEventArgs
    {
    }

    /// <summary>Raised before a dragged symbol is added at Position; Cancel keeps it out.</summary>
    public class DropEventArgs
    {
        public Point Position { get; set; }
        public bool Cancel { get; set; }
    }
}
