/*
 * A Blazor page that shows a Syncfusion WebAssembly diagram with grid lines and scroll settings,
 * next to a panel of buttons and number inputs. The page's private properties hold the offsets,
 * zoom values, scroll limit and auto-scroll flag, and they are passed to the ScrollSettings child
 * as parameters. Each parameter also has a Changed callback that writes the diagram's value back,
 * so the inputs and the diagram share the same state in both directions. Save stores the diagram's
 * serialized text in a field that Load later hands back to the diagram. The Zoom and Pan buttons
 * act on the diagram reference captured during rendering.
 */
using System;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Text.Json;
using Microsoft.JSInterop;
namespace WasmNativeImplementation.Pages.ScrollSettings
{
   /// <summary>
   /// Served at /DiagramZoom, and its markup is built directly in BuildRenderTree.
   /// </summary>
   [Route("/DiagramZoom")]
   public class DiagramZoom : ComponentBase
   {
        /// <summary>
        /// Filled by the reference capture inside the diagram's child content once that child
        /// renders, and null before then.
        /// </summary>
        Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings ScrollSettings;
        /// <summary>
        /// Written by OnSave and read by OnLoad, so Load passes null until Save has been clicked at
        /// least once.
        /// </summary>
        private string json;
        /// <summary>
        /// Captured during rendering. The buttons that use it exist only after that same render, so
        /// the handlers see it set.
        /// </summary>
        SfDiagramWasm diagram;

        /// <summary>
        /// Each sequence number is tied to its position in this method so the renderer can match
        /// frames between renders. Inserting or reordering calls means renumbering the ones after
        /// them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The diagram area floats left at 70% width and the properties panel floats right at
            // 25%.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(4);
            builder.AddAttribute(5, "Width", "700px");
            builder.AddAttribute(6, "Height", "500px");
            builder.AddAttribute(7, "Tool", DiagramTools.MultipleSelect);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(9, "\r\n        ");
                childBuilder.OpenComponent<SnapSettings>(10);
                childBuilder.AddAttribute(11, "GridType", GridType.Lines);
                childBuilder.CloseComponent();
                childBuilder.AddMarkupContent(12, "\r\n        ");
                childBuilder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings>(13);
                // Each parameter is paired with a Changed callback. For example, if the diagram
                // reports a new vertical offset of 350, the callback sets verticalOffset to 350.
                // The EventCallback then re-renders this page, which passes 350 back in and
                // refreshes the Vertical input.
                childBuilder.AddAttribute(14, "VerticalOffset", verticalOffset);
                childBuilder.AddAttribute(15, "VerticalOffsetChanged", EventCallback.Factory.Create<double>(this, (double value) => verticalOffset = value));
                childBuilder.AddAttribute(16, "HorizontalOffset", horizontalOffset);
                childBuilder.AddAttribute(17, "HorizontalOffsetChanged", EventCallback.Factory.Create<double>(this, (double value) => horizontalOffset = value));
                childBuilder.AddAttribute(18, "ScrollLimit", scrollLimit);
                childBuilder.AddAttribute(19, "ScrollLimitChanged", EventCallback.Factory.Create<ScrollLimit>(this, (ScrollLimit value) => scrollLimit = value));
                childBuilder.AddAttribute(20, "CurrentZoom", currentZoom);
                childBuilder.AddAttribute(21, "CurrentZoomChanged", EventCallback.Factory.Create<double>(this, (double value) => currentZoom = value));
                childBuilder.AddAttribute(22, "MinZoom", minZoom);
                childBuilder.AddAttribute(23, "MinZoomChanged", EventCallback.Factory.Create<double>(this, (double value) => minZoom = value));
                childBuilder.AddAttribute(24, "MaxZoom", maxZoom);
                childBuilder.AddAttribute(25, "MaxZoomChanged", EventCallback.Factory.Create<double>(this, (double value) => maxZoom = value));
                childBuilder.AddAttribute(26, "CanAutoScroll", canAutoScroll);
                childBuilder.AddAttribute(27, "CanAutoScrollChanged", EventCallback.Factory.Create<bool>(this, (bool value) => canAutoScroll = value));
                // The cast assumes the captured component is the ScrollSettings opened just above.
                childBuilder.AddComponentReferenceCapture(28, value => ScrollSettings = (Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings)value);
                childBuilder.CloseComponent();
                childBuilder.AddMarkupContent(29, "\r\n    ");
            }));
            // The same collection instance is passed on every render, and the three nodes from
            // OnInitialized are already in it before the first one.
            builder.AddAttribute(29, "Nodes", nodes);
            builder.AddComponentReferenceCapture(30, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(31, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "id", "properties");
            builder.AddMarkupContent(35, "\r\n    ");
            builder.OpenElement(36, "button");
            // Save and Load work as a pair through the json field. Load restores the last saved
            // state, not the state at page start.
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
            // Two buttons are labelled Pan. This one runs the long OnPanning sequence, and the
            // next runs the single step in OnPanOnce.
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
            // These min, max and step attributes only shape the browser's spinner and validation.
            // No C# code checks the bound value against them.
            builder.AddAttribute(59, "min", "10");
            builder.AddAttribute(60, "max", "500");
            builder.AddAttribute(61, "step", "5");
            // Formatting with the invariant culture keeps '.' as the decimal separator, and this
            // matches the binder below. For example, 0.5 is written as "0.5" in any browser
            // locale.
            builder.AddAttribute(62, "value", BindConverter.FormatValue(horizontalOffset, CultureInfo.InvariantCulture));
            // The binder converts the input text with the invariant culture and assigns the result
            // to horizontalOffset. That assignment then flows into the diagram through the
            // HorizontalOffset parameter on the next render.
            builder.AddAttribute(63, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => horizontalOffset = value, horizontalOffset, CultureInfo.InvariantCulture));
            // Tells the renderer that the browser changes 'value' itself, so the diff compares
            // against what the user typed and keeps the field in step.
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
            builder.AddAttribute(72, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => verticalOffset = value, verticalOffset, CultureInfo.InvariantCulture));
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
            // Changing the zoom here sends the new value to the diagram through the CurrentZoom
            // parameter on the next render.
            builder.AddAttribute(81, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => currentZoom = value, currentZoom, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(82, "\r\n    <br>\r\n    ");
            builder.AddMarkupContent(83, "<b>MinZoom:</b>\r\n    ");
            builder.OpenElement(84, "input");
            builder.AddAttribute(85, "type", "number");
            // The MinZoom input allows 0.1 to 1 in steps of 0.1, which stays at or below the
            // MaxZoom input's lowest value of 1.
            builder.AddAttribute(86, "min", "0.1");
            builder.AddAttribute(87, "max", "1");
            builder.AddAttribute(88, "step", "0.1");
            builder.AddAttribute(89, "value", BindConverter.FormatValue(minZoom, CultureInfo.InvariantCulture));
            builder.AddAttribute(90, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => minZoom = value, minZoom, CultureInfo.InvariantCulture));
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
            builder.AddAttribute(99, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => maxZoom = value, maxZoom, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(100, "\r\n    <br>\r\n\r\n\r\n");
            builder.CloseElement();
        }
        
        /// <summary>
        /// Starts empty and is filled by OnInitialized. The diagram receives this instance as its
        /// Nodes parameter.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node> { };
        private double verticalOffset { get; set; } = 300;
        /// <summary>
        /// The starting value of -1000 lies outside the Horizontal input's 10–500 range. The input
        /// shows -1000 until the user changes it.
        /// </summary>
        private double horizontalOffset { get; set; } = -1000;
        /// <summary>
        /// Only OnChange changes this value on the page side, apart from the ScrollLimitChanged
        /// callback.
        /// </summary>
        private ScrollLimit scrollLimit { get; set; } = ScrollLimit.Diagram ;
        private double currentZoom { get; set; } = 1;
        private double minZoom { get; set; } = 0.2;
        /// <summary>
        /// Initial zoom window is 0.2 to 1.5, with 1 as the starting zoom. The MinZoom input offers
        /// 0.1 to 1 and the MaxZoom input 1 to 30.
        /// </summary>
        private double maxZoom { get; set; } = 1.5;
        /// <summary>
        /// Starts as a default Rect. Only OnScrollableAreaChange replaces it.
        /// </summary>
        private Rect scrollableArea { get; set; } = new Rect();
        private bool canAutoScroll { get; set; } = false;
        /// <summary>
        /// Seeds three nodes before the first render.
        /// </summary>
        protected override void OnInitialized()
        {
            // node1 sits at x = 1500, well past the 700px diagram width. Reaching it takes
            // scrolling or panning.
            nodes.Add(new Node()
            {
                ID = "node1",
                Width = 150,
                Height = 100,
                OffsetX = 1500,
                OffsetY = 100
            });
            nodes.Add(new Node()
            {
                ID = "node2",
                OffsetX = 200,
                OffsetY = 200,
                Width = 80,
                Height = 130,
            });

            nodes.Add(new Node()
            {
                ID = "node3",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75,
            });
        }
        private void OnSave()
        {
            // Replaces any earlier saved text, so only the most recent save is kept.
            json = diagram.SaveDiagram();
        }
        private async void OnLoad()
        {
            
            // Passes whatever Save last stored. The page does not check for null first.
            await diagram.LoadDiagram(json); 
        }
        private void OnChange(ChangeEventArgs args)
        {
            // The text must match a ScrollLimit member name (matched case-sensitively) or a
            // numeric value, or Enum.Parse throws. A null Value throws when ToString is called.
            scrollLimit = (ScrollLimit)Enum.Parse(typeof(ScrollLimit), args.Value.ToString());
        }
        private void OnCurrentZoomChange(ChangeEventArgs args)
        {
            // double.Parse uses the current culture, unlike the invariant-culture inputs above.
            // "1.5" reads as one and a half only where '.' is the decimal separator, and text that
            // is not a number throws.
            this.currentZoom = double.Parse(args.Value.ToString());
        }

        private void OnMinZoomChange(ChangeEventArgs args)
        {
            this.minZoom = double.Parse(args.Value.ToString());
        }

        private void OnMaxZoomChange(ChangeEventArgs args)
        {
            this.maxZoom = double.Parse(args.Value.ToString());
        }

        private void OnCanAutoScrollChange(ChangeEventArgs args)
        {
            // The cast needs Value to be a boxed bool, as a checkbox change event supplies. A
            // string such as "true" throws.
            this.canAutoScroll = (bool)args.Value;
        }

        private void OnScrollableAreaChange(ChangeEventArgs args)
        {
            // If the area equals the small rectangle (0,0,100,100), it becomes the large one
            // (100,100,1000,1000). Any other value, including the starting default Rect, becomes
            // the small one. From the start, repeated calls give small, large, small.
            this.scrollableArea = this.scrollableArea == new Rect(0, 0, 100, 100) ? new Rect(100, 100, 1000, 1000) : new Rect(0, 0, 100, 100);
        }
        void OnZoom()
            {
            // Passes a factor of 2 and the point (200,200) to the diagram. Every click repeats the
            // same call with the same arguments.
            diagram.Zoom(2, new Point(200, 200));
            }
   private void OnPanOnce()
       {
        // Applies one pan with the same arguments as the step that closes the final pass of
        // OnPanning.
        diagram.Pan(-21.333374023437386,0,new Point(1440.6666666666667,-128));
       }

   private void OnPanning()
   {

        // Runs eight passes of 13 pans each. Passes 0 to 6 add eight more pans, and pass 7 adds
        // one: 8×13 + 7×8 + 1 = 161 calls, all made back to back inside this one handler.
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
            // Only the last pass (i = 7) takes the else branch. This ends the sequence on a single
            // step instead of the eight-step tail.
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
                    // This is the same single step OnPanOnce applies on its own.
                    diagram.Pan(-21.333374023437386, 0, new Point(1440.6666666666667, -128));

                }
            }
   
    }

    
   }
}
