/*
 * Renders a 1000-by-1000-pixel Syncfusion SfDiagram holding 100 nodes laid out along a sine wave.
 * OnInitialized fills the nodes collection once, before the first render. BuildRenderTree then
 * binds that same collection to the diagram's Nodes parameter.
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
    [Route("/DiagramWrapper100Nodes")]
    public class _100Nodes : ComponentBase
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
            // After rendering, the captured SfDiagram instance is stored in the diagram field.
            builder.AddComponentReferenceCapture(4, value => diagram = (SfDiagram)value);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            int i;
            for (i = 0; i < 100; i++)
            {
                // Each node sits 20 px right of the previous one, so x runs from 10 to 1990. The y
                // value is 260 + 250·sin(πi/22.5), which repeats every 45 nodes between about 10
                // and 510: i = 0 gives y = 260, and i = 11 gives about 510.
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
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
        }
        #endregion

        #region Private
        private SfDiagram diagram;

        private ObservableCollection<DiagramNode> nodes = new ObservableCollection<DiagramNode>();

        #endregion

    }
}
