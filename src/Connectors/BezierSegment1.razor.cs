/*
 * Defines a routed page with Save and Load buttons above a 1000 by 500 pixel diagram that is bound
 * two-way to a node collection and a connector collection. OnInitialized fills those collections
 * before the first render with four nodes, each carrying one visible port, and four free-standing
 * Bezier connectors. The connectors show three ways to shape a curve: library-chosen control
 * points, absolute control points, and angle-and-distance vectors. Save stores the diagram's
 * serialized text in a field, and Load hands that same text back. Load therefore only has saved
 * content after Save has run.
 */
#pragma warning disable BL0005

using System;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/BezierSegment1")]
    public class BezierSegment1 : ComponentBase
    {
        /// <summary>
        /// Handed to the diagram as its Connectors parameter. OnInitialized replaces this instance
        /// rather than adding to it, and the ConnectorsChanged callback may reassign it again.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree. It is set only after the diagram has
        /// rendered, which is why Save and Load can use it from the button clicks without a null
        /// check.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Blazor diffs renders by the constant sequence numbers 0 to 17. Each must stay unique and
        /// in order, so an inserted attribute needs a new number rather than a renumbering.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "input");
            __builder.AddAttribute(1, "type", "button");
            __builder.AddAttribute(2, "value", "Save");
            // EventCallback.Factory.Create binds the click to Save on this component, so Blazor
            // re-renders the page after the handler returns.
            __builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Save));
            __builder.CloseElement();
            __builder.AddMarkupContent(4, "\r\n");
            __builder.OpenElement(5, "input");
            __builder.AddAttribute(6, "type", "button");
            __builder.AddAttribute(7, "value", "Load");
            __builder.AddAttribute(8, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Load));
            __builder.CloseElement();
            __builder.AddMarkupContent(9, "\r\n");
            __builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(10);
            __builder.AddAttribute(11, "Width", "1000px");
            __builder.AddAttribute(12, "Height", "500px");
            __builder.AddAttribute(13, "Nodes", nodes);
            // The ChangedEvent pair forms a two-way binding: when the diagram raises NodesChanged,
            // the lambda writes the new collection back into the nodes field.
            __builder.AddAttribute(14, "NodesChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => nodes = __value, nodes))));
            __builder.AddAttribute(15, "Connectors", connectors);
            __builder.AddAttribute(16, "ConnectorsChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Connector>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => connectors = __value, connectors))));
            // Runs on each render where the child component exists and stores the live
            // SfDiagramWasm instance used by Save and Load.
            __builder.AddComponentReferenceCapture(17, (__value) => {
                diagram = (Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm)__value;
            }
            );
            __builder.CloseComponent();
        }

    /// <summary>
    /// Runs before the first render, so the diagram's first render already receives these four
    /// nodes and four connectors.
    /// </summary>
    protected override void OnInitialized()
    {
        nodes.Add(
            new Node()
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
                        // Each node gives its only port the same ID, Port1. No connector refers to
                        // a port, so the ports are visual only.
                        ID="Port1",
                        Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
                        Offset=new Point(){X=.5,Y=0},
                        Height=20,
                        Width=20
                    }
                }
            });
        nodes.Add(
            new Node()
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
                        ID="Port1",
                        Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
                        Offset=new Point(){X=.5,Y=0},
                        Height=20,
                        Width=20
                    }
                }
            });
        nodes.Add(
            new Node()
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
                        ID="Port1",
                        Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
                        Offset=new Point(){X=0,Y=.5},
                        Height=20,
                        Width=20
                    }
                }
            });
        nodes.Add(
            new Node()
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
                        ID="Port1",
                        Visibility=Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
                        Offset=new Point(){X=1,Y=.5},
                        Height=20,
                        Width=20
                    }
                }
            });

        #region "Connectors segment"
        // Assigning a new collection discards the one created by the field initializer. That is
        // harmless here because nothing has rendered yet.
        connectors = new DiagramObjectCollection<Connector>()
               {
                   new Connector()
                   {
                       // No SourceID or TargetID is set on any connector, so each one is
                       // positioned only by its SourcePoint and TargetPoint.
                       ID="Connector1",
                       SourcePoint=new Point(){X=100,Y=400},
                       TargetPoint=new Point(){X=200,Y=500},
                       CornerRadius=10,
                       Type=Segments.Bezier,
                       Segments=new DiagramObjectCollection<ConnectorSegment>()
                       {
                           new BezierSegment()
                           {
                               // This segment sets no Point or Vector, so the diagram chooses the
                               // control points itself. The CornerRadius above is the only other
                               // shaping value.
                               Type=Segments.Bezier,
                           }
                       }
                   },
                   new Connector()
                   {
                       ID="Connector2",
                       SourcePoint=new Point(){X= 100,Y= 200},
                       TargetPoint=new Point(){X=250,Y=200},
                       Type =Segments.Bezier,
                       Segments=new DiagramObjectCollection<ConnectorSegment>()
                       {
                           new BezierSegment()
                           {
                               // The control points are absolute. Both have Y=75 while the ends
                               // lie at Y=200, so the curve bends 125 units toward the top of the
                               // canvas between X=100 and X=250.
                               Type=Segments.Bezier,
                               Point1=new Point(){X=125,Y=75},
                               Point2=new Point(){X=225,Y=75}
                           }
                       }
                   },
                   new Connector()
                   {
                       ID="Connector3",
                       SourcePoint=new Point(){X= 700,Y= 100},
                       TargetPoint=new Point(){X=800,Y=200},
                       Type =Segments.Bezier,
                       Segments=new DiagramObjectCollection<ConnectorSegment>()
                       {
                           new BezierSegment()
                           {
                               // Each control point is given relative to its end as a 90-degree
                               // direction and a 75-unit distance, instead of as fixed
                               // coordinates.
                               Type=Segments.Bezier,
                               Vector1=new Vector(){Angle=90,Distance=75},
                               Vector2=new Vector(){Angle=90,Distance=75}
                           }
                       }
                   },
                   new Connector()
                   {
                       ID="Connector4",
                       SourcePoint=new Point(){X=400,Y=100},
                       TargetPoint=new Point(){X=501,Y=200},
                       Type=Segments.Bezier,
                       Segments=new DiagramObjectCollection<ConnectorSegment>()
                       {
                           new BezierSegment()
                           {
                               // Like Connector1, this segment has no explicit control data. Its
                               // end points differ from Connector3's only in position, which lets
                               // the two be compared.
                               Type=Segments.Bezier,
                           }
                       }
                   }
               };

        #endregion
    }

    /// <summary>
    /// Stays null until Save runs. It holds only the most recent save.
    /// </summary>
    string data;
    void Save()
    {
        // SaveDiagram returns the whole diagram as a string, overwriting any earlier save.
        data = diagram.SaveDiagram();
    }
    async Task Load()
    {
        // Restores the diagram from the last saved string. The result is awaited, so the handler's
        // re-render follows the load.
        await diagram.LoadDiagram(data);
    }
    }
}
