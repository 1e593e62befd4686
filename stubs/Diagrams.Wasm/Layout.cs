// Stand-in for the outside diagram library, written from the project's calls: the settings components
// that bind a data source to the diagram and lay out its nodes automatically.
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Diagrams.Wasm.Internal;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public enum LayoutType { HierarchicalTree, OrganizationalChart, MindMap }
    public enum LayoutOrientation { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public enum BranchTypes { Left, Right, SubLeft, SubRight, Root }

    /// <summary>Makes the diagram's nodes and connectors from a list: Id and ParentId name the rows' fields.</summary>
    public class DataSourceSettings : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public object DataSource { get; set; }
        [Parameter] public string Id { get; set; }
        [Parameter] public string ParentId { get; set; }
        /// <summary>A data manager that hands the rows on.</summary>
        [Parameter] public RenderFragment ChildContent { get; set; }

        object bound;

        protected override async Task OnParametersSetAsync()
        {
            Parent.DataSourceSettings = this;
            // A new list rebuilds the diagram; a list changed in place waits for RefreshDataSource.
            if (ReferenceEquals(DataSource, bound)) return;
            bound = DataSource;
            await Parent.RefreshDataSource();
        }

        /// <summary>Rows handed on by a data manager: the diagram is made from them.</summary>
        internal Task Bind(object rows)
        {
            DataSource = rows;
            return OnParametersSetAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);

        /// <summary>The row's field as text; a JSON row's member, null when it is null.</summary>
        internal string Field(object row, string name) => row is JsonElement json
            ? (json.TryGetProperty(name, out var value) && value.ValueKind != JsonValueKind.Null ? value.ToString() : null)
            : row.GetType().GetProperty(name)?.GetValue(row)?.ToString();
    }

    /// <summary>Places the diagram's nodes; runs at first and again whenever one of its values changes.</summary>
    public class Layout : ComponentBase
    {
        [CascadingParameter] SfDiagramWasm Parent { get; set; }
        [Parameter] public LayoutType Type { get; set; }
        [Parameter] public LayoutOrientation Orientation { get; set; }
        [Parameter] public EventCallback<LayoutOrientation> OrientationChanged { get; set; }
        [Parameter] public int HorizontalSpacing { get; set; }
        [Parameter] public EventCallback<int> HorizontalSpacingChanged { get; set; }
        [Parameter] public int VerticalSpacing { get; set; }
        [Parameter] public EventCallback<int> VerticalSpacingChanged { get; set; }
        [Parameter] public HorizontalAlignment HorizontalAlignment { get; set; }
        [Parameter] public EventCallback<HorizontalAlignment> HorizontalAlignmentChanged { get; set; }
        [Parameter] public VerticalAlignment VerticalAlignment { get; set; }
        [Parameter] public EventCallback<VerticalAlignment> VerticalAlignmentChanged { get; set; }
        /// <summary>Id of the node the tree grows from.</summary>
        [Parameter] public string Root { get; set; }
        /// <summary>Id of the node that keeps its place when the layout runs again.</summary>
        [Parameter] public string FixedNode { get; set; }
        /// <summary>Asked for each parent of an organizational chart how to arrange its children.</summary>
        [Parameter] public Func<IDiagramObject, TreeInfo, TreeInfo> GetLayoutInfo { get; set; }
        /// <summary>Asked for each child of a mind map's root on which side it goes.</summary>
        [Parameter] public Func<IDiagramObject, BranchTypes> GetBranch { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        internal LayoutMargin Margin;
        object applied;

        protected override Task OnParametersSetAsync() => Update();

        internal Task Update()
        {
            var values = (Type, Orientation, HorizontalSpacing, VerticalSpacing, HorizontalAlignment, VerticalAlignment, Root, FixedNode,
                Margin?.Left, Margin?.Top, Margin?.Right, Margin?.Bottom);
            if (values.Equals(applied)) return Task.CompletedTask;
            applied = values;
            Parent.Layout = this;
            return Parent.DoLayout();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<Layout>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "IsFixed", true);
            builder.AddAttribute(3, "ChildContent", ChildContent);
            builder.CloseComponent();
        }
    }

    /// <summary>Room the layout leaves between the diagram's edges and the nodes.</summary>
    public class LayoutMargin : ComponentBase
    {
        [CascadingParameter] Layout Parent { get; set; }
        [Parameter] public double Top { get; set; }
        [Parameter] public EventCallback<double> TopChanged { get; set; }
        [Parameter] public double Bottom { get; set; }
        [Parameter] public EventCallback<double> BottomChanged { get; set; }
        [Parameter] public double Right { get; set; }
        [Parameter] public EventCallback<double> RightChanged { get; set; }
        [Parameter] public double Left { get; set; }
        [Parameter] public EventCallback<double> LeftChanged { get; set; }

        protected override Task OnParametersSetAsync()
        {
            Parent.Margin = this;
            return Parent.Update();
        }
    }
}
