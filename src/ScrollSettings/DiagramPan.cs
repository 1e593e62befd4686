/*
 * Shows a Syncfusion diagram with three preset nodes beside a panel of buttons and number boxes,
 * and lets the user save and reload the diagram, zoom it, replay a fixed run of pan calls, and
 * change scroll and zoom settings. The render tree binds the diagram's nodes and the nested
 * ScrollSettings component's offsets, zoom values, scroll limit and auto-scroll flag to private
 * fields in both directions. Each Changed callback writes the new value into its field, and the
 * next render passes it back down. The panel's change handlers parse typed text into those same
 * fields. Save, Load, OnZoom and OnPan call the diagram reference captured during rendering, so
 * they work only after the first render has set it.
 */
#pragma warning disable 1591

namespace WasmNativeImplementation.Pages.ScrollSettings
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using Syncfusion.Blazor.Diagrams.Wasm;
    using System;
    using System.Globalization;
    using System.Net.Http;
    using System.Threading.Tasks;


    /// <summary>
    /// Binds the component to the /DiagramPan path, so the router renders it when the browser
    /// navigates there; its UI is written as BuildRenderTree calls, so every element and attribute
    /// below is emitted by hand.
    /// </summary>
    [Route("/DiagramPan")]
    public class DiagramPan : ComponentBase

    {

        /// <summary>
        /// Holds the nodes given to the diagram. OnInitialized fills it once. NodesChanged may
        /// later assign a different collection instance, after which the field refers to whatever
        /// the diagram supplied.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Set by the reference capture inside the diagram's child content once the renderer
        /// creates the ScrollSettings component; it is null until then.
        /// </summary>
        Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings ScrollSettings;

        /// <summary>
        /// Starts false, the bool default, and is sent to ScrollSettings as CanAutoScroll;
        /// CanAutoScrollChanged and OnCanAutoScrollChange assign it.
        /// </summary>
        bool canAutoScroll { get; set; }


        /// <summary>
        /// The two offsets and three zoom values start at these literals and are sent to
        /// ScrollSettings on every render. Both the panel's handlers and the component's Changed
        /// callbacks overwrite them, and the last write before a render is the value the component
        /// receives.
        /// </summary>
        double verticalOffset { get; set; } = 300;


        double horizontalOffset { get; set; } = 1000;

        /// <summary>
        /// Apart from this initializer, only OnChange and ScrollLimitChanged assign it; it reaches
        /// ScrollSettings as ScrollLimit.
        /// </summary>
        ScrollLimit scrollLimit { get; set; } = ScrollLimit.Infinity;

        double currentZoom { get; set; } = 2;

        double minZoom { get; set; } = 0.2;

        double maxZoom { get; set; } = 1.5;

        /// <summary>
        /// Starts as a default Rect; OnScrollableAreaChange replaces it with one of two fixed
        /// rectangles on each call.
        /// </summary>
        Rect scrollableArea { get; set; } = new Rect();

        /// <summary>
        /// Builds the whole page on every render: a style block, a top Save/Load pair, the diagram
        /// with its ScrollSettings child, then the properties panel. Each call site uses a fixed
        /// literal sequence number, which lets Blazor's diffing match each frame with its
        /// counterpart from the previous render; giving one number to two different elements or
        /// attributes would make the diff pair the wrong frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The two id rules place the diagram and panel containers side by side, 70% floated
            // left and 25% floated right, leaving 5% of the width between them; they target the
            // ids set on the two divs below.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            // This Save/Load pair calls Save and Load, which store and restore the diagram through
            // the data field, as do the Save/Load buttons in the properties panel.
            builder.OpenElement(1, "input");
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "value", "Save");
            // The callback has this component as its receiver, so after Save returns, the
            // component re-renders.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();

            builder.OpenElement(6, "input");
            builder.AddAttribute(7, "type", "button");
            builder.AddAttribute(8, "value", "Load");
            // Load returns a Task. The EventCallback re-renders once when the handler starts
            // waiting and again after LoadDiagram finishes.
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "id", "diagram-space");
            // The diagram surface is fixed at 700 by 500 pixels. The node offsets set in
            // OnInitialized span 2200 units in x, from -700 to 1500, about three times this width.
            builder.OpenComponent<SfDiagramWasm>(14);
            builder.AddAttribute(15, "Width", "700px");
            builder.AddAttribute(16, "Height", "500px");
            builder.AddAttribute(17, "Nodes", nodes);
            // Assigns the collection the diagram reports to the field, so the next render passes
            // that same instance back as Nodes.
            builder.AddAttribute(18, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            // This lambda runs on every render of this component and reads the fields at that
            // moment, so ScrollSettings gets their current values each time.
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(childBuilder =>
            {
                // Each parameter below is paired with its Changed callback. A change raised by
                // ScrollSettings writes the field, and the re-render that the EventCallback
                // triggers sends the same value back, keeping field and component in step.
                childBuilder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings>(21);
                childBuilder.AddAttribute(22, "VerticalOffset", verticalOffset);
                childBuilder.AddAttribute(23, "VerticalOffsetChanged", EventCallback.Factory.Create<double>(this, value => verticalOffset = value));
                childBuilder.AddAttribute(24, "HorizontalOffset", horizontalOffset);
                childBuilder.AddAttribute(25, "HorizontalOffsetChanged", EventCallback.Factory.Create<double>(this, value => horizontalOffset = value));
                childBuilder.AddAttribute(26, "ScrollLimit", scrollLimit);
                childBuilder.AddAttribute(27, "ScrollLimitChanged", EventCallback.Factory.Create<ScrollLimit>(this, value => scrollLimit = value));
                childBuilder.AddAttribute(28, "CurrentZoom", currentZoom);
                childBuilder.AddAttribute(29, "CurrentZoomChanged", EventCallback.Factory.Create<double>(this, value => currentZoom = value));
                childBuilder.AddAttribute(30, "MaxZoom", maxZoom);
                childBuilder.AddAttribute(31, "MaxZoomChanged", EventCallback.Factory.Create<double>(this, value => maxZoom = value));
                childBuilder.AddAttribute(32, "MinZoom", minZoom);
                childBuilder.AddAttribute(33, "MinZoomChanged", EventCallback.Factory.Create<double>(this, value => minZoom = value));
                childBuilder.AddAttribute(34, "CanAutoScroll", canAutoScroll);
                childBuilder.AddAttribute(35, "CanAutoScrollChanged", EventCallback.Factory.Create<bool>(this, value => canAutoScroll = value));
                // Runs when the renderer creates this child and stores the instance in the
                // ScrollSettings field.
                childBuilder.AddComponentReferenceCapture(36, value => ScrollSettings = (Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings)value);
                childBuilder.CloseComponent();
            }));
            // Stores the diagram instance that Save, Load, OnZoom and OnPan dereference. The
            // buttons that call them come from the same render, so a click can only arrive after
            // this capture has run.
            builder.AddComponentReferenceCapture(38, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            // The panel's boxes report edits through onchange only. Their value attributes are
            // constant literals, not rebuilt from the fields, so their shown text changes only
            // when the user edits it.
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "id", "properties");

            builder.OpenElement(44, "button");
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.AddContent(46, "Save");
            builder.CloseElement();

            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.AddContent(50, "Load");
            builder.CloseElement();
            builder.AddMarkupContent(51, "<br>");

            builder.OpenElement(52, "button");
            // The Zoom and Pan buttons act on the diagram directly through its captured reference,
            // not through the bound fields.
            builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnZoom));
            builder.AddContent(54, "Zoom");
            builder.CloseElement();
            builder.AddMarkupContent(55, "<br>");

            builder.OpenElement(56, "button");
            // Each click replays OnPan's entire fixed list of Pan calls.
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPan));
            builder.AddContent(58, "Pan");
            builder.CloseElement();
            builder.AddMarkupContent(59, "<br>");

            builder.AddMarkupContent(60, "<b>offset: Horizontal</b>");
            builder.OpenElement(61, "input");
            builder.AddAttribute(62, "type", "number");
            builder.AddAttribute(63, "value", "50");
            builder.AddAttribute(64, "min", "10");
            // min, max and step constrain only the browser's spinner and validity state. A typed
            // value outside 10 to 500, such as 700, still reaches the handler and is stored as
            // typed.
            builder.AddAttribute(65, "max", "500");
            builder.AddAttribute(66, "step", "5");
            // onchange fires when an edit is committed, such as on blur, Enter or a spinner click,
            // not on each keystroke, so the field is written once per committed edit.
            builder.AddAttribute(67, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnHorizontalOffsetChange));
            builder.CloseElement();

            builder.AddMarkupContent(69, "<b>Vertical</b>");
            builder.OpenElement(70, "input");
            builder.AddAttribute(71, "type", "number");
            builder.AddAttribute(72, "value", "50");
            builder.AddAttribute(73, "min", "10");
            builder.AddAttribute(74, "max", "500");
            builder.AddAttribute(75, "step", "5");
            builder.AddAttribute(76, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnVerticalOffsetChange));
            builder.CloseElement();
            builder.AddMarkupContent(77, "<br>");

            builder.AddMarkupContent(78, "<b>CurrentZoom:</b>");
            builder.OpenElement(79, "input");
            builder.AddAttribute(80, "type", "number");
            builder.AddAttribute(81, "value", "50");
            // CurrentZoom accepts 0 to 30 in steps of 0.5, MinZoom 0.1 to 1 in steps of 0.1 and
            // MaxZoom 1 to 30 in steps of 0.5. The offsets use 10 to 500 in steps of 5. All values
            // go to the diagram unscaled.
            builder.AddAttribute(82, "min", "0");
            builder.AddAttribute(83, "max", "30");
            builder.AddAttribute(84, "step", "0.5");
            builder.AddAttribute(85, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnCurrentZoomChange));
            builder.CloseElement();
            builder.AddMarkupContent(86, "<br>");

            builder.AddMarkupContent(87, "<b>MinZoom:</b>");
            builder.OpenElement(88, "input");
            builder.AddAttribute(89, "type", "number");
            // The MinZoom and MaxZoom boxes start at 0.2 and 1.5, the same values as the minZoom
            // and maxZoom field defaults.
            builder.AddAttribute(90, "value", "0.2");
            builder.AddAttribute(91, "min", "0.1");
            builder.AddAttribute(92, "max", "1");
            builder.AddAttribute(93, "step", "0.1");
            builder.AddAttribute(94, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnMinZoomChange));
            builder.CloseElement();
            builder.AddMarkupContent(95, "<br>");

            builder.AddMarkupContent(96, "<b>MaxZoom:</b>");
            builder.OpenElement(97, "input");
            builder.AddAttribute(98, "type", "number");
            builder.AddAttribute(99, "value", "1.5");
            builder.AddAttribute(100, "min", "1");
            builder.AddAttribute(101, "max", "30");
            builder.AddAttribute(102, "step", "0.5");
            builder.AddAttribute(103, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnMaxZoomChange));
            builder.CloseElement();
            builder.AddMarkupContent(104, "<br>");

            // Closes the properties div. Each OpenElement above is matched by a CloseElement; if
            // an element is left open, Blazor rejects the render output.
            builder.CloseElement();
        }

        /// <summary>
        /// Runs once, before the first render, so the nodes are already in the collection when the
        /// diagram first receives it. The three IDs are distinct. The offsets reach from -700 to
        /// 1500 in x and from -200 to 350 in y, so the content includes negative coordinates.
        /// </summary>
        protected override void OnInitialized()
        {
            nodes.Add(new Node() { ID = "node1", Width = 150, Height = 100, OffsetX = 1500, OffsetY = 100 });
            nodes.Add(new Node() { ID = "node2", OffsetX = -700, OffsetY = -200, Width = 80, Height = 130 });
            nodes.Add(new Node() { ID = "node3", OffsetX = 300, OffsetY = 350, Width = 100, Height = 75 });
        }
        private string json;

        /// <summary>
        /// Set by the reference capture in BuildRenderTree and null before the first render
        /// completes.
        /// </summary>
        SfDiagramWasm diagram;
        void OnSave()
        {
        }

        /// <summary>
        /// Holds the string from the most recent Save. Each Save overwrites it, so only one
        /// snapshot is kept, and only in memory. It stays null until the first Save, so a Load
        /// before any Save passes null to LoadDiagram.
        /// </summary>
        string data;

        async void OnLoad()
        {
        }

        /// <summary>
        /// Stores the parsed number without clamping it to the box's range. For example, "1e3"
        /// parses under NumberStyles.Float to 1000. "1,000" fails because thousands separators are
        /// not allowed, so the field keeps its old value.
        /// </summary>
        void OnHorizontalOffsetChange(ChangeEventArgs args)
        {
            // The box sends its number with a '.' decimal point whatever the culture. Clearing the
            // box sends an empty value, which leaves the offset as it is.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offset)) return;
            // When this handler returns, the EventCallback re-renders the component, and that
            // render sends the new value to ScrollSettings as HorizontalOffset.
            horizontalOffset = offset;
        }

        void OnVerticalOffsetChange(ChangeEventArgs args)
        {
            // Follows the same parse-or-ignore rule as the horizontal handler, applied to
            // verticalOffset. A null Value throws at ToString before TryParse is reached.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offset)) return;
            verticalOffset = offset;
        }

        /// <summary>
        /// Besides member names, Enum.Parse accepts a numeric string such as "5". It returns that
        /// value even when no member has it, so scrollLimit can hold a number that matches no named
        /// limit.
        /// </summary>
        void OnChange(ChangeEventArgs args)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for any name that is not a
            // ScrollLimit member.
            scrollLimit = Enum.Parse<ScrollLimit>(args.Value.ToString());
        }
        /// <summary>
        /// Writes the typed zoom straight into currentZoom without comparing it with minZoom or
        /// maxZoom. With maxZoom at 1.5, typing 30 sends 30 to ScrollSettings as CurrentZoom.
        /// </summary>
        void OnCurrentZoomChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double zoom)) return;
            currentZoom = zoom;
        }

        /// <summary>
        /// Neither this handler nor OnMaxZoomChange compares the two limits, so nothing here keeps
        /// minZoom at or below maxZoom; typing 1 with maxZoom at its default of 1.5 keeps them
        /// ordered only because of the values chosen.
        /// </summary>
        void OnMinZoomChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double zoom)) return;
            minZoom = zoom;
        }

        /// <summary>
        /// Works the same way as OnMinZoomChange but writes maxZoom. Text that does not parse, such
        /// as an empty box, leaves the field unchanged.
        /// </summary>
        void OnMaxZoomChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double zoom)) return;
            maxZoom = zoom;
        }

        void OnCanAutoScrollChange(ChangeEventArgs args)
        {
            // Unboxes Value as a bool. This works for a checkbox's change event, where Blazor
            // supplies a boolean, and throws InvalidCastException for any other type, including
            // the string "true".
            canAutoScroll = (bool)(args.Value);
        }

        void OnScrollableAreaChange(ChangeEventArgs args)
        {
            // Chooses the next area by comparing with (0, 0, 100, 100): equal gives (100, 100,
            // 1000, 1000), and anything else gives (0, 0, 100, 100). From the default Rect, the
            // first call yields (0, 0, 100, 100) unless the default already equals it. Later calls
            // alternate only if Rect's == compares coordinates rather than references.
            scrollableArea = scrollableArea == new Rect(0, 0, 100, 100) ? new Rect(100, 100, 1000, 1000) : new Rect(0, 0, 100, 100);
        }

        /// <summary>
        /// Every click makes the same Zoom call with the fixed arguments 2 and the point (200,
        /// 200). It reads none of the zoom fields, so the CurrentZoom, MinZoom and MaxZoom boxes
        /// have no effect on it.
        /// </summary>
        void OnZoom()
        {
            diagram.Zoom(2, new Point(200,200));
        }

        /// <summary>
        /// Makes 181 Pan calls in a row, one after another with no awaiting in between. Each call
        /// passes two numbers and a point.
        /// </summary>
        void OnPan()
        {

            // Only this first call departs from the relation that every later call shares.
            diagram.Pan(-5, -3, new Point(428, 144));
            // From here to the end, each call's point equals (1526 + dx, 90 + dy), where dx and dy
            // are its first two arguments. Here that is 1526 + 0 and 90 + 1. An edited call
            // matches the rest only if point.X minus dx stays 1526 and point.Y minus dy stays 90.
            diagram.Pan(0, 1, new Point(1526, 91));
            // Worked check of the relation: 1526 - 18.33331298828125 = 1507.6666870117188, and 90
            // + 2 = 92. Along the list, dx never moves back toward zero. It goes from this value
            // to -37.33331298828125, which the last 77 calls all use.
            diagram.Pan(-18.33331298828125, 2, new Point(1507.6666870117188, 92));
            diagram.Pan(-18.33331298828125, 1, new Point(1507.6666870117188, 91));
            diagram.Pan(-18.33331298828125, 1, new Point(1507.6666870117188, 91));
            diagram.Pan(-19.33331298828125, 1, new Point(1506.6666870117188, 91));
            diagram.Pan(-19.33331298828125, 2, new Point(1506.6666870117188, 92));
            diagram.Pan(-19.33331298828125, 0, new Point(1506.6666870117188, 90));
            diagram.Pan(-19.33331298828125, 1, new Point(1506.6666870117188, 91));
            diagram.Pan(-19.33331298828125, 1, new Point(1506.6666870117188, 91));
            diagram.Pan(-19.33331298828125, 1, new Point(1506.6666870117188, 91));
            diagram.Pan(-20.33331298828125, 2, new Point(1505.6666870117188, 92));
            diagram.Pan(-20.33331298828125, 1, new Point(1505.6666870117188, 91));
            diagram.Pan(-20.33331298828125, 2, new Point(1505.6666870117188, 92));
            diagram.Pan(-20.33331298828125, 2, new Point(1505.6666870117188, 92));
            diagram.Pan(-20.33331298828125, 0, new Point(1505.6666870117188, 90));
            diagram.Pan(-20.33331298828125, 2, new Point(1505.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 3, new Point(1504.6666870117188, 93));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 1, new Point(1504.6666870117188, 91));
            diagram.Pan(-21.33331298828125, 3, new Point(1504.6666870117188, 93));
            diagram.Pan(-21.33331298828125, 0, new Point(1504.6666870117188, 90));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            // This is the last of a long run at dx -21.33331298828125. The next call jumps dx by
            // 2, one of only two steps in the list where dx changes by more than 1.
            diagram.Pan(-21.33331298828125, 2, new Point(1504.6666870117188, 92));
            diagram.Pan(-23.33331298828125, 2, new Point(1502.6666870117188, 92));
            diagram.Pan(-23.33331298828125, 0, new Point(1502.6666870117188, 90));
            diagram.Pan(-23.33331298828125, 2, new Point(1502.6666870117188, 92));
            diagram.Pan(-24.33331298828125, 3, new Point(1501.6666870117188, 93));
            diagram.Pan(-24.33331298828125, 1, new Point(1501.6666870117188, 91));
            diagram.Pan(-24.33331298828125, 1, new Point(1501.6666870117188, 91));
            diagram.Pan(-24.33331298828125, 1, new Point(1501.6666870117188, 91));
            diagram.Pan(-24.33331298828125, 2, new Point(1501.6666870117188, 92));
            diagram.Pan(-25.33331298828125, 1, new Point(1500.6666870117188, 91));
            diagram.Pan(-25.33331298828125, 3, new Point(1500.6666870117188, 93));
            diagram.Pan(-25.33331298828125, 2, new Point(1500.6666870117188, 92));
            diagram.Pan(-25.33331298828125, 1, new Point(1500.6666870117188, 91));
            diagram.Pan(-25.33331298828125, 2, new Point(1500.6666870117188, 92));
            diagram.Pan(-25.33331298828125, 1, new Point(1500.6666870117188, 91));
            diagram.Pan(-27.33331298828125, 3, new Point(1498.6666870117188, 93));
            diagram.Pan(-27.33331298828125, 1, new Point(1498.6666870117188, 91));
            diagram.Pan(-27.33331298828125, 2, new Point(1498.6666870117188, 92));
            diagram.Pan(-27.33331298828125, 2, new Point(1498.6666870117188, 92));
            diagram.Pan(-27.33331298828125, 2, new Point(1498.6666870117188, 92));
            diagram.Pan(-27.33331298828125, 1, new Point(1498.6666870117188, 91));
            diagram.Pan(-28.33331298828125, 3, new Point(1497.6666870117188, 93));
            diagram.Pan(-28.33331298828125, 3, new Point(1497.6666870117188, 93));
            diagram.Pan(-29.33331298828125, 1, new Point(1496.6666870117188, 91));
            diagram.Pan(-29.33331298828125, 2, new Point(1496.6666870117188, 92));
            diagram.Pan(-29.33331298828125, 3, new Point(1496.6666870117188, 93));
            diagram.Pan(-29.33331298828125, 1, new Point(1496.6666870117188, 91));
            diagram.Pan(-30.33331298828125, 2, new Point(1495.6666870117188, 92));
            diagram.Pan(-30.33331298828125, 2, new Point(1495.6666870117188, 92));
            // Up to this call, dy rises and falls between 0 and 3. From here, dy only climbs, from
            // 4 to 196 by the final call, while dx changes by at most 1 per step.
            diagram.Pan(-31.33331298828125, 4, new Point(1494.6666870117188, 94));
            diagram.Pan(-31.33331298828125, 8, new Point(1494.6666870117188, 98));
            diagram.Pan(-32.33331298828125, 10, new Point(1493.6666870117188, 100));
            diagram.Pan(-32.33331298828125, 12, new Point(1493.6666870117188, 102));
            diagram.Pan(-32.33331298828125, 15, new Point(1493.6666870117188, 105));
            diagram.Pan(-32.33331298828125, 16, new Point(1493.6666870117188, 106));
            diagram.Pan(-33.33331298828125, 19, new Point(1492.6666870117188, 109));
            diagram.Pan(-34.33331298828125, 22, new Point(1491.6666870117188, 112));
            diagram.Pan(-34.33331298828125, 24, new Point(1491.6666870117188, 114));
            diagram.Pan(-34.33331298828125, 27, new Point(1491.6666870117188, 117));
            diagram.Pan(-34.33331298828125, 28, new Point(1491.6666870117188, 118));
            diagram.Pan(-35.33331298828125, 32, new Point(1490.6666870117188, 122));
            diagram.Pan(-36.33331298828125, 35, new Point(1489.6666870117188, 125));
            diagram.Pan(-36.33331298828125, 38, new Point(1489.6666870117188, 128));
            diagram.Pan(-36.33331298828125, 42, new Point(1489.6666870117188, 132));
            diagram.Pan(-36.33331298828125, 43, new Point(1489.6666870117188, 133));
            diagram.Pan(-36.33331298828125, 47, new Point(1489.6666870117188, 137));
            diagram.Pan(-36.33331298828125, 50, new Point(1489.6666870117188, 140));
            diagram.Pan(-36.33331298828125, 53, new Point(1489.6666870117188, 143));
            diagram.Pan(-36.33331298828125, 55, new Point(1489.6666870117188, 145));
            diagram.Pan(-36.33331298828125, 58, new Point(1489.6666870117188, 148));
            diagram.Pan(-36.33331298828125, 61, new Point(1489.6666870117188, 151));
            // From this call on, dx stays at -37.33331298828125 and the point's x at
            // 1488.6666870117188; only dy and the point's y keep growing.
            diagram.Pan(-37.33331298828125, 62, new Point(1488.6666870117188, 152));
            diagram.Pan(-37.33331298828125, 64, new Point(1488.6666870117188, 154));
            diagram.Pan(-37.33331298828125, 67, new Point(1488.6666870117188, 157));
            diagram.Pan(-37.33331298828125, 70, new Point(1488.6666870117188, 160));
            diagram.Pan(-37.33331298828125, 74, new Point(1488.6666870117188, 164));
            diagram.Pan(-37.33331298828125, 78, new Point(1488.6666870117188, 168));
            diagram.Pan(-37.33331298828125, 80, new Point(1488.6666870117188, 170));
            diagram.Pan(-37.33331298828125, 84, new Point(1488.6666870117188, 174));
            diagram.Pan(-37.33331298828125, 86, new Point(1488.6666870117188, 176));
            diagram.Pan(-37.33331298828125, 89, new Point(1488.6666870117188, 179));
            diagram.Pan(-37.33331298828125, 91, new Point(1488.6666870117188, 181));
            diagram.Pan(-37.33331298828125, 92, new Point(1488.6666870117188, 182));
            diagram.Pan(-37.33331298828125, 94, new Point(1488.6666870117188, 184));
            diagram.Pan(-37.33331298828125, 95, new Point(1488.6666870117188, 185));
            diagram.Pan(-37.33331298828125, 97, new Point(1488.6666870117188, 187));
            diagram.Pan(-37.33331298828125, 99, new Point(1488.6666870117188, 189));
            diagram.Pan(-37.33331298828125, 101, new Point(1488.6666870117188, 191));
            diagram.Pan(-37.33331298828125, 102, new Point(1488.6666870117188, 192));
            diagram.Pan(-37.33331298828125, 105, new Point(1488.6666870117188, 195));
            diagram.Pan(-37.33331298828125, 106, new Point(1488.6666870117188, 196));
            diagram.Pan(-37.33331298828125, 108, new Point(1488.6666870117188, 198));
            diagram.Pan(-37.33331298828125, 110, new Point(1488.6666870117188, 200));
            diagram.Pan(-37.33331298828125, 112, new Point(1488.6666870117188, 202));
            diagram.Pan(-37.33331298828125, 114, new Point(1488.6666870117188, 204));
            diagram.Pan(-37.33331298828125, 115, new Point(1488.6666870117188, 205));
            diagram.Pan(-37.33331298828125, 116, new Point(1488.6666870117188, 206));
            diagram.Pan(-37.33331298828125, 118, new Point(1488.6666870117188, 208));
            diagram.Pan(-37.33331298828125, 119, new Point(1488.6666870117188, 209));
            diagram.Pan(-37.33331298828125, 121, new Point(1488.6666870117188, 211));
            diagram.Pan(-37.33331298828125, 122, new Point(1488.6666870117188, 212));
            diagram.Pan(-37.33331298828125, 123, new Point(1488.6666870117188, 213));
            diagram.Pan(-37.33331298828125, 124, new Point(1488.6666870117188, 214));
            diagram.Pan(-37.33331298828125, 127, new Point(1488.6666870117188, 217));
            diagram.Pan(-37.33331298828125, 128, new Point(1488.6666870117188, 218));
            diagram.Pan(-37.33331298828125, 129, new Point(1488.6666870117188, 219));
            diagram.Pan(-37.33331298828125, 131, new Point(1488.6666870117188, 221));
            diagram.Pan(-37.33331298828125, 132, new Point(1488.6666870117188, 222));
            diagram.Pan(-37.33331298828125, 134, new Point(1488.6666870117188, 224));
            diagram.Pan(-37.33331298828125, 136, new Point(1488.6666870117188, 226));
            diagram.Pan(-37.33331298828125, 137, new Point(1488.6666870117188, 227));
            diagram.Pan(-37.33331298828125, 138, new Point(1488.6666870117188, 228));
            diagram.Pan(-37.33331298828125, 140, new Point(1488.6666870117188, 230));
            diagram.Pan(-37.33331298828125, 142, new Point(1488.6666870117188, 232));
            diagram.Pan(-37.33331298828125, 144, new Point(1488.6666870117188, 234));
            diagram.Pan(-37.33331298828125, 145, new Point(1488.6666870117188, 235));
            diagram.Pan(-37.33331298828125, 146, new Point(1488.6666870117188, 236));
            diagram.Pan(-37.33331298828125, 148, new Point(1488.6666870117188, 238));
            diagram.Pan(-37.33331298828125, 149, new Point(1488.6666870117188, 239));
            diagram.Pan(-37.33331298828125, 151, new Point(1488.6666870117188, 241));
            diagram.Pan(-37.33331298828125, 152, new Point(1488.6666870117188, 242));
            diagram.Pan(-37.33331298828125, 154, new Point(1488.6666870117188, 244));
            diagram.Pan(-37.33331298828125, 156, new Point(1488.6666870117188, 246));
            diagram.Pan(-37.33331298828125, 159, new Point(1488.6666870117188, 249));
            diagram.Pan(-37.33331298828125, 161, new Point(1488.6666870117188, 251));
            diagram.Pan(-37.33331298828125, 163, new Point(1488.6666870117188, 253));
            diagram.Pan(-37.33331298828125, 166, new Point(1488.6666870117188, 256));
            diagram.Pan(-37.33331298828125, 168, new Point(1488.6666870117188, 258));
            diagram.Pan(-37.33331298828125, 170, new Point(1488.6666870117188, 260));
            diagram.Pan(-37.33331298828125, 174, new Point(1488.6666870117188, 264));
            diagram.Pan(-37.33331298828125, 176, new Point(1488.6666870117188, 266));
            diagram.Pan(-37.33331298828125, 177, new Point(1488.6666870117188, 267));
            diagram.Pan(-37.33331298828125, 179, new Point(1488.6666870117188, 269));
            diagram.Pan(-37.33331298828125, 180, new Point(1488.6666870117188, 270));
            diagram.Pan(-37.33331298828125, 182, new Point(1488.6666870117188, 272));
            diagram.Pan(-37.33331298828125, 184, new Point(1488.6666870117188, 274));
            diagram.Pan(-37.33331298828125, 184, new Point(1488.6666870117188, 274));
            diagram.Pan(-37.33331298828125, 186, new Point(1488.6666870117188, 276));
            diagram.Pan(-37.33331298828125, 186, new Point(1488.6666870117188, 276));
            diagram.Pan(-37.33331298828125, 189, new Point(1488.6666870117188, 279));
            diagram.Pan(-37.33331298828125, 190, new Point(1488.6666870117188, 280));
            diagram.Pan(-37.33331298828125, 190, new Point(1488.6666870117188, 280));
            diagram.Pan(-37.33331298828125, 192, new Point(1488.6666870117188, 282));
            diagram.Pan(-37.33331298828125, 192, new Point(1488.6666870117188, 282));
            diagram.Pan(-37.33331298828125, 194, new Point(1488.6666870117188, 284));
            diagram.Pan(-37.33331298828125, 195, new Point(1488.6666870117188, 285));
            diagram.Pan(-37.33331298828125, 196, new Point(1488.6666870117188, 286));
            // The list ends at dy 196 and point (1488.6666870117188, 286). These are the same
            // arguments as the call before, and several neighbouring calls repeat like this.
            diagram.Pan(-37.33331298828125, 196, new Point(1488.6666870117188, 286));

        }

        /// <summary>
        /// Replaces data with the string SaveDiagram returns for the diagram's current state. A
        /// later Save discards the earlier one.
        /// </summary>
        void Save()
        {
            // diagram is set by the reference capture, which runs in the same render that creates
            // the Save buttons, so it is not null when a click reaches here.
            data = diagram.SaveDiagram();
            
        }
        /// <summary>
        /// Returns a Task rather than void, so the EventCallback can await it and re-render after
        /// LoadDiagram completes.
        /// </summary>
        async Task Load()
        {
            // Passes whatever Save last stored, which is null if Save has not run yet. A second
            // Load without a new Save reloads the same snapshot.
            await diagram.LoadDiagram(data);
        }
    }
}
#pragma warning restore 1591
