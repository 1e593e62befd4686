/*
 * Builds a Blazor WebAssembly page that shows one Syncfusion diagram of orthogonal connectors
 * running between ports on pairs of nodes. OnInitialized fills the two shared collections. It adds
 * eight nodes, each with four ports at the middles of its sides. It then adds connectors linking
 * every source port to every target port for four node pairs. BuildRenderTree then passes both
 * collections to the diagram component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Data.Common;
using System.Data.OleDb;
using System.Net.Http;
using System.Text.Json;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages
{
    public class OrthSeg_PortToPort : ComponentBase
    {
        /// <summary>
        /// Passed to the diagram as its Connectors parameter and filled once in OnInitialized,
        /// which Blazor runs before the first render.
        /// </summary>
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Renders a single 1000 by 1000 pixel SfDiagramWasm bound to the two collections; the
        /// integers are render tree sequence numbers, one fixed value per attribute.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SfDiagramWasm>(0);
            __builder.AddAttribute(1, "ID", "diagram");
            __builder.AddAttribute(2, "Width", "1000px");
            __builder.AddAttribute(3, "Height", "1000px");
            __builder.AddAttribute(4, "Nodes", nodes);
            __builder.AddAttribute(5, "Connectors", connectors);
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // j steps 1, 4, 7, so OffsetX = j * cordX gives columns at 100, 400 and 700. cordY is
            // the row's OffsetY: 100, then 300, then 500. Together they lay out a 3x3 grid, node0
            // to node8 in row order.
            int j = 1, cordY = 100, cordX = 100;
            for (int i = 0; i < 9; i++)
            {
                var node = new Node
                {
                    ID = "node" + i,
                    OffsetX = j * cordX,
                    OffsetY = cordY,
                    Width = 50,
                    Height = 50,
                    Ports = new DiagramObjectCollection<PointPort>()
                    {
                        new PointPort()
                        {
                            // Offsets are fractions of the node's bounds: port1 sits at the left
                            // middle (0, 0.5), port2 at the top middle, port3 at the right middle
                            // and port4 at the bottom middle.
                            ID="port1",
                            Offset=new Syncfusion.Blazor.Diagrams.Wasm.Point(){X=0,Y=0.5},
                            Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible
                        },
                        new PointPort()
                        {
                            ID="port2",
                            Offset=new Syncfusion.Blazor.Diagrams.Wasm.Point(){X=0.5,Y=0},
                            Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible
                        },
                        new PointPort()
                        {
                            ID="port3",
                            Offset=new Syncfusion.Blazor.Diagrams.Wasm.Point(){X=1,Y=0.5},
                            Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible
                        },
                        new PointPort()
                        {
                            ID="port4",
                            Offset=new Syncfusion.Blazor.Diagrams.Wasm.Point(){X=0.5,Y=1},
                            Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible
                        },
                    }
                };
                // These nodes leave the grid and move inward, each ending diagonally between the
                // empty centre and one corner; for example node1 moves from (400,100) to
                // (550,250), near corner node2 at (700,100).
                if (node.ID == "node1") { node.OffsetX = 550; node.OffsetY = 250; }
                else if (node.ID == "node3") { node.OffsetX = 250; node.OffsetY = 250; }
                else if (node.ID == "node5") { node.OffsetX = 550; node.OffsetY = 400; }
                else if (node.ID == "node7") { node.OffsetX = 250; node.OffsetY = 400; }
                // node4, the grid centre at (400,300), is built but never added, so the diagram
                // holds eight nodes.
                if (node.ID != "node4")
                    nodes.Add(node);

                j += 3;
                // After the third column j reaches 10, and the reset starts the next row 200
                // lower; for example node2 at (700,100) is followed by node3 at (100,300).
                if (j == 10) { j = 1; cordX = 100; cordY += 200; }
            }
            var Directionarr = new[]
            {
                Direction.Bottom,Direction.Top,Direction.Left,Direction.Right
            };
            var pointPorts = new[] { "port1", "port2", "port3", "port4" };
            // targetids and sourceids pair by index: node3 to node0, node1 to node2, node7 to
            // node6 and node5 to node8, joining each inner node to its nearest corner.
            var targetids = new[] { "node0", "node2", "node6", "node8" };
            var sourceids = new[] { "node3", "node1", "node7", "node5" };
            int id = 0;
            // Four pairs times four source ports times four target ports times four inner passes
            // gives 256 connectors, connector0 to connector255.
            for (int k = 0; k < sourceids.Length; k++)
            {
                for (int sport = 0; sport < pointPorts.Length; sport++)
                {
                    for (int tport = 0; tport < pointPorts.Length; tport++)
                    {
                        for (int lst = 0; lst < Directionarr.Length; lst++)
                        {
                            // Connector IDs stay unique because id grows on every innermost pass,
                            // while port IDs repeat on each node and are told apart by SourceID
                            // and TargetID.
                            var connector = new Connector()
                            {
                                ID = "connector" + id,
                                Type = Syncfusion.Blazor.Diagrams.Wasm.Segments.Orthogonal,
                                TargetID = targetids[k],
                                SourceID = sourceids[k],
                                SourcePortID = pointPorts[sport],
                                TargetPortID = pointPorts[tport]
                            };
                            connectors.Add(connector);
                            id++;
                        }
                    }
                }
            }
        }
    }
}
