/*
 * Renders a Syncfusion SfDiagram with the same 100 sine-wave nodes plus 85 connectors, each
 * linking a node to the node 15 positions later. OnInitialized builds the nodes first and the
 * connectors second, because each connector looks up its endpoints by index in the nodes
 * collection. BuildRenderTree binds both collections to the diagram.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Diagrams;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.DiagramWrapper
{
    [Route("/DiagramWrapper100NodesConnectors")]
    public class _100NodesConnectors : ComponentBase
    {
        #region Public
        #endregion

        #region Protected
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfDiagram>(0);
            builder.AddAttribute(1, "Width", "1000px");
            builder.AddAttribute(2, "Height", "1000px");
            builder.AddAttribute(3, "Nodes", nodes);
            builder.AddAttribute(4, "Connectors", connectors);
            // The sequence number here is 5 because the Connectors attribute takes slot 4. After
            // rendering, the captured SfDiagram instance is stored in diagram.
            builder.AddComponentReferenceCapture(5, value => diagram = (SfDiagram)value);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            int i;
            for (i = 0; i < 100; i++)
            {
                nodes.Add(
                    new DiagramNode()
                    {
                        Id = "node" + i,
                        OffsetX = (10 + i * 20),
                        OffsetY = 10 + 250 + 250 * Math.Sin(Math.PI * i / (22.5)),
                        Width = 42,
                        Height = 16,
                    }
                );
            }
            // The loop stops at 85 so the target index i + 15 reaches at most 99, the last node.
            // Connector 0 joins node0 to node15, and connector 84 joins node84 to node99.
            for (i = 0; i < 85; i++)
            {
                connectors.Add(
                    new DiagramConnector()
                    {
                        Id = "connector" + i,
                        SourceID = nodes[i].Id,
                        TargetID = nodes[i + 15].Id,
                    }
                );
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
        }
        #endregion

        #region Private
        private SfDiagram diagram;

        private ObservableCollection<DiagramNode> nodes = new ObservableCollection<DiagramNode>();
        private ObservableCollection<DiagramConnector> connectors = new ObservableCollection<DiagramConnector>();

        #endregion

    }
}
