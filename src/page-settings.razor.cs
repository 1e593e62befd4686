/*
 * Renders a diagram next to a panel of form controls that edit the diagram's page size,
 * orientation, paging flags, margins and background. The diagram's child content nests a
 * PageSettings component, which nests Background and PageMargin, and every setting comes from a
 * private field. Each control's change handler parses the browser value into one of those fields.
 * Because the callbacks are created with this component as receiver, it renders again afterwards,
 * so the nested fragments pick up the new values. Save keeps the diagram's serialized text in a
 * field, and Load hands that same text back, so a Save must come first for Load to have anything.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Globalization;

namespace WasmNativeImplementation.Pages
{
    /// <summary>
    /// Builds its markup in code with RenderTreeBuilder, and fixed sequence numbers identify each
    /// call site so the renderer can compare successive renders.
    /// </summary>
    public class PageSettingsSample : ComponentBase
    {
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree, so it is null until the first render
        /// has finished.
        /// </summary>
        private SfDiagramWasm diagram;
        private DiagramObjectCollection<Node> nodes;
        private DiagramObjectCollection<Connector> connectors;
        /// <summary>
        /// Holds the text from the last Save; it stays null until Save is clicked and is replaced
        /// by each later Save.
        /// </summary>
        private string json;

        /// <summary>
        /// Width and height start at 300, the same value the matching number inputs display at
        /// first.
        /// </summary>
        private double? PageWidth = 300;
        private double? PageHeight = 300;
        /// <summary>
        /// The starting values of the settings fields match what the panel first shows, such as the
        /// checked checkboxes for the two flags below.
        /// </summary>
        private PageOrientation pageOrientation = PageOrientation.Landscape;
        private bool IsMultiplePage = true;
        private bool IsShowPageBreaks = true;
        private string imageSource = "https://www.w3schools.com/images/w3schools_green.jpg";
        private Scale imageScale = Scale.Slice;
        private ImageAlignment imageAlignment = ImageAlignment.XMinYMin;
        private string bgmColor = "transparent";
        /// <summary>
        /// All four margins start at 10, matching the fixed value shown in each margin input.
        /// </summary>
        private double marginLeft = 10;
        private double marginRight = 10;
        private double marginTop = 10;
        private double marginBottom = 10;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The diagram takes 70% of the width and floats left, and the property panel takes 25%
            // and floats right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(3);
            builder.AddAttribute(4, "ID", "diagram");
            builder.AddAttribute(5, "Width", "100%");
            builder.AddAttribute(6, "Height", "500px");
            // Both collections are created in OnInitialized, which runs before the first render,
            // so they are set by the time they are passed here.
            builder.AddAttribute(7, "Nodes", nodes);
            builder.AddAttribute(8, "Connectors", connectors);
            // The method group becomes the diagram's child content, and the diagram reads its page
            // settings from it.
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildPageSettings);
            // Keeps the component instance so that Save and Load can call methods on it.
            builder.AddComponentReferenceCapture(10, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "id", "properties");

            // Each helper gets one sequence number from this method and opens a region, so the
            // numbers used inside the helper do not clash with the ones here.
            AddButton(builder, 13, "Save", OnSave);
            AddButton(builder, 14, "Load", OnLoad);
            builder.AddMarkupContent(15, "<br>");

            // Shows the label, the starting value, the minimum and the maximum as strings. The
            // limits act only in the browser.
            AddNumberInput(builder, 16, "Page: Width", "300", "10", "500", OnPageWidthChange);
            AddNumberInput(builder, 17, "Height", "300", "10", "500", OnPageHeightChange);
            builder.AddMarkupContent(18, "<br>");

            builder.AddMarkupContent(19, "<b>Orientation:</b>");
            builder.OpenElement(20, "select");
            builder.AddAttribute(21, "id", "shapes");
            // The option values are enum members written out as text, and the handler turns that
            // text back into the enum with Enum.Parse.
            builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPageOrientationChange));
            AddOption(builder, 23, PageOrientation.Landscape, "Landscape");
            AddOption(builder, 24, PageOrientation.Portrait, "Portrait");
            builder.CloseElement();
            builder.AddMarkupContent(25, "<br>");

            AddCheckBox(builder, 26, "Multiple Page", OnChangeMultiplePage);
            AddCheckBox(builder, 27, "Page Breaks", OnChangeShowPageBreaks);
            builder.AddMarkupContent(28, "<br><b>Margin</b><br>");

            AddNumberInput(builder, 29, "Left", "10", "0", "100", OnMarginLeftChange);
            AddNumberInput(builder, 30, "Right", "10", "0", "100", OnMarginRightChange);
            builder.AddMarkupContent(31, "<br>");
            AddNumberInput(builder, 32, "Top", "10", "0", "100", OnMarginTopChange);
            AddNumberInput(builder, 33, "Bottom", "10", "0", "100", OnMarginBottomChange);
            builder.AddMarkupContent(34, "<br><br><b>Background</b><b>Color: </b>");

            builder.OpenElement(35, "select");
            builder.AddAttribute(36, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BgmColorChange));
            // The first entry is disabled and selected. The list therefore opens on a label, and
            // picking any real entry raises a change.
            AddPlaceholderOption(builder, 37, "BG Color");
            AddOption(builder, 38, true, "Empty string");
            AddOption(builder, 39, "transparent", "transparent");
            AddOption(builder, 40, "Blue", "Blue");
            AddOption(builder, 41, "Yellow", "Yellow");
            AddOption(builder, 42, "Green", "Green");
            AddOption(builder, 43, "Brown", "Brown");
            builder.CloseElement();
            builder.AddMarkupContent(44, "<br><b>Image:</b>");

            builder.OpenElement(45, "select");
            builder.AddAttribute(46, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BgmImageChange));
            AddPlaceholderOption(builder, 47, "BG Image Source");
            AddOption(builder, 48, true, "Empty string");
            AddOption(builder, 49, "https://cdn.syncfusion.com/content/images/company-logos/Syncfusion_Logo_Image.png", "Syncfusion");
            AddOption(builder, 50, "https://res.cloudinary.com/practicaldev/image/fetch/s--GmGpxlwT--/c_fill,f_auto,fl_progressive,h_320,q_auto,w_320/https://dev-to-uploads.s3.amazonaws.com/uploads/organization/profile_image/771/21df7034-5069-4e05-9f54-2c881bb9ebb7.png", "logo");
            AddOption(builder, 51, "https://www.w3schools.com/images/w3schools_green.jpg", "W3schools");
            builder.CloseElement();
            builder.AddMarkupContent(52, "<br><b>Scale:</b>");

            builder.OpenElement(53, "select");
            builder.AddAttribute(54, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnImageScaleChange));
            // With tabindex 1 on the alignment list and 2 on this one, keyboard focus reaches
            // alignment before scale.
            builder.AddAttribute(55, "tabindex", "2");
            AddPlaceholderOption(builder, 56, "Image Scale");
            AddOption(builder, 57, Scale.None, "None");
            AddOption(builder, 58, Scale.Meet, "Meet");
            AddOption(builder, 59, Scale.Slice, "Slice");
            builder.CloseElement();
            builder.AddMarkupContent(60, "<br><b>Alignment:</b>");

            builder.OpenElement(61, "select");
            builder.AddAttribute(62, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnImageAlignmentChange));
            builder.AddAttribute(63, "tabindex", "1");
            AddPlaceholderOption(builder, 64, "Image Alignment");
            AddOption(builder, 65, ImageAlignment.None, "None");
            AddOption(builder, 66, ImageAlignment.XMaxYMax, "XMaxYMax");
            AddOption(builder, 67, ImageAlignment.XMaxYMid, "XMaxYMid");
            AddOption(builder, 68, ImageAlignment.XMaxYMin, "XMaxYMin");
            AddOption(builder, 69, ImageAlignment.XMidYMax, "XMidYMax");
            AddOption(builder, 70, ImageAlignment.XMidYMid, "XMidYMid");
            AddOption(builder, 71, ImageAlignment.XMidYMin, "XMidYMin");
            AddOption(builder, 72, ImageAlignment.XMinYMax, "XMinYMax");
            AddOption(builder, 73, ImageAlignment.XMinYMid, "XMinYMid");
            AddOption(builder, 74, ImageAlignment.XMinYMin, "XMinYMin");
            builder.CloseElement();

            // Closes the properties div opened above.
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the page settings of the diagram.
        /// </summary>
        private void BuildPageSettings(RenderTreeBuilder builder)
        {
            // A render fragment has its own sequence space, so numbering starts again at 0 here.
            builder.OpenComponent<PageSettings>(0);
            builder.AddAttribute(1, "Width", PageWidth);
            builder.AddAttribute(2, "Height", PageHeight);
            builder.AddAttribute(3, "Orientation", pageOrientation);
            builder.AddAttribute(4, "MultiplePage", IsMultiplePage);
            builder.AddAttribute(5, "ShowPageBreaks", IsShowPageBreaks);
            // PageSettings receives its background and margin as nested child content, not as
            // attributes.
            builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildPageContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders the background and the margin of the page.
        /// </summary>
        private void BuildPageContent(RenderTreeBuilder builder)
        {
            // The image source, scale, alignment and color are read from fields at render time, so
            // a change handler only has to update the field.
            builder.OpenComponent<Background>(0);
            builder.AddAttribute(1, "Source", imageSource);
            builder.AddAttribute(2, "Scale", imageScale);
            builder.AddAttribute(3, "Align", imageAlignment);
            builder.AddAttribute(4, "Color", bgmColor);
            builder.CloseComponent();

            // Numbering goes on from 5 because Background and PageMargin share this one fragment.
            builder.OpenComponent<PageMargin>(5);
            builder.AddAttribute(6, "Left", marginLeft);
            builder.AddAttribute(7, "Right", marginRight);
            builder.AddAttribute(8, "Top", marginTop);
            builder.AddAttribute(9, "Bottom", marginBottom);
            builder.CloseComponent();
        }

        /// <summary>
        /// Wraps the Action in an EventCallback for mouse events, so the component renders again
        /// after each click.
        /// </summary>
        private void AddButton(RenderTreeBuilder builder, int sequence, string text, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The label is put in as raw markup inside a bold tag, followed by a number input whose
        /// change event goes to the given handler.
        /// </summary>
        private void AddNumberInput(RenderTreeBuilder builder, int sequence, string label, string value, string min, string max, Action<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.AddMarkupContent(0, "<b>" + label + "</b>");
            builder.OpenElement(1, "input");
            builder.AddAttribute(2, "type", "number");
            builder.AddAttribute(3, "value", value);
            builder.AddAttribute(4, "min", min);
            builder.AddAttribute(5, "max", max);
            // With a step of 5, the spinner arrows move the value in fives, for example from 300
            // to 305 or to 295.
            builder.AddAttribute(6, "step", "5");
            builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a checkbox that starts checked, which matches the true starting value of both
        /// flags it controls. The label is added as markup after it.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string label, Action<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.AddAttribute(3, "checked", true);
            builder.CloseElement();
            builder.AddMarkupContent(4, "<label>" + label + "</label>");
            builder.CloseRegion();
        }

        /// <summary>
        /// Adds a disabled, preselected option that serves only as the list's title.
        /// </summary>
        private void AddPlaceholderOption(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "option");
            builder.AddAttribute(1, "disabled", true);
            builder.AddAttribute(2, "selected", true);
            builder.AddContent(3, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The value is taken as an object, so enum members, strings and booleans can all be passed
        /// and are written as the option's value attribute.
        /// </summary>
        private void AddOption(RenderTreeBuilder builder, int sequence, object value, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "option");
            builder.AddAttribute(1, "value", value);
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Runs once before the first render and builds the shapes the diagram starts with.
        /// </summary>
        protected override void OnInitialized()
        {
            //Initailizes the nodes of the diagram
            nodes = new DiagramObjectCollection<Node>()
             {
                 new Node()
                 {
                     // Three nodes of different sizes, each with one text annotation. For example,
                     // node1 is 150 by 100 at offset (100, 100).
                     ID = "node1", Width = 150, Height = 100, OffsetX = 100, OffsetY = 100,
                     Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                     {
                         new ShapeAnnotation() { Content = "Node1"}
                     }
                 },
                 new Node()
                 {
                     ID = "node2", Width = 80, Height = 130, OffsetX = 200, OffsetY = 200,
                     Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                     {
                         new ShapeAnnotation() { Content = "Node2"}
                     }
                 },
                  new Node()
                 {
                     ID = "node3", Width = 100, Height = 75, OffsetX = 300, OffsetY = 350,
                     Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                     {
                         new ShapeAnnotation() { Content = "Node3"}
                     }
                 },
             };

            connectors = new DiagramObjectCollection<Connector>()
            {
                new Connector()
                {
                     // The connector is given only by two free points, from (300, 400) to (500,
                     // 500), and is not attached to any node.
                     ID = "connector1",
                     SourcePoint = new Point()
                    {
                        X = 300,
                        Y = 400
                    },
                    TargetPoint = new Point()
                    {
                        X = 500,
                        Y = 500
                    }
                }
            };
        }
        /// <summary>
        /// To handle the page width change.
        /// </summary>
        /// <param name="args"></param>
        private void OnPageWidthChange(ChangeEventArgs args)
        {
            // The value of a number input arrives as a string with a decimal point. An empty
            // string, for example when the field is cleared, leaves the width as it is.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double width)) return;
            // With invariant culture, an input of "12.5" becomes 12.5 whatever the user's locale
            // is.
            PageWidth = width;
        }

        /// <summary>
        /// To handle the page height change.
        /// </summary>
        /// <param name="args"></param>
        private void OnPageHeightChange(ChangeEventArgs args)
        {
            // Parsing follows the same rule as the width, so an empty value changes nothing.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height)) return;
            PageHeight = height;
        }

        /// <summary>
        /// To handle the page orientation change.
        /// </summary>
        /// <param name="args"></param>
        private void OnPageOrientationChange(ChangeEventArgs args)
        {
            // The option text, for example "Portrait", is parsed by name back into
            // PageOrientation.Portrait.
            pageOrientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), args.Value.ToString());
        }

        private void OnChangeMultiplePage(ChangeEventArgs args)
        {
            // For a checkbox, Blazor sends the change value as a bool, so a direct cast gives the
            // new checked state.
            IsMultiplePage = (bool)args.Value;
        }

        private void OnChangeShowPageBreaks(ChangeEventArgs args)
        {
            // Works the same way as the multiple page flag, for the page break flag.
            IsShowPageBreaks = (bool)args.Value;
        }

        /// <summary>
        /// To handle the marign left change
        /// </summary>
        /// <param name="args"></param>
        private void OnMarginLeftChange(ChangeEventArgs args)
        {
            // An empty field changes nothing. The min and max limits of 0 and 100 apply only in
            // the browser and are not checked here.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double left)) return;
            marginLeft = left;
        }

        /// <summary>
        /// To handle the marign right change
        /// </summary>
        /// <param name="args"></param>
        private void OnMarginRightChange(ChangeEventArgs args)
        {
            // Parses the value the same way as the left margin, so an empty field changes nothing.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double right)) return;
            marginRight = right;
        }

        /// <summary>
        /// To handle the marign top change
        /// </summary>
        /// <param name="args"></param>
        private void OnMarginTopChange(ChangeEventArgs args)
        {
            // Uses the same rule again: text that does not parse is ignored and the old margin is
            // kept.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double top)) return;
            marginTop = top;
        }

        /// <summary>
        /// To handle the marign bottom change
        /// </summary>
        /// <param name="args"></param>
        private void OnMarginBottomChange(ChangeEventArgs args)
        {
            // The last margin handler. An input of "20" sets the bottom margin to 20.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double bottom)) return;
            marginBottom = bottom;
        }

        /// <summary>
        /// To handle the background color change
        /// </summary>
        /// <param name="args"></param>
        private void BgmColorChange(ChangeEventArgs args)
        {
            var color = (string)args.Value;
            // A value equal to the text "Empty string" is stored as string.Empty, and any other
            // value, for example "Blue", is stored as given.
            bgmColor = color == "Empty string" ? string.Empty : color;
        }

        /// <summary>
        /// To handle the background image change
        /// </summary>
        /// <param name="args"></param>
        private void BgmImageChange(ChangeEventArgs args)
        {
            var sourceImage = (string)args.Value;
            // Handles the image the same way as the color: "Empty string" becomes string.Empty,
            // and any other value is used as the image source.
            imageSource = sourceImage == "Empty string" ? string.Empty : sourceImage;
        }

        /// <summary>
        /// To handle the background image scale change
        /// </summary>
        /// <param name="args"></param>
        private void OnImageScaleChange(ChangeEventArgs args)
        {
            // The option text, for example "Meet", is parsed into Scale.Meet.
            imageScale = (Scale)Enum.Parse(typeof(Scale), args.Value.ToString());
        }

        /// <summary>
        /// To handle the alignment change
        /// </summary>
        /// <param name="args"></param>
        private void OnImageAlignmentChange(ChangeEventArgs args)
        {
            // Parses names such as "XMidYMid" into ImageAlignment members.
            imageAlignment = (ImageAlignment)Enum.Parse(typeof(ImageAlignment), args.Value.ToString());
        }

        private void OnSave()
        {
            // Needs the captured diagram reference, and replaces any text saved earlier.
            json = diagram.SaveDiagram();
        }

        private async void OnLoad()
        {
            // Sends the saved text back to the diagram and awaits the load.
            await diagram.LoadDiagram(json);
        }
    }
}
