// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the page of the diagram, which the diagram draws under its content.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>The size of a page, turned by the orientation; one page, or as many as cover the content.</summary>
    public class PageSettings : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public double? Width { get; set; }
        [Parameter] public EventCallback<double?> WidthChanged { get; set; }
        [Parameter] public double? Height { get; set; }
        [Parameter] public EventCallback<double?> HeightChanged { get; set; }
        [Parameter] public PageOrientation Orientation { get; set; }
        [Parameter] public EventCallback<PageOrientation> OrientationChanged { get; set; }
        [Parameter] public bool MultiplePage { get; set; }
        [Parameter] public EventCallback<bool> MultiplePageChanged { get; set; }
        [Parameter] public bool ShowPageBreaks { get; set; }
        [Parameter] public EventCallback<bool> ShowPageBreaksChanged { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void OnParametersSet() => Parent.Refresh(this);

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) =>
            builder.AddContent(0, ChildContent);
    }

    /// <summary>The colour and the image of each page.</summary>
    public class Background : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public string Source { get; set; }
        [Parameter] public EventCallback<string> SourceChanged { get; set; }
        [Parameter] public Scale Scale { get; set; }
        [Parameter] public EventCallback<Scale> ScaleChanged { get; set; }
        [Parameter] public ImageAlignment Align { get; set; }
        [Parameter] public EventCallback<ImageAlignment> AlignChanged { get; set; }
        [Parameter] public string Color { get; set; }
        [Parameter] public EventCallback<string> ColorChanged { get; set; }

        protected override void OnParametersSet() => Parent.Refresh(this);
    }

    /// <summary>The space kept free at each side of a page.</summary>
    public class PageMargin : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public double Left { get; set; }
        [Parameter] public EventCallback<double> LeftChanged { get; set; }
        [Parameter] public double Right { get; set; }
        [Parameter] public EventCallback<double> RightChanged { get; set; }
        [Parameter] public double Top { get; set; }
        [Parameter] public EventCallback<double> TopChanged { get; set; }
        [Parameter] public double Bottom { get; set; }
        [Parameter] public EventCallback<double> BottomChanged { get; set; }

        protected override void OnParametersSet() => Parent.Refresh(this);
    }
}
