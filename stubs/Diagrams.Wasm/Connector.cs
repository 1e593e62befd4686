// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the connector model, its segments, decorators and path labels.
using System;
using System.Text.Json.Serialization;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public enum Segments { Straight, Orthogonal, Bezier, Polyline }
    public enum Direction { Left, Right, Top, Bottom }
    public enum DecoratorShapes { None, Arrow, OpenArrow, Custom }
    public enum AnnotationAlignment { Center, Before, After }

    [Flags]
    public enum ConnectorConstraints
    {
        None = 0,
        Select = 1 << 0,
        Delete = 1 << 1,
        Drag = 1 << 2,
        DragSourceEnd = 1 << 3,
        DragTargetEnd = 1 << 4,
        DragSegmentThumb = 1 << 5,
        AllowDrop = 1 << 6,
        Bridging = 1 << 7,
        InheritBridging = 1 << 8,
        PointerEvents = 1 << 9,
        ReadOnly = 1 << 10,
        ConnectToNearByNode = 1 << 11,
        ConnectToNearByPort = 1 << 12,
        ConnectToNearByElement = ConnectToNearByNode | ConnectToNearByPort,
        InheritPortConstraints = 1 << 13,
        Interaction = Select | Drag | DragSourceEnd | DragTargetEnd | DragSegmentThumb,
        Default = Interaction | Delete | InheritBridging | PointerEvents,
    }

    /// <summary>A line between two points, nodes or ports; its ends dock on the node's border or port.</summary>
    public class Connector : NodeBase
    {
        public string SourceID { get; set; }
        public string TargetID { get; set; }
        public string SourcePortID { get; set; }
        public string TargetPortID { get; set; }
        public Point SourcePoint { get; set; } = new Point();
        public Point TargetPoint { get; set; } = new Point();
        public Segments Type { get; set; }
        public ConnectorShape Shape { get; set; }
        public DiagramObjectCollection<ConnectorSegment> Segments { get; set; } = new DiagramObjectCollection<ConnectorSegment>();
        public double CornerRadius { get; set; }
        public double SourcePadding { get; set; }
        public double TargetPadding { get; set; }
        public double ConnectionPadding { get; set; }
        public ShapeStyle Style { get; set; } = new ShapeStyle();
        public Decorator SourceDecorator { get; set; } = new Decorator() { Shape = DecoratorShapes.None };
        public Decorator TargetDecorator { get; set; } = new Decorator();
        public DiagramObjectCollection<PathAnnotation> Annotations { get; set; } = new DiagramObjectCollection<PathAnnotation>();
        public ConnectorConstraints Constraints { get; set; } = ConnectorConstraints.Default;

        internal SfDiagramWasm Parent;
        /// <summary>The way the automatic layout leads the line, while it links the nodes it was laid out between.</summary>
        internal LayoutLine LayoutLine;

        /// <summary>The diagram that holds the connector.</summary>
        public object GetParent() => Parent;
    }

    [JsonDerivedType(typeof(ConnectorSegment), "Segment")]
    [JsonDerivedType(typeof(StraightSegment), "Straight")]
    [JsonDerivedType(typeof(OrthogonalSegment), "Orthogonal")]
    [JsonDerivedType(typeof(BezierSegment), "Bezier")]
    public class ConnectorSegment
    {
        public Segments Type { get; set; }
    }

    /// <summary>A straight leg ending at Point.</summary>
    public class StraightSegment : ConnectorSegment
    {
        public Point Point { get; set; }
    }

    /// <summary>An orthogonal leg of Length leaving in Direction.</summary>
    public class OrthogonalSegment : ConnectorSegment
    {
        public Direction Direction { get; set; }
        public double Length { get; set; }
    }

    /// <summary>A curve shaped by two control points, or by two vectors from its ends.</summary>
    public class BezierSegment : ConnectorSegment
    {
        public Point Point { get; set; }
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
        public Vector Vector1 { get; set; }
        public Vector Vector2 { get; set; }
    }

    /// <summary>A control point given as an angle in degrees and a distance from the end.</summary>
    public class Vector
    {
        public double Angle { get; set; }
        public double Distance { get; set; }
    }

    /// <summary>The shape drawn at a connector's end.</summary>
    public class Decorator
    {
        public DecoratorShapes Shape { get; set; } = DecoratorShapes.Arrow;
        public string PathData { get; set; }
    }

    /// <summary>A connector's label; Offset is the fraction of the path's length where it sits.</summary>
    public class PathAnnotation : Annotation
    {
        public double Offset { get; set; } = 0.5;
        public AnnotationAlignment Alignment { get; set; }
        public Point Displacement { get; set; } = new Point();
    }
}
