/*
 * Shows a routed diagram page whose scroll and zoom settings live in fields of the page and are
 * bound both ways to a ScrollSettings child of the diagram. Each setting goes down as a parameter
 * paired with a Changed callback, and that callback writes the diagram's new value back into the
 * same field, so the field and the diagram stay in step. Number inputs in a side panel parse their
 * text and write those same fields; their callbacks target this component, so it re-renders and
 * hands the new values down. Save keeps the diagram's serialized text in a field and Load feeds
 * that text back, so Load has nothing to restore until Save has run.
 */
namespace WasmNativeImplementation.Pages.ScrollSettings
{
    using System;
    using System.Globalization;
    using System.Text.Json;

    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Syncfusion.Blazor.Diagrams.Wasm;

    /// <summary>
    /// Reached at this path; the whole UI is built in code in BuildRenderTree rather than from
    /// markup.
    /// </summary>
    [Route("/ScrollSettingsSample")]
    public class ScrollSettingsSample : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture inside the diagram's child content once that content has
        /// rendered; null before the first render.
        /// </summary>
        private Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings ScrollSettings;

        /// <summary>
        /// Captured once the diagram has first rendered; OnSave and OnLoad call it, and they can
        /// only fire from buttons rendered in that same pass.
        /// </summary>
        private SfDiagramWasm diagram;

        /// <summary>
        /// Passed to the diagram as its Nodes parameter; OnInitialized fills it before the first
        /// render, so the diagram starts with three nodes.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// This field and the settings fields after it are the single source for the ScrollSettings
        /// parameters; the diagram updates them through its Changed callbacks, and the side inputs
        /// update them through their handlers.
        /// </summary>
        private double verticalOffset { get; set; } = 300;

        private double horizontalOffset { get; set; } = 1000;

        private ScrollLimit scrollLimit { get; set; } = ScrollLimit.Diagram;

        private double currentZoom { get; set; } = 2;

        private double minZoom { get; set; } = 0.2;

        private double maxZoom { get; set; } = 1.5;

        private bool canAutoScroll { get; set; }

        private Rect scrollableArea { get; set; } = new Rect();

        /// <summary>
        /// The sequence numbers are fixed constants that the renderer's diff uses to match frames
        /// between renders; a new frame needs a new number, and existing numbers should stay as
        /// they are.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Lays the diagram area at 70% width on the left and the properties panel at 25% on
            // the right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(3);
            builder.AddAttribute(4, "Width", "700px");
            builder.AddAttribute(5, "Height", "500px");
            builder.AddAttribute(6, "Nodes", nodes);
            // ScrollSettings is rendered as the diagram's child content; the lambda runs on every
            // render and reads the current field values each time.
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings>(8);
                content.AddAttribute(9, "ScrollLimit", scrollLimit);
                content.AddAttribute(10, "VerticalOffset", verticalOffset);
                // Each Changed callback has this page as its receiver, so after it writes the
                // field the page re-renders and the value flows back down as the paired parameter.
                // For example, scrolling to vertical offset 420 sets verticalOffset to 420, and
                // the next render passes 420.
                content.AddAttribute(11, "VerticalOffsetChanged", EventCallback.Factory.Create<double>(this, value => verticalOffset = value));
                content.AddAttribute(12, "HorizontalOffset", horizontalOffset);
                content.AddAttribute(13, "HorizontalOffsetChanged", EventCallback.Factory.Create<double>(this, value => horizontalOffset = value));
                content.AddAttribute(14, "CurrentZoom", currentZoom);
                content.AddAttribute(15, "CurrentZoomChanged", EventCallback.Factory.Create<double>(this, value => currentZoom = value));
                content.AddAttribute(16, "MaxZoom", maxZoom);
                content.AddAttribute(17, "MaxZoomChanged", EventCallback.Factory.Create<double>(this, value => maxZoom = value));
                content.AddAttribute(18, "MinZoom", minZoom);
                content.AddAttribute(19, "MinZoomChanged", EventCallback.Factory.Create<double>(this, value => minZoom = value));
                content.AddAttribute(20, "CanAutoScroll", canAutoScroll);
                content.AddAttribute(21, "CanAutoScrollChanged", EventCallback.Factory.Create<bool>(this, value => canAutoScroll = value));
                content.AddComponentReferenceCapture(22, reference => ScrollSettings = (Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings)reference);
                content.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(23, reference => diagram = (SfDiagramWasm)reference);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "id", "properties");

            builder.OpenElement(26, "button");
            builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSave));
            builder.AddContent(28, "Save");
            builder.CloseElement();

            builder.OpenElement(29, "button");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLoad));
            builder.AddContent(31, "Load");
            builder.CloseElement();
            builder.AddMarkupContent(32, "<br>\r\n\r\n    ");

            builder.AddMarkupContent(33, "<b>offset: Horizontal</b>\r\n    ");
            builder.OpenElement(34, "input");
            builder.AddAttribute(35, "type", "number");
            // The start value is fixed text and is not read from horizontalOffset, which starts at
            // 1000; the shown number and the field only agree after the user edits it, and later
            // changes from the diagram do not show here.
            builder.AddAttribute(36, "value", "50");
            builder.AddAttribute(37, "min", "10");
            builder.AddAttribute(38, "max", "500");
            builder.AddAttribute(39, "step", "5");
            builder.AddAttribute(40, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnHorizontalOffsetChange));
            builder.CloseElement();

            builder.AddMarkupContent(41, "<b>Vertical</b>\r\n    ");
            builder.OpenElement(42, "input");
            builder.AddAttribute(43, "type", "number");
            builder.AddAttribute(44, "value", "50");
            builder.AddAttribute(45, "min", "10");
            builder.AddAttribute(46, "max", "500");
            builder.AddAttribute(47, "step", "5");
            builder.AddAttribute(48, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnVerticalOffsetChange));
            builder.CloseElement();
            builder.AddMarkupContent(49, "\r\n    <br>\r\n\r\n    ");

            builder.AddMarkupContent(50, "<b>CurrentZoom:</b>\r\n    ");
            builder.OpenElement(51, "input");
            builder.AddAttribute(52, "type", "number");
            builder.AddAttribute(53, "value", "50");
            // This field allows 0 to 30 in steps of 0.5, the MinZoom field 0.1 to 1 in steps of 0.1
            // and the MaxZoom field 1 to 30 in steps of 0.5.
            builder.AddAttribute(54, "min", "0");
            builder.AddAttribute(55, "max", "30");
            builder.AddAttribute(56, "step", "0.5");
            builder.AddAttribute(57, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnCurrentZoomChange));
            builder.CloseElement();
            builder.AddMarkupContent(58, "\r\n    <br>\r\n    ");

            builder.AddMarkupContent(59, "<b>MinZoom:</b>\r\n    ");
            builder.OpenElement(60, "input");
            builder.AddAttribute(61, "type", "number");
            builder.AddAttribute(62, "value", "0.2");
            builder.AddAttribute(63, "min", "0.1");
            builder.AddAttribute(64, "max", "1");
            builder.AddAttribute(65, "step", "0.1");
            builder.AddAttribute(66, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnMinZoomChange));
            builder.CloseElement();
            builder.AddMarkupContent(67, "\r\n    <br>\r\n    ");

            builder.AddMarkupContent(68, "<b>MaxZoom:</b>\r\n    ");
            builder.OpenElement(69, "input");
            builder.AddAttribute(70, "type", "number");
            builder.AddAttribute(71, "value", "1.5");
            builder.AddAttribute(72, "min", "1");
            builder.AddAttribute(73, "max", "30");
            builder.AddAttribute(74, "step", "0.5");
            builder.AddAttribute(75, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnMaxZoomChange));
            builder.CloseElement();
            builder.AddMarkupContent(76, "\r\n    <br>\r\n\r\n\r\n");

            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // node1 sits at x 1500, well past the diagram's 700px width, which gives the view
            // content to scroll toward.
            nodes.Add(new Node() { ID = "node1", Width = 150, Height = 100, OffsetX = 1500, OffsetY = 100 });
            nodes.Add(new Node() { ID = "node2", OffsetX = 200, OffsetY = 200, Width = 80, Height = 130 });
            nodes.Add(new Node() { ID = "node3", OffsetX = 300, OffsetY = 350, Width = 100, Height = 75 });
        }

        private string json;

        private void OnSave()
        {
            // Each save overwrites the one kept snapshot, so Load always reads whichever was saved
            // last.
            json = diagram.SaveDiagram();
        }

        private async void OnLoad()
        {
            // Restores the diagram from the text kept by OnSave; json is null until Save has been
            // clicked once.
            await diagram.LoadDiagram(json);
        }

        private void OnHorizontalOffsetChange(ChangeEventArgs args)
        {
            // The field sends its number with a '.' decimal point whatever the culture; a cleared
            // field sends an empty text and leaves the offset as it is.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offset)) return;
            // Writing the field is enough: the event callback re-renders this page, which passes
            // the new HorizontalOffset down. For example, the text '125' becomes 125.0.
            horizontalOffset = offset;
        }

        private void OnVerticalOffsetChange(ChangeEventArgs args)
        {
            // Same parse rule as the horizontal field: invariant culture, and text that won't
            // parse leaves verticalOffset unchanged.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offset)) return;
            verticalOffset = offset;
        }

        private void OnChange(ChangeEventArgs args)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException when the text names
            // no ScrollLimit member, so the sent value must match a member name exactly, such as
            // 'Diagram'.
            scrollLimit = (ScrollLimit)Enum.Parse(typeof(ScrollLimit), args.Value.ToString());
        }

        private void OnCurrentZoomChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double zoom)) return;
            // Same parse rule as the offset handlers; for example, '2.5' sets currentZoom to 2.5,
            // which goes to ScrollSettings as CurrentZoom on the next render.
            currentZoom = zoom;
        }

        private void OnMinZoomChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double zoom)) return;
            // Parsed the same way; the stored value reaches ScrollSettings as MinZoom when the
            // page re-renders.
            minZoom = zoom;
        }

        private void OnMaxZoomChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double zoom)) return;
            // Parsed the same way; the stored value reaches ScrollSettings as MaxZoom when the
            // page re-renders.
            maxZoom = zoom;
        }

        private void OnCanAutoScrollChange(ChangeEventArgs args)
        {
            // The cast needs Value to be a boxed bool, as a checkbox change sends; any other type,
            // such as a string, throws InvalidCastException.
            canAutoScroll = (bool)args.Value;
        }

        private void OnScrollableAreaChange(ChangeEventArgs args)
        {
            scrollableArea = (object)scrollableArea == (object)new Rect(0, 0, 100, 100) ? new Rect(100, 100, 1000, 1000) : new Rect(0, 0, 100, 100);
        }
    }
}
