/*
 * Builds a Blazor page that lays out eight 50×50 nodes, each with four visible ports, and links
 * four inner nodes to four corner nodes with orthogonal connectors. OnInitialized fills the nodes
 * and connectors collections before the first render. Save and Load share the data field: Save
 * stores the serialized diagram there, and Load later restores it through the diagram reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/OrthoSegment/NodeToNode")]
    public partial class OrthSeg_NodeToNode
    {
        #region nodes and connectors
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        #endregion

        #region Default Rendering
        SfDiagramWasm diagram;
        /// <summary>
        /// Stays null until Save runs, so Load depends on an earlier Save.
        /// </summary>
        string data;
        void Save()
        {
            data = diagram.SaveDiagram();
        }
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
        protected override void OnInitialized()
        {
            int j = 1;
            int x = 100;
            int y = 100;

            // Lays out a 3×3 grid. OffsetX is j*100 with j stepping 1, 4, 7, so X is 100, 400 or
            // 700. When j reaches 10 the next row starts 200 lower: i=2 gives (700,100), then i=3
            // starts at (100,300).
            for (int i = 0; i < 9; i++)
            {
                var node = new Node()
                {
                    ID = "node" + i,
                    OffsetX =j * x,
                    OffsetY = y,
                    Width = 50,
                    Height = 50,
                    Ports = new DiagramObjectCollection<PointPort>()
                    {
                        new PointPort()
                        {
                            // The offsets are fractions of node size: port1 is the left middle,
                            // port2 the top middle, port3 the right middle and port4 the bottom
                            // middle.
                            ID="port1",
                            Offset= new Point() { X=0, Y=0.5},
                            Visibility= PortVisibility.Visible,
                        },

                        new PointPort()
                        {
                            ID="port2",
                            Offset= new Point() { X=0.5, Y=0},
                            Visibility= PortVisibility.Visible,
                        },

                        new PointPort()
                        {
                            ID="port3",
                            Offset= new Point() { X=1, Y=0.5},
                            Visibility= PortVisibility.Visible,
                        },

                        new PointPort()
                        {
                            ID="port4",
                            Offset= new Point() { X=0.5, Y=1},
                            Visibility= PortVisibility.Visible,
                        },
                    }
                };

                
                // These overrides move the odd-numbered nodes inward, for example node1 from
                // (400,100) to (550,250). The corner nodes 0, 2, 6 and 8 keep their grid
                // positions.
                if (node.ID == "node1")
                {
                    node.OffsetX = 550;
                    node.OffsetY = 250;
                }
                else if (node.ID == "node3")
                {
                    node.OffsetX = 250;
                    node.OffsetY = 250;
                }
                else if (node.ID == "node5")
                {
                    node.OffsetX = 550;
                    node.OffsetY = 400;
                }
                else if (node.ID == "node7")
                {
                    node.OffsetX = 250;
                    node.OffsetY = 400;
                }

                // The centre grid cell at (400,300) is built but never added, which leaves eight
                // nodes.
                if (node.ID != "node4")
                {
                    nodes.Add(node);
                }
                j=j+3;
          
                if (j == 10)
                {
                    
                    j = 1;
                    x = 100;
                    y=y+200;
                }
            }

            var directions = new Direction[] { Direction.Right, Direction.Left, Direction.Top, Direction.Bottom };
            var ports = new string[] { "port1", "port2", "port3", "port4" };
            var targetNodeIds = new string[] { "node0", "node2", "node6", "node8" };
            var sourceNodeIds = new string[] { "node3", "node1", "node7", "node5" };

            int id = 0;
            // Each source is paired with the corner at the same index, for example node3 to node0.
            // The inner loop runs once per direction entry, so each pair gets four connectors with
            // identical settings, connector0 through connector15.
            for (int i = 0; i < sourceNodeIds.Length; i++)
            {
                for (int d = 0; d < directions.Length; d++)
                {
                    var connector = new Connector()
                    {
                        ID = "connector" + id,
                        Type = Segments.Orthogonal,
                        
                        TargetID = targetNodeIds[i],
                        SourceID = sourceNodeIds[i],
                    };
                    connectors.Add(connector);
                    id++;
                }
            }

        }
        #endregion
    }
}
