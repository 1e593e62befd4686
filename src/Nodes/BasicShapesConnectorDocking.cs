/*
 * Renders Save and Load buttons above a 1000px by 1000px Syncfusion WebAssembly diagram, building
 * the markup by hand in BuildRenderTree. OnInitialized runs before the first render. It fills the
 * node collection with fifteen basic shapes laid out in rows of six, then adds one orthogonal
 * connector per node, each running from a fixed start point to its node by ID. The diagram
 * receives both collections as parameters and hands back replacements through its change
 * callbacks, which overwrite the fields. Save stores the diagram's serialized state in a string
 * field, and Load passes whatever string Save last stored back to the diagram.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.Nodes
{
    /// <summary>
    /// Makes the component reachable at /BasicShapesConnectorDocking through Blazor routing.
    /// </summary>
    [Route("/BasicShapesConnectorDocking")]
    public class BasicShapesConnectorDocking : ComponentBase
    {
        /// <summary>
        /// OnInitialized adds to this collection in place rather than replacing it, so the
        /// connectors are already in it when it is first passed to the diagram.
        /// </summary>
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

        /// <summary>
        /// Replaced in OnInitialized by a filled collection; ComponentBase runs OnInitialized
        /// before the first render.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// Set by the component reference capture in BuildRenderTree once the diagram has been
        /// created; Save and Load both call through it.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Holds the string returned by SaveDiagram; it stays null until Save has run, and Load
        /// passes it to the diagram unchanged.
        /// </summary>
        string data;

        /// <summary>
        /// The sequence numbers 0 to 17 are fixed literals, which Blazor's diff uses to match
        /// frames between renders, so each must stay constant and unique when elements are added.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            // The callback is created with this component as receiver, so the component re-renders
            // after Save runs.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            // Puts a line break between the two buttons, and again between the buttons and the
            // diagram.
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "value", "Load");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "1000px");
            // Passes the current field value; once NodesChanged has replaced the field, the next
            // render hands the new collection to the diagram.
            builder.AddAttribute(13, "Nodes", nodes);
            // Two-way binding: when the diagram reports a new node collection, the lambda stores
            // it in nodes.
            builder.AddAttribute(14, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddAttribute(15, "Connectors", connectors);
            builder.AddAttribute(16, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            // The cast is needed because the capture delegate receives the component typed as
            // object.
            builder.AddComponentReferenceCapture(17, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            nodes = new DiagramObjectCollection<Node>
            {
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Rectangle }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Ellipse }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Hexagon }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Parallelogram }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Triangle }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Plus }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Star }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Pentagon }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Heptagon }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Octagon }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Trapezoid }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Decagon }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.RightTriangle }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Cylinder }
                },
                new Node()
                {
                    Shape=new BasicShape() { Type= Syncfusion.Blazor.Diagrams.Wasm.Shapes.Basic, Shape= Syncfusion.Blazor.Diagrams.Wasm.BasicShapes.Diamond }
                },

            };

            // x stays 100 throughout, so horizontal spacing comes from count alone: each step of
            // 1.5 moves the next node 150 units to the right.
            int x = 100;
            int y = 100;

            int Width=50;
            int Height = 50;

            // Worked layout: nodes 1 to 6 get OffsetX 100, 250, 400, 550, 700 and 850 at OffsetY
            // 100. After every sixth node, count returns to 1 and y grows by 200. Nodes 7 to 12
            // therefore repeat those X values at 300, and nodes 13 to 15 sit at 100, 250 and 400
            // on 500.
            double count = 1;
            for (int i = 1; i <= nodes.Count; i++)
            {
                // IDs are one-based ("node1" to "node15"), matching the names in targetName below.
                nodes[i - 1].ID = "node" + i;
                nodes[i - 1].Width = Width;
                nodes[i - 1].Height = Height;
                nodes[i - 1].OffsetX = count * x;
                nodes[i - 1].OffsetY = y;
                count += 1.5;
                // i is one-based, so the row break follows the sixth, twelfth and later multiples
                // of six; it keys off i rather than the node count, so adding nodes only adds
                // rows.
                if (i % 6 == 0)
                {
                    count = 1;
                    x = 100;
                    y += 200;
                }
            }
           // Must stay in step with the IDs set in the loop above, because TargetID refers to
           // nodes by these strings; it holds exactly fifteen entries, one per node.
           string[] targetName = new string[] {
                "node1", "node2", "node3", "node4","node5", "node6", "node7", "node8","node9", "node10", "node11", "node12","node13", "node14", "node15"
            };

            // Start points laid out in rows 200 apart; only the first targetName.Length entries
            // are read, so the loop below covers just the first fifteen.
            Syncfusion.Blazor.Diagrams.Wasm.Point[] sourcePoint = new Syncfusion.Blazor.Diagrams.Wasm.Point[] {
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 200, Y= 200},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 400, Y= 200},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 600, Y= 200},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 800, Y=200 },
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1000, Y= 200},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1200, Y= 200},

                 new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 200, Y= 400},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 400, Y= 400},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 600, Y= 400},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 800, Y=400 },
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1000, Y= 400},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1200, Y= 400},

                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 200, Y= 600},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 400, Y= 600},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 600, Y= 600},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 800, Y=600 },
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1000, Y= 600},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1200, Y= 600},

                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 200, Y= 800},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 400, Y= 800},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 600, Y= 800},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 800, Y=800 },
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1000, Y= 800},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1200, Y= 800},

                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 200, Y= 1000},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 400, Y= 1000},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 600, Y= 1000},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 800, Y=1000 },
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1000, Y= 1000},
                new Syncfusion.Blazor.Diagrams.Wasm.Point() { X= 1200, Y= 1000},

            };
            // Pairs entry i of targetName with entry i of sourcePoint, so sourcePoint needs at
            // least as many entries as targetName. Connector IDs are zero-based ("connector0" to
            // "connector14") while node IDs start at one.
            for (int i = 0; i < targetName.Length; i++)
            {
                // Uses orthogonal routing. The source end is a fixed point rather than a node, and
                // the target end is the node named by targetName[i]. For example, connector0 runs
                // from (200,200) to node1 at offset (100,100), and connector6 from (200,400) to
                // node7 at (100,300).
                var connector = new Connector()
                {

                    ID = "connector" + i,
                     Type=Segments.Orthogonal ,
                    TargetID = targetName[i],
                    SourcePoint = sourcePoint[i]

                };
                
                // This runs inside OnInitialized, before the first render, so the diagram first
                // receives the collection with all fifteen connectors already in it.
                connectors.Add(connector);

            }
        }

        private void Save()
        {
           // Overwrites any earlier saved string, so Load always restores the most recent save.
           data= diagram.SaveDiagram();
        }private async Task Load()
        {
          // Awaited so that the returned task completes only after the diagram has loaded; Blazor
          // re-renders this component once that task completes. Before any Save, data is still
          // null.
          await  diagram.LoadDiagram(data);
        }
    }
}
