/*
 * Renders Save and Load buttons above a Syncfusion WebAssembly diagram, and at initialization
 * fills the diagram's connector collection with sixteen orthogonal connectors. The connector list
 * is bound two-way, so the diagram can replace it through the change callback. The captured
 * component reference lets Save store the serialized diagram as a string in a field and Load hand
 * that string back to the diagram.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/MultipleConnectorOrthoSegment/PointToPoint")]
    public class MultiConOrthSeg : ComponentBase
    {
        /// <summary>
        /// Passed to the diagram as Connectors; the ConnectorsChanged callback overwrites this
        /// field with the collection the diagram reports.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Assigned by the reference capture when the diagram component renders; Save and Load call
        /// through it.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Holds the string from the most recent Save; it is null until Save runs.
        /// </summary>
        private string data;

        /// <summary>
        /// The sequence numbers passed to the builder are fixed per call site so the renderer can
        /// match elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "value", "Load");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "500px");
            builder.AddAttribute(13, "Connectors", connectors);
            builder.AddAttribute(14, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            builder.AddComponentReferenceCapture(15, reference => diagram = (SfDiagramWasm)reference);
            builder.CloseComponent();
        }
        
        protected override void OnInitialized()

        {
            // Each of the four source/target pairs is used once with each of these four
            // directions.
            Direction[] direction = new Direction[] { Direction.Right, Direction.Left, Direction.Top, Direction.Bottom };
            Point[] sourcePoints = new Point[] { new Point() { X = 300, Y = 200 }, new Point() { X = 550, Y = 250 }, new Point() { X = 250, Y = 400 }, new Point() { X = 550, Y = 400 }, };
            Point[] targetPoints = new Point[] { new Point() { X = 100, Y = 100 }, new Point() { X = 700, Y = 100 }, new Point() { X = 100, Y = 500 }, new Point() { X = 700, Y = 500 } };
            // Running counter across both loops, giving IDs connector0 to connector15; for example
            // j=1, k=2 gives i=6 and the ID "connector6".
            int i = 0;
            for (int j = 0; j < sourcePoints.Length; j++)
            {
                for (int k = 0; k < direction.Length; k++)
                {
                    // Each connector gets a single orthogonal segment of length 50 that leaves in
                    // direction[k], with corners rounded by a radius of 20.
                    Connector connector = new Connector()
                    {
                        ID = "connector" + i,
                        Type = Segments.Orthogonal,
                        SourcePoint = sourcePoints[j],
                        TargetPoint = targetPoints[j],
                        CornerRadius = 20,
                        Segments = new DiagramObjectCollection<ConnectorSegment> { new OrthogonalSegment()
                    {
                        Type= Segments.Orthogonal,
                        Direction=direction[k],
                        Length=50,

                    } },
                    };
                    connectors.Add(connector);
                    i++;
                }

            }
        }
        /// <summary>
        /// Save the diagram
        /// </summary>
        private void Save()
        {
            data = diagram.SaveDiagram();
        }

        /// <summary>
        ///  Load the saved diagram
        /// </summary>
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
    }
}
