// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the settings children of the diagram, which hand their values to it.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>The diagram's view: it shows the diagram moved by the offsets and scaled by the zoom.</summary>
    public class ScrollSettings : ComponentBase
    {
        [CascadingParameter] internal SfDiagramWasm Parent { get; set; }
        [Parameter] public double HorizontalOffset { get; set; }
        [Parameter] public EventCallback<double> HorizontalOffsetChanged { get; set; }
        [Parameter] public double VerticalOffset { get; set; }
        [Parameter] public EventCallback<double> VerticalOffsetChanged { get; set; }
        [Parameter] public double CurrentZoom { get; set; } = 1;
        [Parameter] public EventCallback<double> CurrentZoomChanged { get; set; }
        [Parameter] public double MinZoom { get; set; } = 0.2;
        [Parameter] public EventCallback<double> MinZoomChanged { get; set; }
        [Parameter] public double MaxZoom { get; set; } = 30;
        [Parameter] public EventCallback<double> MaxZoomChanged { get; set; }
        [Parameter] public ScrollLimit ScrollLimit { get; set; }
        [Parameter] public EventCallback<ScrollLimit> ScrollLimitChanged { get; set; }
        [Parameter] public bool CanAutoScroll { get; set; }
        [Parameter] public EventCallback<bool> CanAutoScrollChanged { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            Parent.Refresh(this);
            await SetView(HorizontalOffset, VerticalOffset, CurrentZoom);
        }

        /// <summary>Multiplies the zoom by the factor; the focus point, a point of the diagram, stays where it is in the view.</summary>
        internal Task Zoom(double factor, Point focusPoint)
        {
            var zoom = Bounded(CurrentZoom * factor);
            return SetView(HorizontalOffset + focusPoint.X * (CurrentZoom - zoom), VerticalOffset + focusPoint.Y * (CurrentZoom - zoom), zoom);
        }

        internal Task Pan(double horizontalOffset, double verticalOffset) =>
            SetView(HorizontalOffset + horizontalOffset, VerticalOffset + verticalOffset, CurrentZoom);

        double Bounded(double zoom) => Math.Min(Math.Max(zoom, MinZoom), MaxZoom);

        /// <summary>Takes the view, its zoom within MinZoom and MaxZoom, its offsets within the content for ScrollLimit.Diagram, and reports each value that changed.</summary>
        async Task SetView(double horizontalOffset, double verticalOffset, double zoom)
        {
            zoom = Bounded(zoom);
            if (ScrollLimit == ScrollLimit.Diagram && Parent != null) (horizontalOffset, verticalOffset) = Parent.Limit(horizontalOffset, verticalOffset, zoom);
            if (zoom != CurrentZoom) await CurrentZoomChanged.InvokeAsync(CurrentZoom = zoom);
            if (horizontalOffset != HorizontalOffset) await HorizontalOffsetChanged.InvokeAsync(HorizontalOffset = horizontalOffset);
            if (verticalOffset != VerticalOffset) await VerticalOffsetChanged.InvokeAsync(VerticalOffset = verticalOffset);
        }
    }

    /// <summary>The grid of the diagram: its constraints say which lines show.</summary>
    public class SnapSettings : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public GridType GridType { get; set; }
        [Parameter] public SnapConstraints Constraints { get; set; } = SnapConstraints.All;
        [Parameter] public EventCallback<SnapConstraints> ConstraintsChanged { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void OnParametersSet() => Parent.Refresh(this);

        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
    }
}
