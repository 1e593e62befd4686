/*
 * Renders a diagram page with three nodes and one connector, next to a panel of controls that edit
 * the diagram's page settings, margins and background. Each control's handler writes a field, and
 * every render passes those fields into the nested PageSettings, Background and PageMargin
 * components. Each of those components also gets a matching Changed callback, so values changed
 * inside the diagram are written back into the same fields. OnInitialized fills the node and
 * connector collections before the first render reads them. Save stores the diagram as a string in
 * json, and Load hands that string back to the diagram.
 */
using System;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages
{
    [Route("/PageSettings-TwoWayBinding")]
    public class PageSettings_TwoWayBinding : ComponentBase
    {
        /// <summary>
        /// Raw style markup emitted at the top of the render tree; it floats the diagram container
        /// left at 70% width and the control panel right at 25%, putting the two side by side.
        /// </summary>
        private const string Styles =
            "<style>\r\n" +
            "    #diagram-space {\r\n" +
            "        width: 70%;\r\n" +
            "        float: left;\r\n" +
            "    }\r\n\r\n" +
            "    #properties {\r\n" +
            "        width: 25%;\r\n" +
            "        float: right;\r\n" +
            "    }\r\n" +
            "</style>\r\n\r\n";

        /// <summary>
        /// These start at the same values the number inputs show as their fixed initial text (300),
        /// so the panel and the diagram agree before any edit.
        /// </summary>
        private double? PageWidth = 300;
        private double? PageHeight = 300;
        /// <summary>
        /// Landscape is the first option of the orientation select, so the select and the field
        /// agree on first render.
        /// </summary>
        private PageOrientation pageOrientation = PageOrientation.Landscape;
        /// <summary>
        /// Both flags start true to match the checkboxes, which are always rendered checked.
        /// </summary>
        private bool IsMultiplePage = true;
        private bool IsShowPageBreaks = true;

        /// <summary>
        /// The initial image matches one of the image select's options, and the scale and alignment
        /// here are the values the diagram shows until a select is changed.
        /// </summary>
        private string imageSource = "https://www.w3schools.com/images/w3schools_green.jpg";
        private Scale imageScale = Scale.Slice;
        private ImageAlignment imageAlignment = ImageAlignment.XMinYMin;
        private string bgmColor = "transparent";
        /// <summary>
        /// Margins start at 10, the same as the margin inputs' initial text.
        /// </summary>
        private double marginLeft = 10, marginRight = 10, marginTop = 10, marginBottom = 10;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers in this method are fixed literals so the renderer's diff can match
            // each frame across renders; new frames need numbers that are not already used at this
            // level.
            builder.AddMarkupContent(0, Styles);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(3);
            builder.AddAttribute(4, "ID", "diagram");
            builder.AddAttribute(5, "Width", "1000px");
            builder.AddAttribute(6, "Height", "500px");
            // nodes and connectors must already be filled, which holds because Blazor runs
            // OnInitialized before the first render.
            builder.AddAttribute(7, "Nodes", nodes);
            builder.AddAttribute(8, "Connectors", connectors);
            // The child content builds the PageSettings component, which in turn nests Background
            // and PageMargin, so all settings reach the diagram through this one fragment.
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildPageSettings);
            // The reference is set after the diagram component is created, so diagram is null
            // until the first render completes; OnSave and OnLoad depend on it.
            builder.AddComponentReferenceCapture(10, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(11, "\r\n\r\n");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "id", "properties");
            // Each helper opens its own region, so the single outer sequence number here is all
            // that has to be unique at this level, and the numbers inside the helper restart at 0.
            BuildButton(builder, 14, "Save", OnSave);
            BuildButton(builder, 15, "Load", OnLoad);
            builder.AddMarkupContent(16, "<br>\r\n    <b>Page: Width</b>\r\n    ");
            BuildNumberInput(builder, 17, "300", "10", "500", OnPageWidthChange);
            builder.AddMarkupContent(18, "\r\n    <b>Height</b>\r\n    ");
            BuildNumberInput(builder, 19, "300", "10", "500", OnPageHeightChange);
            builder.AddMarkupContent(20, "\r\n    <br>\r\n    <b>Orientation:</b>\r\n    ");
            // Passes the id "shapes" and no placeholder, so the first option, Landscape, is shown
            // as selected at start.
            BuildSelect(builder, 21, OnPageOrientationChange, "shapes", null, null,
                (PageOrientation.Landscape, "Landscape"),
                (PageOrientation.Portrait, "Portrait"));
            builder.AddMarkupContent(22, "<br>\r\n    ");
            BuildCheckBox(builder, 23, OnChangeMultiplePage);
            builder.AddMarkupContent(24, "\r\n    <label>Multiple Page</label>\r\n    ");
            BuildCheckBox(builder, 25, OnChangeShowPageBreaks);
            builder.AddMarkupContent(26, "\r\n    <label>Page Breaks</label><br>\r\n    <b>Margin</b><br>\r\n    <b>Left</b>\r\n    ");
            BuildNumberInput(builder, 27, "10", "0", "100", OnMarginLeftChange);
            builder.AddMarkupContent(28, "\r\n    <b>Right</b>\r\n    ");
            BuildNumberInput(builder, 29, "10", "0", "100", OnMarginRightChange);
            builder.AddMarkupContent(30, "\r\n    <br>\r\n    <b>Top</b>\r\n    ");
            BuildNumberInput(builder, 31, "10", "0", "100", OnMarginTopChange);
            builder.AddMarkupContent(32, "\r\n    <b>Bottom</b>\r\n    ");
            BuildNumberInput(builder, 33, "10", "0", "100", OnMarginBottomChange);
            builder.AddMarkupContent(34, "\r\n    <br><br>\r\n    <b>Background</b>\r\n    <b>Color: </b>\r\n    ");
            // The first tuple's value is a bool while the rest are strings; the values are typed
            // as object so that both can be passed.
            BuildSelect(builder, 35, BgmColorChange, null, null, "BG Color",
                (true, "Empty string"),
                ("transparent", "transparent"),
                ("Blue", "Blue"),
                ("Yellow", "Yellow"),
                ("Green", "Green"),
                ("Brown", "Brown"));
            builder.AddMarkupContent(36, "\r\n    <br>\r\n    <b>Image:</b>\r\n    ");
            BuildSelect(builder, 37, BgmImageChange, null, null, "BG Image Source",
                (true, "Empty string"),
                ("https://cdn.syncfusion.com/content/images/company-logos/Syncfusion_Logo_Image.png", "Syncfusion"),
                ("https://res.cloudinary.com/practicaldev/image/fetch/s--GmGpxlwT--/c_fill,f_auto,fl_progressive,h_320,q_auto,w_320/https://dev-to-uploads.s3.amazonaws.com/uploads/organization/profile_image/771/21df7034-5069-4e05-9f54-2c881bb9ebb7.png", "logo"),
                ("https://www.w3schools.com/images/w3schools_green.jpg", "W3schools"));
            builder.AddMarkupContent(38, "\r\n    <br>\r\n    <b>Scale:</b>\r\n    ");
            // Tab index "2" and a disabled placeholder option; the placeholder stays shown until
            // the user picks a scale, even though the field starts at Slice.
            BuildSelect(builder, 39, OnImageScaleChange, null, "2", "Image Scale",
                (Scale.None, "None"),
                (Scale.Meet, "Meet"),
                (Scale.Slice, "Slice"));
            builder.AddMarkupContent(40, "\r\n    <br>\r\n    <b>Alignment:</b>\r\n    ");
            BuildSelect(builder, 41, OnImageAlignmentChange, null, "1", "Image Alignment",
                (ImageAlignment.None, "None"),
                (ImageAlignment.XMaxYMax, "XMaxYMax"),
                (ImageAlignment.XMaxYMid, "XMaxYMid"),
                (ImageAlignment.XMaxYMin, "XMaxYMin"),
                (ImageAlignment.XMidYMax, "XMidYMax"),
                (ImageAlignment.XMidYMid, "XMidYMid"),
                (ImageAlignment.XMidYMin, "XMidYMin"),
                (ImageAlignment.XMinYMax, "XMinYMax"),
                (ImageAlignment.XMinYMid, "XMinYMid"),
                (ImageAlignment.XMinYMin, "XMinYMin"));
            builder.CloseElement();
        }

        /// <summary>
        /// Binds each page-setting field two ways: the value goes down as a parameter, and the
        /// Changed callback writes the component's new value back into the field.
        /// </summary>
        private void BuildPageSettings(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageSettings>(0);
            builder.AddAttribute(1, "Width", PageWidth);
            // The callback is created with this as receiver, so after it runs the page re-renders
            // and passes the updated field back down on the next render.
            builder.AddAttribute(2, "WidthChanged", EventCallback.Factory.Create<double?>(this, value => { PageWidth = value; }));
            builder.AddAttribute(3, "Height", PageHeight);
            builder.AddAttribute(4, "HeightChanged", EventCallback.Factory.Create<double?>(this, value => { PageHeight = value; }));
            builder.AddAttribute(5, "Orientation", pageOrientation);
            builder.AddAttribute(6, "OrientationChanged", EventCallback.Factory.Create<PageOrientation>(this, value => { pageOrientation = value; }));
            builder.AddAttribute(7, "MultiplePage", IsMultiplePage);
            builder.AddAttribute(8, "MultiplePageChanged", EventCallback.Factory.Create<bool>(this, value => { IsMultiplePage = value; }));
            builder.AddAttribute(9, "ShowPageBreaks", IsShowPageBreaks);
            builder.AddAttribute(10, "ShowPageBreaksChanged", EventCallback.Factory.Create<bool>(this, value => { IsShowPageBreaks = value; }));
            builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildPageContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders two sibling components in one fragment; they use sequence numbers 0 to 17 with
        /// no overlap, so the diff can tell them apart.
        /// </summary>
        private void BuildPageContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Background>(0);
            builder.AddAttribute(1, "Source", imageSource);
            // Background's source, scale, alignment and color flow back here through their Changed
            // callbacks, the same way the page settings do.
            builder.AddAttribute(2, "SourceChanged", EventCallback.Factory.Create<string>(this, value => { imageSource = value; }));
            builder.AddAttribute(3, "Scale", imageScale);
            builder.AddAttribute(4, "ScaleChanged", EventCallback.Factory.Create<Scale>(this, value => { imageScale = value; }));
            builder.AddAttribute(5, "Align", imageAlignment);
            builder.AddAttribute(6, "AlignChanged", EventCallback.Factory.Create<ImageAlignment>(this, value => { imageAlignment = value; }));
            builder.AddAttribute(7, "Color", bgmColor);
            builder.AddAttribute(8, "ColorChanged", EventCallback.Factory.Create<string>(this, value => { bgmColor = value; }));
            builder.CloseComponent();

            builder.OpenComponent<PageMargin>(9);
            builder.AddAttribute(10, "Left", marginLeft);
            builder.AddAttribute(11, "LeftChanged", EventCallback.Factory.Create<double>(this, value => { marginLeft = value; }));
            builder.AddAttribute(12, "Right", marginRight);
            builder.AddAttribute(13, "RightChanged", EventCallback.Factory.Create<double>(this, value => { marginRight = value; }));
            builder.AddAttribute(14, "Top", marginTop);
            builder.AddAttribute(15, "TopChanged", EventCallback.Factory.Create<double>(this, value => { marginTop = value; }));
            builder.AddAttribute(16, "Bottom", marginBottom);
            builder.AddAttribute(17, "BottomChanged", EventCallback.Factory.Create<double>(this, value => { marginBottom = value; }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The sequence passed in tags the region, and the inner frames use 0 to 2, so several
        /// buttons can share this helper without clashing.
        /// </summary>
        private void BuildButton(RenderTreeBuilder builder, int sequence, string text, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "button");
            // The click arguments are ignored; the Action overload only calls onClick and then
            // re-renders this page.
            builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The value, min and max are plain strings written as HTML attributes. The value is only
        /// the initial text and is not bound to a field. min and max guide the browser control, and
        /// the handlers store whatever text parses. The step of 5 sets the spinner increment.
        /// </summary>
        private void BuildNumberInput(RenderTreeBuilder builder, int sequence, string value, string min, string max, Action<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "number");
            builder.AddAttribute(2, "value", value);
            builder.AddAttribute(3, "min", min);
            builder.AddAttribute(4, "max", max);
            builder.AddAttribute(5, "step", "5");
            builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Every checkbox is rendered checked on each render, which matches the initial true
        /// fields.
        /// </summary>
        private void BuildCheckBox(RenderTreeBuilder builder, int sequence, Action<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.AddAttribute(3, "checked", true);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Optional attributes are added only when their argument is non-null. Each keeps its own
        /// fixed sequence number, so leaving one out does not shift the numbers of the frames after
        /// it.
        /// </summary>
        private void BuildSelect(RenderTreeBuilder builder, int sequence, Action<ChangeEventArgs> onChange, string id, string tabIndex, string placeholder, params (object Value, string Text)[] options)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "select");
            if (id != null)
            {
                builder.AddAttribute(1, "id", id);
            }
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            if (tabIndex != null)
            {
                builder.AddAttribute(3, "tabindex", tabIndex);
            }
            if (placeholder != null)
            {
                // The placeholder option is disabled and selected, so it shows first but cannot be
                // picked again after the user chooses a real option.
                builder.OpenElement(4, "option");
                builder.AddAttribute(5, "disabled", true);
                builder.AddAttribute(6, "selected", true);
                builder.AddContent(7, placeholder);
                builder.CloseElement();
            }
            // All options share sequence numbers 8 to 10. This is allowed in a loop because the
            // frames are matched by their position among siblings.
            foreach (var option in options)
            {
                builder.OpenElement(8, "option");
                // option.Value is an object, so strings and the bool value are both passed
                // straight to the renderer.
                builder.AddAttribute(9, "value", option.Value);
                builder.AddContent(10, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds the diagram's content once per component instance, before the first render.
        /// </summary>
        protected override void OnInitialized()
        {
            nodes = new DiagramObjectCollection<Node>
            {
                new Node
                {
                    // The three nodes sit at offsets (100,100), (200,200) and (300,350), each with
                    // a single text annotation.
                    ID = "node1",
                    Width = 150,
                    Height = 100,
                    OffsetX = 100,
                    OffsetY = 100,
                    Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                         new ShapeAnnotation()
                         {
                            Content="Node1"
                         }
                    }
                },
                new Node
                {
                    ID = "node2",
                    Width = 80,
                    Height = 130,
                    OffsetX = 200,
                    OffsetY = 200,
                    Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation()
                        {
                            Content="Node2"
                        }
                    }
                },
                new Node
                {
                    ID = "node3",
                    Width = 100,
                    Height = 75,
                    OffsetX = 300,
                    OffsetY = 350,
                    Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation()
                        {
                            Content="Node3"
                        }
                    }
                }
            };
            connectors = new DiagramObjectCollection<Connector>
            {
                new Connector
                {
                    // The connector is defined only by two fixed points and has no source or
                    // target node, so it stays at (300,400)-(500,500) when nodes move.
                    ID = "connector1",
                    SourcePoint = new Point(){ X=300, Y=400 },
                    TargetPoint = new Point(){ X=500, Y =500 }
                }
            };
        }
        /// <summary>
        /// Node property.
        /// </summary>
        private DiagramObjectCollection<Node> nodes;
        /// <summary>
        /// Connector property.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors;
        /// <summary>
        /// Filled by the reference capture during render; used by Save and Load.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Holds the last string returned by SaveDiagram and stays null until Save has been
        /// clicked; Load passes whatever it currently holds.
        /// </summary>
        private string json;
        /// <summary>
        /// The text from the number input is parsed into a double; empty or non-numeric text leaves
        /// the value as it is. The PageSettings component then receives it on the next render.
        /// </summary>
        private void OnPageWidthChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double width)) return;
            PageWidth = width;
        }
        /// <summary>
        /// Same parse as the width handler. For example, "12.5" becomes 12.5, while "12,5" fails
        /// under the invariant culture without thousands separators, so PageHeight stays unchanged.
        /// </summary>
        private void OnPageHeightChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height)) return;
            PageHeight = height;
        }
        private void OnPageOrientationChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Enum.Parse accepts a member name such as "Portrait" or its numeric text, and throws
            // ArgumentException for any other text.
            pageOrientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), args.Value.ToString());

        }
        private void OnChangeMultiplePage(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // The direct cast works because Blazor supplies a bool as the value of a checkbox
            // change event; any other value type would throw InvalidCastException.
            IsMultiplePage = (bool)args.Value;
        }
        private void OnChangeShowPageBreaks(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            IsShowPageBreaks = (bool)args.Value;
        }
        /// <summary>
        /// The four margin handlers share one rule: text that parses as a number replaces the
        /// margin, and empty or non-numeric text leaves the margin unchanged. PageMargin then gets
        /// the new value on the next render.
        /// </summary>
        private void OnMarginLeftChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double left)) return;
            marginLeft = left;
        }
        private void OnMarginRightChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double right)) return;
            marginRight = right;
        }
        private void OnMarginTopChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double top)) return;
            marginTop = top;
        }
        private void OnMarginBottomChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double bottom)) return;
            marginBottom = bottom;
        }
        private void BgmColorChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            string value = (string)args.Value;
            // The literal text "Empty string" is turned into string.Empty, and any other value is
            // stored as it arrives.
            bgmColor = value == "Empty string" ? string.Empty : value;
        }
        private void BgmImageChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            string value = (string)args.Value;
            // Same mapping as the color handler: "Empty string" becomes string.Empty, and any
            // other value, such as an image address, is stored as the source.
            imageSource = value == "Empty string" ? string.Empty : value;
        }
        private void OnImageScaleChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Parses the option's value by enum name or number. For example, "Meet" gives
            // Scale.Meet, and text that is not a member throws.
            imageScale = (Scale)Enum.Parse(typeof(Scale), args.Value.ToString());
        }
        private void OnImageAlignmentChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Parses the same way as the scale handler, so an option value must match an
            // ImageAlignment member name or number.
            imageAlignment = (ImageAlignment)Enum.Parse(typeof(ImageAlignment), args.Value.ToString());
        }

        private void OnSave()
        {
            // Serializes the current diagram, including any page settings it holds, into json,
            // replacing any earlier save.
            json = diagram.SaveDiagram();
        }
        private async void OnLoad()
        {
            // The method is async void, so the click handler returns before the load finishes, and
            // any exception from LoadDiagram is not passed back to the caller.
            await diagram.LoadDiagram(json);
        }
    }
}
