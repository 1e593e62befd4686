/*
 * Shows a Syncfusion Blazor diagram with Save and Load buttons. It lays out eight nodes, each with
 * four ports, and then joins fixed pairs of nodes with orthogonal connectors from every source
 * port to every target port. The diagram receives the `nodes` and `connectors` collections through
 * two-way bound parameters. `OnInitialized` fills both collections before the first render. Save
 * stores the diagram's serialized state in `data` through the captured component reference, and
 * Load passes that string back to the diagram.
 */
using System;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json;

namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/OrthoSegment/PortToPort")]
    public class OrthSeg_PortToPort : ComponentBase
    {
        /// <summary>
        /// Both collections go to the diagram as parameters, and the `NodesChanged` and
        /// `ConnectorsChanged` callbacks replace them. After an edit, these fields can therefore
        /// hold whatever collection the diagram reported, not the one built in `OnInitialized`.
        /// </summary>
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Set by the reference capture once the diagram component is rendered. Save and Load
        /// dereference it, so they depend on that first render having happened.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Holds the string from the latest Save, which Load hands back to the diagram. Until Save
        /// runs it keeps the default null of a string field.
        /// </summary>
        string data;

        /// <summary>
        /// The sequence numbers 0 to 17 are fixed literals, one per call site. Blazor diffs the
        /// tree by these numbers, so any added element or attribute needs its own number.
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
            builder.AddMarkupContent(9, "\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "1000px");
            builder.AddAttribute(13, "Nodes", nodes);
            builder.AddAttribute(14, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddAttribute(15, "Connectors", connectors);
            builder.AddAttribute(16, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            // The captured instance is what Save and Load call into.
            builder.AddComponentReferenceCapture(17, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {

            // i is the column multiplier, x the column spacing and y the row Y. Columns fall at X
            // = 100, 400, 700 and rows at Y = 100, 300, 500.
            int i = 1;
            int y = 100;
            int x = 100;

            Direction[] directions = {
                Direction.Right,
                Direction.Left,
                Direction.Top,
                Direction.Bottom,
            };

            string[] ports = {
                "port1",
                "port2",
                "port3",
                "port4",
            };

            // `targets` and `sources` are read in parallel by index k, giving the pairs node3 to
            // node0, node1 to node2, node7 to node6 and node5 to node8. Reordering one array
            // without the other changes which nodes are joined.
            string[] targets = {
                "node0",
                "node2",
                "node6",
                "node8"
            };

            string[] sources = {
                "node3",
                "node1",
                "node7",
                "node5",
            };


            // Nine passes create node0 to node8 in row order. node0 is at (100,100), node1 at
            // (400,100), node2 at (700,100), node3 at (100,300), and so on up to node8 at
            // (700,500).
            for (int j = 0; j < 9; j++)
            {
                // create a node
                Node node = new Node()
                {
                    ID = "node" + j,
                    OffsetX = i * x,
                    OffsetY = y,
                    Width = 50,
                    Height = 50,
                    Ports = new DiagramObjectCollection<PointPort>()
                                {
                                    new PointPort()
                                    {
                                        // Port offsets run from 0 to 1 across the node's bounds.
                                        // port1 is the middle of the left edge, port2 the top
                                        // middle, port3 the right middle and port4 the bottom
                                        // middle.
                                        ID = "port1",
                                        Offset = new Point() { X = 0, Y = 0.5 },
                                        Visibility = PortVisibility.Visible
                                    },
                                    new PointPort()
                                    {
                                        ID = "port2",
                                        Offset = new Point() { X = 0.5, Y = 0 },
                                        Visibility = PortVisibility.Visible
                                    },
                                    new PointPort()
                                    {
                                        ID = "port3",
                                        Offset = new Point() { X = 1, Y = 0.5 },
                                        Visibility = PortVisibility.Visible
                                    },
                                    new PointPort()
                                    {
                                        ID = "port4",
                                        Offset = new Point() { X = 0.5, Y = 1 },
                                        Visibility = PortVisibility.Visible
                                    }
                                }
                };

                // The four edge-middle nodes are pulled inward from the grid. For example, node1
                // moves from (400,100) to (550,250) and node3 from (100,300) to (250,250).
                if (node.ID == "node1")
                {
                    node.OffsetX = 550;
                    node.OffsetY = 250;
                }
                if (node.ID == "node3")
                {
                    node.OffsetX = 250;
                    node.OffsetY = 250;
                }
                if (node.ID == "node5")
                {
                    node.OffsetX = 550;
                    node.OffsetY = 400;
                }
                if (node.ID == "node7")
                {
                    node.OffsetX = 250;
                    node.OffsetY = 400;
                }

                // The centre cell, node4 at (400,300), is built but never added. The diagram
                // therefore gets eight nodes, and no connector names node4.
                if (node.ID != "node4")
                {
                    nodes.Add(node);
                }

                i = i + 3;

                // After three columns i reaches 10 (1, 4, 7, then 10), so it wraps to the first
                // column and y moves down one row.
                if (i == 10)
                {
                    i = 1;
                    x = 100;
                    y = y + 200;
                }
            }
            // Incremented once per innermost pass, so the IDs run connector0 to connector255
            // across 4 × 4 × 4 × 4 iterations and each ID is unique.
            int id = 0;

            // For each node pair, every source port is joined to every target port, including
            // same-named ports such as port1 to port1.
            for (int k = 0; k < sources.Length; k++)
            {
                for (int p1 = 0; p1 < ports.Length; p1++)
                {
                    for (int p2 = 0; p2 < ports.Length; p2++)
                    {
                        for (int d = 0; d < directions.Length; d++)
                        {
                            // create a connector
                            Connector connector = new Connector
                            {
                                ID = "connector" + id,
                                Type = Segments.Orthogonal,
                                TargetID = targets[k],
                                SourceID = sources[k],
                                SourcePortID = ports[p1],
                                TargetPortID = ports[p2],
                            };
                            connectors.Add(connector);
                            id++;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Serializes the diagram as it currently stands, including any changes made in the
        /// browser, not just the initial layout.
        /// </summary>
        private void Save()
        {
            data = diagram.SaveDiagram();
        }
        /// <summary>
        /// Awaits the diagram's load so that any exception from it surfaces in this event handler.
        /// </summary>
        private async Task Load()
        {
            await this.diagram.LoadDiagram(data);
        }
    }
}
