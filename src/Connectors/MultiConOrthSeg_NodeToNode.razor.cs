/*
 * Shows Save and Load buttons above a 1000px Syncfusion WASM diagram whose node and connector
 * collections are two-way bound to this component's fields. OnInitialized fills those collections
 * before the first render: sixteen nodes and eight source–target pairs, each pair joined by four
 * orthogonal connectors. Rendering captures the diagram instance into a field. Save and Load go
 * through that reference, so both depend on the first render having run. Load replays the string
 * kept by the most recent Save.
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/MultipleConnectorOrthoSegment/NodeToNode")]
    public class MultiConOrthSeg_NodeToNode : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture during rendering, so it is null until the component has
        /// rendered once.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Holds the string from the latest Save; until Save is clicked it is null, and Load passes
        /// it on unchanged.
        /// </summary>
        string data;
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// The sequence numbers 0 to 17 identify each frame position for render diffing, so they
        /// must stay fixed and in increasing order when markup is edited.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "input");
            __builder.AddAttribute(1, "type", "button");
            __builder.AddAttribute(2, "value", "Save");
            __builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action(this.Save)));
            __builder.CloseElement();
            __builder.AddMarkupContent(4, "\r\n");
            __builder.OpenElement(5, "input");
            __builder.AddAttribute(6, "type", "button");
            __builder.AddAttribute(7, "value", "Load");
            __builder.AddAttribute(8, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.Load)));
            __builder.CloseElement();
            __builder.AddMarkupContent(9, "\r\n\r\n");
            __builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(10);
            __builder.AddAttribute(11, "Width", "1000px");
            __builder.AddAttribute(12, "Height", "1000px");
            __builder.AddAttribute(13, "Nodes", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(this.nodes));
            // The callback replaces the nodes field with the collection the diagram reports, so
            // changes made inside the diagram flow back into this component.
            __builder.AddAttribute(14, "NodesChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(this, __value => nodes = __value, nodes))));
            __builder.AddAttribute(15, "Connectors", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>>(this.connectors));
            __builder.AddAttribute(16, "ConnectorsChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>>(this, __value => connectors = __value, connectors))));
            // Runs after the diagram component is created, giving Save and Load the instance they
            // call into.
            __builder.AddComponentReferenceCapture(17, (__value) => { diagram = (Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm)__value; });
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // num steps 1, 4, 7 across a row and is reset at 10, so X runs 100, 400, 700 per row
            // while top grows by 200 for each new row.
            var num = 1;
            var top = 100;
            var left = 100;
            Direction[] directions = { Direction.Left, Direction.Right, Direction.Top, Direction.Bottom };
            string[] targetId = { "node3", "node1", "node7", "node5", "node13", "node14", "node15", "node16" };
            string[] sourceId = { "node0", "node2", "node6", "node8", "node9", "node10", "node11", "node12" };
            // Trace: j=0 is at (100,100), j=2 at (700,100), j=3 starts the row at y=300, and j=8
            // lands at (700,500), after which num is reset to 1.
            for (var j = 0; j < 9; j++)
            {
                Node node = new Node();
                node.ID = "node" + j.ToString();
                node.OffsetX = num * left;
                node.OffsetY = top;
                node.Width = 50;
                node.Height = 50;
                DiagramObjectCollection<PointPort> ports = new DiagramObjectCollection<PointPort>();
                // Offsets are fractions of the node size: (0, 0.5) is the middle of the left edge,
                // and the other three ports are the top, right and bottom midpoints.
                ports.Add(new PointPort() { ID = "Port1", Offset = new Point() { X = 0, Y = 0.5 } });
                ports.Add(new PointPort() { ID = "Port2", Offset = new Point() { X = 0.5, Y = 0 } });
                ports.Add(new PointPort() { ID = "Port3", Offset = new Point() { X = 1, Y = 0.5 } });
                ports.Add(new PointPort() { ID = "Port4", Offset = new Point() { X = 0.5, Y = 1 } });
                node.Ports = ports;
                // These four IDs are the loop's targets and are moved off the grid into a 2×2
                // block between x 250–550 and y 250–400.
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

                // node4 is built but never added, so no node has that ID and no connector refers
                // to it.
                if (node.ID != "node4")
                    nodes.Add(node);
                num += 3;
                if (num == 10)
                {
                    num = 1;
                    left = 100;
                    top = top + 200;
                }
            }
            // These nodes have no ports, and their IDs start at 9, so they cannot clash with the
            // loop's node0 to node8.
            nodes.Add(new Node() { ID = "node9", OffsetX = 100, OffsetY = 700, Width = 50, Height = 50 });
            nodes.Add(new Node() { ID = "node10", OffsetX = 700, OffsetY = 700, Width = 50, Height = 50 });
            nodes.Add( new Node() { ID = "node11", OffsetX = 100, OffsetY = 1000, Width = 50, Height = 50 });
            nodes.Add( new Node() { ID = "node12", OffsetX = 700, OffsetY = 900, Width = 50, Height = 50 });
            nodes.Add( new Node() { ID = "node13", OffsetX = 300, OffsetY = 700, Width = 50, Height = 50 });
            nodes.Add( new Node() { ID = "node14", OffsetX = 450, OffsetY = 700, Width = 50, Height = 50 });
            nodes.Add( new Node() { ID = "node15", OffsetX = 100, OffsetY = 850, Width = 50, Height = 50 });
            nodes.Add( new Node() { ID = "node16", OffsetX = 700, OffsetY = 1150, Width = 50, Height = 50 });

            // The loop left num at 1, so the 8 pairs × 4 directions give the IDs connector1 to
            // connector32.
            for (var i = 0; i < sourceId.Length; i++)
            {
                for (var s = 0; s < directions.Length; s++)
                {
                    // Sources and targets are matched by array index, for example node0→node3 and
                    // node9→node13. The four connectors of a pair differ only in their first
                    // segment.
                    Connector connector = new Connector()
                    {
                        ID = "connector" + num.ToString(),
                        Type = Segments.Orthogonal,
                        TargetID = targetId[i],
                        SourceID = sourceId[i],
                        Segments = new DiagramObjectCollection<ConnectorSegment>() {
                                    new OrthogonalSegment() {
                                        // Each connector's first leg runs 50 units left, right, up
                                        // or down, so one pair shows four distinct orthogonal
                                        // routes.
                                        Type=Segments.Orthogonal,Direction = directions[s],Length=50}
                        },
                        TargetPadding = 20,
                        SourcePadding = 20
                    };
                    connectors.Add(connector);
                    num++;
                }
            }
        }

        void Save()
        {
            // Overwrites any earlier saved state; only the latest save is kept.
            data = diagram.SaveDiagram();
        }

        async Task Load()
        {
            // Reloads the diagram from the string of the last Save, replacing what is currently
            // shown.
            await diagram.LoadDiagram(data);
        }
    }
}
