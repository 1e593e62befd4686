/*
 * Renders a 1000×500 pixel diagram whose connectors are built once, at initialization. There are
 * four source–target pairs, and each pair is drawn four times with its first orthogonal segment
 * heading right, left, up and down, giving sixteen connectors. OnInitialized fills the connectors
 * collection before the first render, and BuildRenderTree passes that same collection to the
 * diagram component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages
{
    public class MultiConOrthSeg : ComponentBase
    {
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The attribute sequence numbers 0 to 4 are fixed literals, which lets the renderer
            // diff this tree between renders.
            builder.OpenComponent<SfDiagramWasm>(0);
            builder.AddAttribute(1, "ID", "diagram");
            builder.AddAttribute(2, "Width", "1000px");
            builder.AddAttribute(3, "Height", "500px");
            builder.AddAttribute(4, "Connectors", connectors);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            Direction[] Dir = { Direction.Right, Direction.Left, Direction.Top, Direction.Bottom };

            Point[] Points = { new Point() { X = 300, Y = 200 },
                          new Point() { X = 550, Y = 250 },
                          new Point() { X = 250, Y = 400 },
                          new Point() { X = 550, Y = 400 }
                        };
            Point[] Target = { new Point() { X = 100, Y = 100 },
                          new Point() { X = 700, Y = 100 },
                          new Point() { X = 100, Y = 500 },
                          new Point() { X = 700, Y = 500 }
                        };
            // k keeps counting across both loops, so every ID is unique. Pair i and direction j
            // give connector(4i+j), so i=2, j=3 gives connector11.
            int k = 0;
            for (int i = 0; i < Points.Length; i++)
            {
                for (int j = 0; j < Dir.Length; j++)
                {
                    // Each connector has one 50-long orthogonal segment in direction Dir[j], and
                    // CornerRadius 20 rounds its bends.
                    Connector Connector = new Connector()
                    {
                        ID = "connector" + k.ToString(),
                        Type = Segments.Orthogonal,
                        SourcePoint = Points[i],
                        TargetPoint = Target[i],
                        CornerRadius = 20,
                        Segments = new DiagramObjectCollection<ConnectorSegment>()
                        {
                            new OrthogonalSegment() { Type = Segments.Orthogonal, Direction = Dir[j], Length = 50 }
                        }
                    };
                    connectors.Add(Connector);
                    k++;
                }
            }
        }
    }
}
