/*
 * Shows a Syncfusion Blazor diagram where connectors start and end on the same node, with Save and
 * Load buttons. Four nodes each carry one visible port at a different edge. Three of those nodes
 * get a self-referencing connector, one each of orthogonal, straight and bezier type. The two
 * collections are two-way bound to the diagram. Save writes the diagram's serialized state to
 * `data` through the captured component reference, and Load passes that string back.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/SelfDocking")]
    public class SelfDocking : ComponentBase
    {
        /// <summary>
        /// Both collections are replaced by the diagram's `NodesChanged` and `ConnectorsChanged`
        /// callbacks. After user edits, they can hold the diagram's reported collections.
        /// </summary>
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>
        {
        };
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Assigned by the reference capture after rendering, and required by Save and Load.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Filled only by Save, and read by Load.
        /// </summary>
        string data;

        /// <summary>
        /// The layout matches the port-to-port page except for a 500px height. The sequence numbers
        /// must stay unique per call site for Blazor's diffing.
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
            builder.AddAttribute(12, "Height", "500px");
            builder.AddAttribute(13, "Nodes", nodes);
            builder.AddAttribute(14, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddAttribute(15, "Connectors", connectors);
            builder.AddAttribute(16, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            builder.AddComponentReferenceCapture(17, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {

            // node1 is 100 × 100 and centred at (100,300), so it spans x 50 to 150 and y 250 to
            // 350. Its port sits at the middle of the top edge.
            this.nodes.Add(new Node()
            {
                ID = "node1",
                OffsetX = 100,
                OffsetY = 300,
                Width = 100,
                Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
                                {
                                    new PointPort()
                                    {
                                        // Every node names its single port "Port1". The ID only
                                        // needs to be distinct within one node's `Ports`
                                        // collection.
                                        ID = "Port1",
                                        Visibility = PortVisibility.Visible,
                                        Offset = new Point()
                                        {
                                            X = 0.5, Y = 0
                                        },
                                        Height = 20,
                                        Width = 20,
                                    },
                                }
            });

            // node2 at (300,400) uses the same top-middle port as node1 and carries the straight
            // connector.
            this.nodes.Add(new Node()
            {
                ID = "node2",
                OffsetX = 300,
                OffsetY = 400,
                Width = 100,
                Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
                                {
                                    new PointPort()
                                    {
                                        ID = "Port1",
                                        Visibility = PortVisibility.Visible,
                                        Offset = new Point()
                                        {
                                            X = 0.5, Y = 0
                                        },
                                        Height = 20,
                                        Width = 20,
                                    },
                                }
            });
            this.nodes.Add(new Node()
            {
                ID = "node3",
                OffsetX = 500,
                OffsetY = 300,
                Width = 100,
                Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
                                {
                                    new PointPort()
                                    {
                                        // node3's port is at the middle of its left edge, unlike
                                        // the top-edge ports on node1 and node2.
                                        ID = "Port1",
                                        Visibility = PortVisibility.Visible,
                                        Offset = new Point()
                                        {
                                            X = 0, Y = 0.5
                                        },
                                        Height = 20,
                                        Width = 20,
                                    },
                                }
            });
            // node4 has a right-middle port, but no connector names node4. It is drawn alone.
            this.nodes.Add(new Node()
            {
                ID = "node4",
                OffsetX = 700,
                OffsetY = 400,
                Width = 100,
                Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
                                {
                                    new PointPort()
                                    {
                                        ID = "Port1",
                                        Visibility = PortVisibility.Visible,
                                        Offset = new Point()
                                        {
                                            X = 1, Y = 0.5
                                        },
                                        Height = 20,
                                        Width = 20,
                                    },
                                }
            }
    );
            // Each connector uses the same node as source and target and sets no port IDs. The
            // three connectors differ only in segment type, and all share a corner radius of 10.
            this.connectors.Add(new Connector()
            {
                ID = "Connector1",
                SourceID = "node1",
                TargetID = "node1",
                CornerRadius = 10,
                Type = Segments.Orthogonal,

            });
            // This connector on node2 is the straight variant of the same self-loop.
            this.connectors.Add(new Connector()
            {
                ID = "Connector2",
                SourceID = "node2",
                TargetID = "node2",
                CornerRadius = 10,
                Type = Segments.Straight
            });
            // This connector on node3 is the bezier variant. node3's port sits on the left edge
            // rather than the top.
            this.connectors.Add(new Connector()
            {
                ID = "Connector3",
                SourceID = "node3",
                TargetID = "node3",
                CornerRadius = 10,
                Type = Segments.Bezier
            });

    }
        /// <summary>
        /// Captures the diagram's current state, including moves or edits made after the initial
        /// layout.
        /// </summary>
        private void Save()
        {
            data = diagram.SaveDiagram();
        }
        /// <summary>
        /// Awaits the diagram's load of the stored string, so any failure surfaces in this click
        /// handler.
        /// </summary>
        private async Task Load()
        {
            await this.diagram.LoadDiagram(data);
        }
    }
}
