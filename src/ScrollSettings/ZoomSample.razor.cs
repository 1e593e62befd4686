/*
 * Renders a diagram page: a 700 by 500 pixel diagram with three nodes, grid-line snapping and a
 * scroll-settings child on the left, and a panel of buttons and numeric inputs on the right. The
 * offset and zoom fields are the shared state: the render tree passes them to the scroll settings,
 * whose changed callbacks write new values back into the same fields, and the numeric inputs read
 * and write them too. Save stores the diagram as a string in a field and Load restores from that
 * string, so Save has to run first. The Zoom and Pan buttons replay fixed sequences of calls on
 * the diagram reference, which exists only once the page has rendered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Globalization;

namespace WasmNativeImplementation.Pages.ScrollSettings
{
    [Route("/ZoomSample")]
    public class ZoomSample : ComponentBase
    {
        /// <summary>
        /// Holds the string from the last Save; each Save overwrites it, and it stays null until
        /// the first Save.
        /// </summary>
        private string json;
        /// <summary>
        /// Set by the reference capture in the render tree, so it is null until the first render
        /// completes and every button handler relies on that having happened.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Filled by OnInitialized before the first render and handed to the diagram as its Nodes
        /// parameter.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// These values are written both by the scroll settings' changed callbacks and by the
        /// numeric input binders, so the last writer wins and the next render pushes that value
        /// back down to the diagram.
        /// </summary>
        double verticalOffset { get; set; } = 300;
        double horizontalOffset { get; set; } = -1000;
        /// <summary>
        /// Passed to the scroll settings on every render; OnChange is the only method that
        /// reassigns it.
        /// </summary>
        ScrollLimit scrollLimit { get; set; } = ScrollLimit.Diagram;
        double currentZoom { get; set; } = 1;
        double minZoom { get; set; } = 0.2;
        double maxZoom { get; set; } = 30;
        private bool canAutoScroll { get; set; }
        Rect scrollableArea { get; set; } = new Rect();

        /// <summary>
        /// Each sequence number is a fixed position that the renderer uses to match frames between
        /// renders, so any element added here needs its own unique number rather than a shifted
        /// one.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Lays out the diagram column at 70% width floated left and the control panel at 25%
            // floated right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(4);
            builder.AddAttribute(5, "Width", "700px");
            builder.AddAttribute(6, "Height", "500px");
            builder.AddAttribute(7, "Tool", DiagramTools.MultipleSelect);
            builder.AddAttribute(8, "Nodes", nodes);
            // The diagram's children are built as a nested fragment, so the snap and scroll
            // settings render inside the diagram component.
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(10, "\r\n        ");
                content.OpenComponent<SnapSettings>(11);
                content.AddAttribute(12, "GridType", GridType.Lines);
                content.CloseComponent();
                content.AddMarkupContent(13, "\r\n        ");
                content.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings>(14);
                content.AddAttribute(15, "ScrollLimit", scrollLimit);
                content.AddAttribute(16, "VerticalOffset", verticalOffset);
                // Each changed callback is created with this page as receiver, so after it stores
                // the new value the page re-renders and the inputs show it.
                content.AddAttribute(17, "VerticalOffsetChanged", EventCallback.Factory.Create<double>(this, value => verticalOffset = value));
                content.AddAttribute(18, "HorizontalOffset", horizontalOffset);
                content.AddAttribute(19, "HorizontalOffsetChanged", EventCallback.Factory.Create<double>(this, value => horizontalOffset = value));
                content.AddAttribute(20, "CurrentZoom", currentZoom);
                content.AddAttribute(21, "CurrentZoomChanged", EventCallback.Factory.Create<double>(this, value => currentZoom = value));
                content.AddAttribute(22, "MinZoom", minZoom);
                content.AddAttribute(23, "MinZoomChanged", EventCallback.Factory.Create<double>(this, value => minZoom = value));
                content.AddAttribute(24, "MaxZoom", maxZoom);
                content.AddAttribute(25, "MaxZoomChanged", EventCallback.Factory.Create<double>(this, value => maxZoom = value));
                content.AddAttribute(26, "CanAutoScroll", canAutoScroll);
                content.AddAttribute(27, "CanAutoScrollChanged", EventCallback.Factory.Create<bool>(this, value => canAutoScroll = value));
                // Assigns the rendered scroll settings instance to the ScrollSettings field
                // declared further down.
                content.AddComponentReferenceCapture(28, value => ScrollSettings = (Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings)value);
                content.CloseComponent();
                content.AddMarkupContent(29, "\r\n");
            }));
            // This capture is what makes the diagram field usable by OnSave, OnLoad, OnZoom,
            // OnPanOnce and OnPanning.
            builder.AddComponentReferenceCapture(30, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(31, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "id", "properties");
            builder.AddMarkupContent(35, "\r\n    ");
            builder.OpenElement(36, "button");
            // Passing this as receiver means the page re-renders after each handler returns.
            builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSave));
            builder.AddContent(38, "Save");
            builder.CloseElement();
            builder.AddMarkupContent(39, "\r\n    ");
            builder.OpenElement(40, "button");
            builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLoad));
            builder.AddContent(42, "Load");
            builder.CloseElement();
            builder.AddMarkupContent(43, "<br>\r\n\r\n    ");
            builder.OpenElement(44, "button");
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnZoom));
            builder.AddContent(46, "Zoom");
            builder.CloseElement();
            builder.AddMarkupContent(47, "<br>\r\n    ");
            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPanning));
            builder.AddContent(50, "Pan");
            builder.CloseElement();
            builder.AddMarkupContent(51, "<br>\r\n    ");
            builder.OpenElement(52, "button");
            builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPanOnce));
            builder.AddContent(54, "Pan");
            builder.CloseElement();
            builder.AddMarkupContent(55, "<br>\r\n\r\n    ");
            builder.AddMarkupContent(56, "<b>offset: Horizontal</b>\r\n    ");
            builder.OpenElement(57, "input");
            builder.AddAttribute(58, "type", "number");
            builder.AddAttribute(59, "min", "10");
            builder.AddAttribute(60, "max", "500");
            builder.AddAttribute(61, "step", "5");
            // Formatting with the invariant culture writes a dot decimal separator, matching both
            // the number input's format and the culture the binder below parses with.
            builder.AddAttribute(62, "value", BindConverter.FormatValue(horizontalOffset, CultureInfo.InvariantCulture));
            // On change the binder converts the text to a double and assigns it; horizontalOffset
            // is passed as the existing value the binder keeps when conversion fails.
            builder.AddAttribute(63, "onchange", EventCallback.Factory.CreateBinder(this, value => horizontalOffset = value, horizontalOffset, CultureInfo.InvariantCulture));
            // Marks value as the attribute the onchange handler updates, so the diff accounts for
            // edits the browser already made to the input.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(64, "\r\n    ");
            builder.AddMarkupContent(65, "<b>Vertical</b>\r\n    ");
            builder.OpenElement(66, "input");
            builder.AddAttribute(67, "type", "number");
            builder.AddAttribute(68, "min", "10");
            builder.AddAttribute(69, "max", "500");
            builder.AddAttribute(70, "step", "5");
            builder.AddAttribute(71, "value", BindConverter.FormatValue(verticalOffset, CultureInfo.InvariantCulture));
            builder.AddAttribute(72, "onchange", EventCallback.Factory.CreateBinder(this, value => verticalOffset = value, verticalOffset, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(73, "\r\n    <br>\r\n\r\n    ");
            builder.AddMarkupContent(74, "<b>CurrentZoom:</b>\r\n    ");
            builder.OpenElement(75, "input");
            builder.AddAttribute(76, "type", "number");
            builder.AddAttribute(77, "min", "0");
            builder.AddAttribute(78, "max", "30");
            builder.AddAttribute(79, "step", "0.5");
            builder.AddAttribute(80, "value", BindConverter.FormatValue(currentZoom, CultureInfo.InvariantCulture));
            builder.AddAttribute(81, "onchange", EventCallback.Factory.CreateBinder(this, value => currentZoom = value, currentZoom, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(82, "\r\n    <br>\r\n    ");
            builder.AddMarkupContent(83, "<b>MinZoom:</b>\r\n    ");
            builder.OpenElement(84, "input");
            builder.AddAttribute(85, "type", "number");
            builder.AddAttribute(86, "min", "0.1");
            builder.AddAttribute(87, "max", "1");
            builder.AddAttribute(88, "step", "0.1");
            builder.AddAttribute(89, "value", BindConverter.FormatValue(minZoom, CultureInfo.InvariantCulture));
            builder.AddAttribute(90, "onchange", EventCallback.Factory.CreateBinder(this, value => minZoom = value, minZoom, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(91, "\r\n    <br>\r\n    ");
            builder.AddMarkupContent(92, "<b>MaxZoom:</b>\r\n    ");
            builder.OpenElement(93, "input");
            builder.AddAttribute(94, "type", "number");
            builder.AddAttribute(95, "min", "1");
            builder.AddAttribute(96, "max", "30");
            builder.AddAttribute(97, "step", "0.5");
            builder.AddAttribute(98, "value", BindConverter.FormatValue(maxZoom, CultureInfo.InvariantCulture));
            builder.AddAttribute(99, "onchange", EventCallback.Factory.CreateBinder(this, value => maxZoom = value, maxZoom, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(100, "\r\n    <br>\r\n\r\n\r\n");
            builder.CloseElement();
        }

        /// <summary>
        /// Runs before the first render, so the diagram receives all three nodes in its initial
        /// Nodes parameter.
        /// </summary>
        protected override void OnInitialized()
        {
            nodes.Add(new Node
            {
                ID = "node1",
                Width = 100,
                Height = 100,
                OffsetX = 50,
                OffsetY = 50
            });
            // At offset 2000,2000 this node lies far outside the 700 by 500 viewport at zoom 1, so
            // the diagram content is larger than the visible area.
            nodes.Add(new Node
            {
                ID = "node2",
                OffsetX = 2000,
                OffsetY = 2000,
                Width = 80,
                Height = 130,
            });
            nodes.Add(new Node
            {
                ID = "node3",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75
            });
        }

        /// <summary>
        /// The result replaces any earlier saved string.
        /// </summary>
        void OnSave()
        {
            json = diagram.SaveDiagram();
        }

        /// <summary>
        /// Loads from the string kept by the latest Save, so clicking Load before any Save passes
        /// null.
        /// </summary>
        async void OnLoad()
        {
            await diagram.LoadDiagram(json);
        }

        void OnChange(ChangeEventArgs args)
        {
            // Enum.Parse takes the text as a member name and throws ArgumentException for text
            // that names no ScrollLimit member.
            scrollLimit = (ScrollLimit)Enum.Parse(typeof(ScrollLimit), args.Value.ToString());
        }

        void OnCurrentZoomChange(ChangeEventArgs args)
        {
            // double.Parse parses with the current culture and throws FormatException on text that
            // is not a number; the same holds for the two handlers that follow.
            currentZoom = double.Parse(args.Value.ToString());
        }

        void OnMinZoomChange(ChangeEventArgs args)
        {
            minZoom = double.Parse(args.Value.ToString());
        }

        void OnMaxZoomChange(ChangeEventArgs args)
        {
            maxZoom = double.Parse(args.Value.ToString());
        }

        void OnCanAutoScrollChange(ChangeEventArgs args)
        {
            // The direct cast requires args.Value to be a boxed bool and throws
            // InvalidCastException for anything else, including a string like "true".
            canAutoScroll = (bool)args.Value;
        }

        void OnScrollableAreaChange(ChangeEventArgs args)
        {
            // When the current area compares equal to Rect(0,0,100,100) it switches to
            // Rect(100,100,1000,1000); any other value is replaced with Rect(0,0,100,100).
            scrollableArea = scrollableArea == new Rect(0, 0, 100, 100) ? new Rect(100, 100, 1000, 1000) : new Rect(0, 0, 100, 100);
        }

        void OnZoom()
        {
            // Four zoom calls by a factor of 1.2 around nearly the same point run back to back; if
            // each factor multiplies the current zoom, the result is 1.2^4, about 2.07 times the
            // starting zoom.
            diagram.Zoom(1.2, new Point(1498.8559651374817, -100.38636302947998));
            diagram.Zoom(1.2, new Point(1498.4153306484222, -100.3886358579));
            diagram.Zoom(1.2, new Point(1498.3006851540672, -100.38636321491666));
            diagram.Zoom(1.2, new Point(1497.9945759530422, -99.80692304946757));
        }

        void OnPanOnce()
        {
            // Performs one horizontal pan by the same delta and point as the first call of the i <
            // 7 block and the final call of OnPanning.
            diagram.Pan(-21.333374023437386, 0, new Point(1440.6666666666667, -128));
        }
        /// <summary>
        /// Filled by the reference capture on the scroll settings component and null until the
        /// first render.
        /// </summary>
        private Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings ScrollSettings;
        void OnPanning()
        {
            // Eight passes of 13 fixed pan calls each, with each delta applied at its own point;
            // with the branch below the whole sequence makes 8 * 13 + 7 * 8 + 1 = 161 Pan calls.
            for (int i = 0; i < 8; i++)
            {
                diagram.Pan(0, 1.999999999999993, new Point(1454.888916015625, -126.66666666666667));
                diagram.Pan(-0.6667480468751137, 0, new Point(1454.4444173177083, -128));
                diagram.Pan(-0.3333740234373863, 0.9999999999999858, new Point(1454.6666666666667, -127.33333333333334));
                diagram.Pan(-4.3333740234375, 1.000000000000007, new Point(1452, -127.33333333333333));
                diagram.Pan(-4.3333740234375, 2.1316282072803006E-14, new Point(1452, -127.99999999999999));
                diagram.Pan(-27.666748046875114, 3.0000000000000213, new Point(1436.4444173177083, -125.99999999999999));
                diagram.Pan(-32.333374023437614, 4.000000000000007, new Point(1433.3333333333333, -125.33333333333333));
                diagram.Pan(-32.333374023437614, 0, new Point(1433.3333333333333, -128));
                diagram.Pan(-49.666748046874886, 0, new Point(1421.7777506510417, -128));
                diagram.Pan(-16.3333740234375, 0, new Point(1444, -128));
                diagram.Pan(-24.333374023437386, 0, new Point(1438.6666666666667, -128));
                diagram.Pan(-31.666748046874886, 0, new Point(1433.7777506510417, -128));
                diagram.Pan(-10.3333740234375, 0, new Point(1448, -128));
                // Passes 0 to 6 add eight more pans, while the last pass (i = 7) ends with a
                // single pan matching OnPanOnce.
                if (i < 7)
                {
                    diagram.Pan(-21.333374023437386, 0, new Point(1440.6666666666667, -128));
                    diagram.Pan(-37.999999999999886, 0, new Point(1429.5555826822917, -128));
                    diagram.Pan(-17.666748046875, -1.0000000000000284, new Point(1443.111083984375, -128.66666666666669));
                    diagram.Pan(-12.666748046875114, 2.1316282072803006E-14, new Point(1446.4444173177083, -127.99999999999999));
                    diagram.Pan(-15, -0.9999999999999858, new Point(1444.888916015625, -128.66666666666666));
                    diagram.Pan(-4.3333740234375, 0, new Point(1452, -128));
                    diagram.Pan(-3.3333740234373863, -1.0000000000000284, new Point(1452.6666666666667, -128.66666666666669));
                    diagram.Pan(-1.0000000000001137, 0, new Point(1454.2222493489583, -128));
                }
                else
                {
                    diagram.Pan(-21.333374023437386, 0, new Point(1440.6666666666667, -128));
                }
            }
        }
    }
}
