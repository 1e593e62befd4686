/*
 * Renders a Syncfusion SfDiagram of 100 sine-wave nodes and 85 connectors, each carrying one text
 * annotation. OnInitialized creates the nodes first, each labelled "Node" plus its index. It then
 * creates the connectors, which take their endpoints from nodes by index and are labelled
 * "Connector" plus their index. BuildRenderTree binds both collections to the diagram and captures
 * the diagram instance into a field.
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
    [Route("/DiagramWrapper100NodesConnectorsWithLabel")]
    public class _100NodesConnectorsWithLabel : ComponentBase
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
            builder.AddComponentReferenceCapture(5, value => diagram = (SfDiagram)value);
            builder.CloseComponent();
        }

        protected override async void OnInitialized()
        {
            int i;
            for (i = 0; i < 100; i++)
            {
                // Positions follow x = 10 + 20i and y = 260 + 250·sin(πi/22.5), so node 0 is at
                // (10, 260) and node 11 is near (230, 510). The annotation Id "label" + i keeps
                // each node label Id distinct.
                nodes.Add(
                    new DiagramNode()
                    {
                        Id = "node" + i,
                        OffsetX = (10 + i * 20),
                        OffsetY = 10 + 250 + 250 * Math.Sin(Math.PI * i / (22.5)),
                        Width = 42,
                        Height = 16,
                        Annotations = new ObservableCollection<DiagramNodeAnnotation>
                        {
                            new DiagramNodeAnnotation()
                            {
                                Id = "label" + i,
                                Content = "Node" + i,
                            },
                        }
                    }
                );
            }
            // This loop runs only after all 100 nodes exist, since it reads nodes[i + 15].
            // Stopping at 85 caps that index at 99, so connector 84 joins node84 to node99.
            for (i = 0; i < 85; i++)
            {
                connectors.Add(
                    new DiagramConnector()
                    {
                        Id = "connector" + i,
                        SourceID = nodes[i].Id,
                        TargetID = nodes[i + 15].Id,
                        Annotations = new ObservableCollection<DiagramConnectorAnnotation>
                        {
                            new DiagramConnectorAnnotation()
                                {
                                    // Connector label Ids use the "ConnectorLabel" prefix, so they
                                    // never collide with the node label Ids "label" + i.
                                    Id = "ConnectorLabel" + i,
                                    Content = "Connector" + i,
                                },
                        }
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

        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        private ObservableCollection<DiagramNode> nodes = new ObservableCollection<DiagramNode>();
        private ObservableCollection<DiagramConnector> connectors = new ObservableCollection<DiagramConnector>();

        #endregion

    }
}
