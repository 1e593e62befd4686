// Stand-in for the outside diagram library, written from the project's calls: the templates placed
// inside the diagram, which the diagram draws its HTML nodes and template user handles with.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public class DiagramTemplates : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public RenderFragment<Node> NodeTemplate { get; set; }
        [Parameter] public RenderFragment<UserHandle> UserHandleTemplate { get; set; }

        protected override void OnParametersSet()
        {
            Parent.Refresh(this);
        }
    }
}
