// Stand-in for the outside list view library (namespace Syncfusion.Blazor.Lists), written from the
// project's calls: the settings children that hand the list view its fields and its item template.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Lists
{
    /// <summary>Names the item fields: Text is shown when there is no template, GroupBy groups the rows.</summary>
    public class ListViewFieldSettings<TValue> : ComponentBase
    {
        [CascadingParameter] SfListView<TValue> Parent { get; set; }
        [Parameter] public string Id { get; set; }
        [Parameter] public string Text { get; set; }
        [Parameter] public string GroupBy { get; set; }

        protected override void OnParametersSet()
        {
            Parent.Fields = this;
            Parent.Refresh();
        }
    }

    public class ListViewTemplates<TValue> : ComponentBase
    {
        [CascadingParameter] SfListView<TValue> Parent { get; set; }
        [Parameter] public RenderFragment<TValue> Template { get; set; }

        protected override void OnParametersSet()
        {
            Parent.Templates = this;
            Parent.Refresh();
        }
    }
}
