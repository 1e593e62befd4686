/*
 * Renders a 1000-by-1000-pixel Syncfusion SfDiagram of 100 nodes placed along a sine wave, each
 * with one text annotation showing "Node" and its index. OnInitialized fills the nodes collection
 * before the first render. BuildRenderTree binds it to the diagram's Nodes parameter, and a
 * reference capture keeps the rendered diagram in a field.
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
    [Route("/DiagramWrapper100NodesWithLabel")]
    public class _100NodesWithLabel : ComponentBase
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
            builder.AddComponentReferenceCapture(4, value => diagram = (SfDiagram)value);
            builder.CloseComponent();
        }

        protected override async void OnInitialized()
        {
            int i;
            for (i = 0; i < 100; i++)
            {
                // x steps 20 px per node from 10 to 1990. y = 260 + 250·sin(πi/22.5) swings
                // between about 10 and 510 with a 45-node period, so node 0 sits at (10, 260).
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
                                // Label Ids reuse the node index, so node 7 carries annotation
                                // "label7" with the text "Node7".
                                Id = "label" + i,
                                Content = "Node" + i,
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

        #endregion

    }
}
