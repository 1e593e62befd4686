/*
 * A routable Blazor page, built by hand in BuildRenderTree, shows a Syncfusion WASM diagram beside
 * a column of buttons. OnInitialized seeds one connector, three nodes and a group that wraps two
 * of those nodes. The buttons clone items chosen by their position in the bound collections and
 * add the copies through the captured diagram reference. Other buttons turn a node or group red
 * inside a BeginUpdate/EndUpdate pair, or save the diagram to a string and load it back. The
 * index-based handlers depend on the order in which OnInitialized adds items.
 */
#nullable disable
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.Nodes
{
    [Route("/Clonning")]
    public class ClonningSample : ComponentBase
    {
        [Inject]
        private IJSRuntime js { get; set; }
        public string ID = "diagram";
        public string Height { get; set; } = "700px";
        /// <summary>
        /// Two-way bound to the diagram. After OnInitialized, indices 0 to 3 hold node6, node4,
        /// node5 and group1, and CloneNode and CloneGroup read them by those positions.
        /// </summary>
        public DiagramObjectCollection<Node> NodeCollection = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Index 0 is connector1, the item CloneConnector copies.
        /// </summary>
        public DiagramObjectCollection<Connector> Connectors = new DiagramObjectCollection<Connector>();

        private double offsetX;
        private double offsetY;
        private double opacity;

        /// <summary>
        /// Assigned by the component reference capture during rendering, so it is null until the
        /// first render and every handler relies on the page having rendered.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Holds the string from the last Save, and Load passes it back. It is null until Save has
        /// run.
        /// </summary>
        string data;

        /// <summary>
        /// Sequence numbers must be fixed for each call site. Each button gets a block of ten
        /// because AddButton uses offsets 0 to 5 from its start number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            AddButton(builder, 10, "add", "CloneNode", EventCallback.Factory.Create<MouseEventArgs>(this, CloneNode));
            AddButton(builder, 20, "add", "CloneGroup", EventCallback.Factory.Create<MouseEventArgs>(this, CloneGroup));
            AddButton(builder, 30, "add", "CloneConnector", EventCallback.Factory.Create<MouseEventArgs>(this, CloneConnector));
            AddButton(builder, 40, "add", "Chahngenodeshape", EventCallback.Factory.Create<MouseEventArgs>(this, Chahngenodeshape));
            AddButton(builder, 50, "add", "Changegroup", EventCallback.Factory.Create<MouseEventArgs>(this, Changegroup));
            // Save and Load pass a null id, so their buttons get no id attribute.
            AddButton(builder, 60, null, "Save", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            AddButton(builder, 70, null, "Load", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.AddMarkupContent(80, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(81, "\r\n");
            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "id", "diagram-space");
            builder.AddAttribute(84, "class", "sb-mobile-diagram");
            builder.AddMarkupContent(85, "\r\n\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(90);
            builder.AddAttribute(91, "Width", "100%");
            builder.AddAttribute(92, "Height", "500px");
            builder.AddAttribute(93, "Connectors", Connectors);
            // When the diagram reports a changed collection, the field is replaced, so later index
            // lookups read the diagram's collection.
            builder.AddAttribute(94, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => Connectors = value));
            builder.AddAttribute(95, "Nodes", NodeCollection);
            builder.AddAttribute(96, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => NodeCollection = value));
            builder.AddComponentReferenceCapture(97, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(98, "\r\n");
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence through sequence + 5. When id is null, sequence + 3 is skipped, which is
        /// allowed because sequence numbers only need to increase.
        /// </summary>
        private static void AddButton(RenderTreeBuilder builder, int sequence, string id, string value, EventCallback<MouseEventArgs> onClick)
        {
            builder.AddMarkupContent(sequence, "\r\n    ");
            builder.OpenElement(sequence + 1, "input");
            builder.AddAttribute(sequence + 2, "type", "button");
            if (id != null)
            {
                builder.AddAttribute(sequence + 3, "id", id);
            }
            builder.AddAttribute(sequence + 4, "value", value);
            builder.AddAttribute(sequence + 5, "onclick", onClick);
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // A free connector with no source or target node, drawn as one straight segment from
            // (100, 10) to (200, 100).
            Connector connector1 = new Connector()
            {
                ID="connector1",
                SourcePoint = new Point() { X = 100, Y =10 },
                TargetPoint = new Point() { X = 200, Y = 100 },
                Type = Segments.Straight,
            };
            Connectors.Add(connector1);

            Node node6 = new Node() { ID = "node6", OffsetX = 100, OffsetY = 200, Height = 100, Width = 100, Annotations = new DiagramObjectCollection<ShapeAnnotation> { new ShapeAnnotation { Content = "node6" } } };
            // The port offset is a fraction of the node's size: (1, 0.5) puts it on the right
            // edge, halfway down.
            node6.Ports = new DiagramObjectCollection<PointPort> {new PointPort
            { ID="Default",Visibility=PortVisibility.Visible, Offset = new Point(){ X = 1, Y = 0.5}, Height = 20, Width = 20, Shape = PortShapes.Path, PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200"}
            };

            node6.Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Decision };
            NodeCollection.Add(node6);

            Node node4 = new Node() { OffsetX = 100, OffsetY = 200, Height = 100, Width = 100};
            node4.ID = "node4";
            node4.Ports = new DiagramObjectCollection<PointPort> {    new PointPort
            { ID="Default",Visibility=PortVisibility.Visible, Offset = new Point(){ X = 1, Y = 0.5}, Height = 20, Width = 20, Shape = PortShapes.Path, PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200"}
            };
            NodeCollection.Add(node4);
            Node node5 = new Node() { OffsetX = 400, OffsetY = 300, Height = 100, Width = 100, Annotations = new DiagramObjectCollection<ShapeAnnotation> { new ShapeAnnotation { Content = "node5" } } };
            node5.ID = "node5";
            node5.Ports = new DiagramObjectCollection<PointPort> {new PointPort
            { ID="Default",Visibility=PortVisibility.Visible, Offset = new Point(){ X = 1, Y = 0.5}, Height = 20, Width = 20, Shape = PortShapes.Path, PathData = "M100,200 C100,100 250,100 250,200 S400,300 400,200"}
            };
            NodeCollection.Add(node5);

            // Children are named by ID string, so node4 and node5 must already be in the
            // collection under those IDs. This is why the group is built after them.
            Group group1 = new Group()
            {
                ID = "group1",
                Children = new string[] { "node4", "node5" },
                OffsetX = 300,
                OffsetY = 300,
                Annotations = new DiagramObjectCollection<ShapeAnnotation>
                {
                    new ShapeAnnotation { Content = "Group1" }
                }
            };

            group1.Ports = new DiagramObjectCollection<PointPort> { new PointPort
            { ID="Default",Visibility=PortVisibility.Visible, Offset = new Point(){ X = 1, Y = 0.5}, Height = 20, Width = 20 }
            };

            // Added last, so group1 sits at index 3.
            NodeCollection.Add(group1);
        }

        public async Task CloneNode()
        {
            // The cast uses as, so clone is null if the copy is not a Node. The copy is added
            // through the diagram rather than through NodeCollection.Add.
            Node clone = NodeCollection[0].Clone() as Node;

            await diagram.AddDiagramElements(new DiagramObjectCollection<NodeBase> { clone });

        }
        public async Task CloneGroup()
        {
            Node node4Clone = NodeCollection[1].Clone() as Node;
            Node node5Clone = NodeCollection[2].Clone() as Node;
            // A copied group would still name node4 and node5 as children. The next line points it
            // at the clones' IDs, so the new group wraps the copies rather than the originals.
            Node group = NodeCollection[3].Clone() as Node;

            (group as Group).Children = new string[] { node4Clone.ID, node5Clone.ID };
            // The children come before the group in this collection.
            await diagram.AddDiagramElements(new DiagramObjectCollection<NodeBase> { node4Clone, node5Clone, group });
        }
        public async Task CloneConnector()
        {
            var conn = Connectors[0].Clone() as Connector;
            // New end points make the copy run horizontally from (100, 100) to (200, 100) instead
            // of lying on top of connector1.
            conn.SourcePoint = new Point() { X = 100, Y = 100 };
            conn.TargetPoint = new Point() { X = 200, Y = 100 };
            // A connector fits in this collection because the collection is typed to NodeBase.
            await diagram.AddDiagramElements(new DiagramObjectCollection<NodeBase> { conn });
        }

        public async Task Chahngenodeshape()
        {
            // Style edits between BeginUpdate and EndUpdate are applied together when EndUpdate is
            // awaited. Index 4 is the first clone added; before any clone, node6 itself turns red.
            diagram.BeginUpdate();
            NodeCollection[NodeCollection.Count > 4 ? 4 : 0].Style.Fill = "Red";
            await diagram.EndUpdate();
        }
        /// <summary>
        /// Enumerable.Last with a predicate throws InvalidOperationException if no item in the
        /// collection is a Group.
        /// </summary>
        public async Task Changegroup()
        {
            diagram.BeginUpdate();
            // The last group: the latest clone of group1 once CloneGroup has run, else group1.
            NodeCollection.Last(node => node is Group).Style.Fill = "Red";
            await diagram.EndUpdate();
        }

        private void Save()
        {
            // The result is kept only in this field, and each Save overwrites the previous one.
            data = diagram.SaveDiagram();
        }
        private async Task Load()
        {
            // Restores whatever Save last stored. Nothing outlives this component instance.
            await diagram.LoadDiagram(data);
        }
    }
}
