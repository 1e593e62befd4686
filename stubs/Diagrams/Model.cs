// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams), written from the
// project's calls: the plain model classes of the diagram component SfDiagram.
using System.Collections.ObjectModel;

namespace Syncfusion.Blazor.Diagrams
{
    public class DiagramNode
    {
        public string Id { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public ObservableCollection<DiagramNodeAnnotation> Annotations { get; set; } = new ObservableCollection<DiagramNodeAnnotation>();
    }

    public class DiagramNodeAnnotation
    {
        public string Id { get; set; }
        public string Content { get; set; }
    }

    /// <summary>A line from the node SourceID to the node TargetID.</summary>
    public class DiagramConnector
    {
        public string Id { get; set; }
        public string SourceID { get; set; }
        public string TargetID { get; set; }
        public ObservableCollection<DiagramConnectorAnnotation> Annotations { get; set; } = new ObservableCollection<DiagramConnectorAnnotation>();
    }

    public class DiagramConnectorAnnotation
    {
        public string Id { get; set; }
        public string Content { get; set; }
    }
}
