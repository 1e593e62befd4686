/*
 * Shows a diagram next to a panel of controls that edit its page size, orientation, paging flags,
 * background and margins, and lets the user save the diagram to a string and load it back.
 * BuildRenderTree lays out both areas and passes BuildPageSettings as the diagram's child content,
 * and BuildPageSettings in turn nests BuildPageContent, so Background and PageMargin sit inside
 * PageSettings. Each panel control's handler writes a private field, the component re-renders, and
 * the nested components receive the new value. The paired Changed callbacks write values reported
 * by the diagram into the same fields.
 */
#pragma warning disable 1591

namespace WasmNativeImplementation.Pages.GridLines
    {
        using Syncfusion.Blazor.Diagrams.Wasm;
        using System;
        using System.Globalization;
        using System.Web;
        using Microsoft.AspNetCore.Components.Web;
        using Microsoft.AspNetCore.Components;
        using Microsoft.AspNetCore.Components.Rendering;
        
        /// <summary>
        ///  Represents the PageSettings sample.
        /// </summary>
        [Microsoft.AspNetCore.Components.RouteAttribute("/PageSettings")]
        public class PageSettingsSample : Microsoft.AspNetCore.Components.ComponentBase
        {
            /// <summary>
            /// Filled in by the reference capture once the diagram has rendered. OnSave and OnLoad
            /// call through it, so they depend on that first render having finished.
            /// </summary>
            private SfDiagramWasm diagram;
            /// <summary>
            /// Created in OnInitialized and passed to the diagram. NodesChanged replaces it with
            /// whatever collection the diagram reports back.
            /// </summary>
            private DiagramObjectCollection<Node> nodes;
            /// <summary>
            /// Seeded with a single connector in OnInitialized and kept in step with the diagram
            /// through ConnectorsChanged.
            /// </summary>
            private DiagramObjectCollection<Connector> connectors;
            /// <summary>
            /// Nullable because the PageSettings Width and Height bindings are typed double?. The
            /// starting 300 matches the value first shown in both page inputs.
            /// </summary>
            private double? PageWidth = 300;
            private double? PageHeight = 300;
            /// <summary>
            /// Landscape is also the first option in the Orientation select, so the field and the
            /// select agree before any change.
            /// </summary>
            private PageOrientation pageOrientation = PageOrientation.Landscape;
            /// <summary>
            /// Both paging flags start true to match the checkboxes, which AddCheckBox always
            /// renders checked.
            /// </summary>
            private bool IsMultiplePage = true;
            private bool IsShowPageBreaks = true;
            /// <summary>
            /// Starting background image, equal to the last entry of the Image select. That select
            /// shows its placeholder until the user picks an option.
            /// </summary>
            private string imageSource = "https://www.w3schools.com/images/w3schools_green.jpg";
            private Scale imageScale = Scale.Slice;
            private ImageAlignment imageAlignment = ImageAlignment.XMinYMin;
            /// <summary>
            /// Passed to Background as its Color. BgmColorChange can set it to an empty string.
            /// </summary>
            private string bgmColor = "transparent";
            /// <summary>
            /// The four margins each start at 10, matching the defaults shown in the Margin inputs.
            /// The 0 to 100 range is set only on those inputs; the handlers store any number that
            /// parses.
            /// </summary>
            private double marginLeft = 10;
            private double marginRight = 10;
            private double marginTop = 10;
            private double marginBottom = 10;
            /// <summary>
            /// Holds the string returned by the last Save and stays null until then. Load hands it
            /// back to the diagram.
            /// </summary>
            private string json;

            /// <summary>
            /// Builds the diagram area and the property panel.
            /// </summary>
            protected override void BuildRenderTree(RenderTreeBuilder builder)
            {
                // Sequence numbers here are fixed literals so Blazor can match frames between
                // renders. The style block floats the diagram left at 70 percent width and the
                // panel right at 25 percent.
                builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

                builder.OpenElement(1, "div");
                builder.AddAttribute(2, "id", "diagram-space");
                // Nodes and Connectors are passed with their Changed callbacks so that edits made
                // inside the diagram are written back to the fields. The next render then passes
                // the updated collections instead of the old ones.
                builder.OpenComponent<SfDiagramWasm>(3);
                builder.AddAttribute(4, "Width", "100%");
                builder.AddAttribute(5, "Height", "500px");
                builder.AddAttribute(6, "Nodes", this.nodes);
                builder.AddAttribute(7, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => this.nodes = value));
                builder.AddAttribute(8, "Connectors", this.connectors);
                builder.AddAttribute(9, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => this.connectors = value));
                // Supplying the page settings as child content makes PageSettings render inside
                // the diagram and read the current fields on each re-render of this component.
                builder.AddAttribute(10, "ChildContent", (RenderFragment)this.BuildPageSettings);
                builder.AddComponentReferenceCapture(11, reference => this.diagram = (SfDiagramWasm)reference);
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(12, "\r\n\r\n");

                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "id", "properties");

                // Save and Load share the json field, so Load only restores what an earlier Save
                // stored in this same component instance.
                builder.OpenElement(15, "button");
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.OnSave));
                builder.AddContent(17, "Save");
                builder.CloseElement();
                builder.AddMarkupContent(18, "\r\n    ");
                builder.OpenElement(19, "button");
                builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.OnLoad));
                builder.AddContent(21, "Load");
                builder.CloseElement();
                builder.AddMarkupContent(22, "<br>\r\n\r\n    ");

                // Each helper call uses one sequence number from this method and opens a region,
                // so the helper's own numbering can restart at 0 without clashing. The value
                // string only sets the input's initial text. After that the handler updates the
                // field, so typing 250 sets PageWidth to 250.
                this.AddNumberInput(builder, 23, "Page: Width", "300", "10", "500", this.OnPageWidthChange);
                builder.AddMarkupContent(24, "\r\n    ");
                this.AddNumberInput(builder, 25, "Height", "300", "10", "500", this.OnPageHeightChange);
                builder.AddMarkupContent(26, "\r\n    <br>\r\n\r\n    <b>Orientation:</b>\r\n    ");

                // The option values are enum members, which OnPageOrientationChange parses back
                // from the text it receives.
                builder.OpenElement(27, "select");
                builder.AddAttribute(28, "id", "shapes");
                builder.AddAttribute(29, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, this.OnPageOrientationChange));
                AddOption(builder, 30, PageOrientation.Landscape, "Landscape");
                AddOption(builder, 31, PageOrientation.Portrait, "Portrait");
                builder.CloseElement();
                builder.AddMarkupContent(32, "<br>\r\n\r\n    ");

                // The two checkboxes feed separate handlers that store the checked state in
                // IsMultiplePage and IsShowPageBreaks.
                this.AddCheckBox(builder, 33, this.OnChangeMultiplePage);
                builder.AddMarkupContent(34, "\r\n    <label>Multiple Page</label>\r\n\r\n    ");
                this.AddCheckBox(builder, 35, this.OnChangeShowPageBreaks);
                builder.AddMarkupContent(36, "\r\n    <label>Page Breaks</label><br>\r\n\r\n    <b>Margin</b><br>\r\n    ");

                this.AddNumberInput(builder, 37, "Left", "10", "0", "100", this.OnMarginLeftChange);
                builder.AddMarkupContent(38, "\r\n    ");
                this.AddNumberInput(builder, 39, "Right", "10", "0", "100", this.OnMarginRightChange);
                builder.AddMarkupContent(40, "\r\n    <br>\r\n    ");
                this.AddNumberInput(builder, 41, "Top", "10", "0", "100", this.OnMarginTopChange);
                builder.AddMarkupContent(42, "\r\n    ");
                this.AddNumberInput(builder, 43, "Bottom", "10", "0", "100", this.OnMarginBottomChange);
                builder.AddMarkupContent(44, "\r\n    <br><br>\r\n\r\n    <b>Background</b>\r\n    <b>Color: </b>\r\n    ");

                // The color select starts on a disabled placeholder, so nothing changes until the
                // user picks a real option, and bgmColor keeps its starting transparent value.
                builder.OpenElement(45, "select");
                builder.AddAttribute(46, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, this.BgmColorChange));
                AddPlaceholderOption(builder, 47, "BG Color");
                AddOption(builder, 48, true, "Empty string");
                AddOption(builder, 49, "transparent", "transparent");
                AddOption(builder, 50, "Blue", "Blue");
                AddOption(builder, 51, "Yellow", "Yellow");
                AddOption(builder, 52, "Green", "Green");
                AddOption(builder, 53, "Brown", "Brown");
                builder.CloseElement();
                builder.AddMarkupContent(54, "\r\n    <br>\r\n\r\n    <b>Image:</b>\r\n    ");

                // Works like the color select: the placeholder comes first and BgmImageChange
                // stores the chosen source in imageSource.
                builder.OpenElement(55, "select");
                builder.AddAttribute(56, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, this.BgmImageChange));
                AddPlaceholderOption(builder, 57, "BG Image Source");
                AddOption(builder, 58, true, "Empty string");
                AddOption(builder, 59, "https://cdn.syncfusion.com/content/images/company-logos/Syncfusion_Logo_Image.png", "Syncfusion");
                AddOption(builder, 60, "https://res.cloudinary.com/practicaldev/image/fetch/s--GmGpxlwT--/c_fill,f_auto,fl_progressive,h_320,q_auto,w_320/https://dev-to-uploads.s3.amazonaws.com/uploads/organization/profile_image/771/21df7034-5069-4e05-9f54-2c881bb9ebb7.png", "logo");
                AddOption(builder, 61, "https://www.w3schools.com/images/w3schools_green.jpg", "W3schools");
                builder.CloseElement();
                builder.AddMarkupContent(62, "\r\n    <br>\r\n\r\n    <b>Scale:</b>\r\n    ");

                // Option values are Scale members, parsed back by OnImageScaleChange.
                builder.OpenElement(63, "select");
                builder.AddAttribute(64, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, this.OnImageScaleChange));
                builder.AddAttribute(65, "tabindex", "2");
                AddPlaceholderOption(builder, 66, "Image Scale");
                AddOption(builder, 67, Scale.None, "None");
                AddOption(builder, 68, Scale.Meet, "Meet");
                AddOption(builder, 69, Scale.Slice, "Slice");
                builder.CloseElement();
                builder.AddMarkupContent(70, "\r\n    <br>\r\n\r\n    <b>Alignment:</b>\r\n    ");

                // Option values are ImageAlignment members, parsed back by OnImageAlignmentChange.
                // The field starts as XMinYMin, while the select shows its placeholder.
                builder.OpenElement(71, "select");
                builder.AddAttribute(72, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, this.OnImageAlignmentChange));
                builder.AddAttribute(73, "tabindex", "1");
                AddPlaceholderOption(builder, 74, "Image Alignment");
                AddOption(builder, 75, ImageAlignment.None, "None");
                AddOption(builder, 76, ImageAlignment.XMaxYMax, "XMaxYMax");
                AddOption(builder, 77, ImageAlignment.XMaxYMid, "XMaxYMid");
                AddOption(builder, 78, ImageAlignment.XMaxYMin, "XMaxYMin");
                AddOption(builder, 79, ImageAlignment.XMidYMax, "XMidYMax");
                AddOption(builder, 80, ImageAlignment.XMidYMid, "XMidYMid");
                AddOption(builder, 81, ImageAlignment.XMidYMin, "XMidYMin");
                AddOption(builder, 82, ImageAlignment.XMinYMax, "XMinYMax");
                AddOption(builder, 83, ImageAlignment.XMinYMid, "XMinYMid");
                AddOption(builder, 84, ImageAlignment.XMinYMin, "XMinYMin");
                builder.CloseElement();

                // Closes the properties panel opened earlier in this method.
                builder.CloseElement();
            }

            /// <summary>
            /// Builds the page settings of the diagram.
            /// </summary>
            private void BuildPageSettings(RenderTreeBuilder builder)
            {
                // Each setting is bound both ways: the field goes in and the matching Changed
                // callback stores any value PageSettings reports back. Without the callbacks, a
                // re-render would push the stale field value over the component's own change.
                builder.OpenComponent<PageSettings>(0);
                builder.AddAttribute(1, "Width", this.PageWidth);
                builder.AddAttribute(2, "WidthChanged", EventCallback.Factory.Create<double?>(this, value => this.PageWidth = value));
                builder.AddAttribute(3, "Height", this.PageHeight);
                builder.AddAttribute(4, "HeightChanged", EventCallback.Factory.Create<double?>(this, value => this.PageHeight = value));
                builder.AddAttribute(5, "Orientation", this.pageOrientation);
                builder.AddAttribute(6, "OrientationChanged", EventCallback.Factory.Create<PageOrientation>(this, value => this.pageOrientation = value));
                builder.AddAttribute(7, "MultiplePage", this.IsMultiplePage);
                builder.AddAttribute(8, "MultiplePageChanged", EventCallback.Factory.Create<bool>(this, value => this.IsMultiplePage = value));
                builder.AddAttribute(9, "ShowPageBreaks", this.IsShowPageBreaks);
                builder.AddAttribute(10, "ShowPageBreaksChanged", EventCallback.Factory.Create<bool>(this, value => this.IsShowPageBreaks = value));
                // Nesting BuildPageContent here places Background and PageMargin inside
                // PageSettings.
                builder.AddAttribute(11, "ChildContent", (RenderFragment)this.BuildPageContent);
                builder.CloseComponent();
            }

            /// <summary>
            /// Builds the background and the margin of the page.
            /// </summary>
            private void BuildPageContent(RenderTreeBuilder builder)
            {
                // Background receives the image source, scale, alignment and color fields, each
                // paired with a callback that writes reported values back.
                builder.OpenComponent<Background>(0);
                builder.AddAttribute(1, "Source", this.imageSource);
                builder.AddAttribute(2, "SourceChanged", EventCallback.Factory.Create<string>(this, value => this.imageSource = value));
                builder.AddAttribute(3, "Scale", this.imageScale);
                builder.AddAttribute(4, "ScaleChanged", EventCallback.Factory.Create<Scale>(this, value => this.imageScale = value));
                builder.AddAttribute(5, "Align", this.imageAlignment);
                builder.AddAttribute(6, "AlignChanged", EventCallback.Factory.Create<ImageAlignment>(this, value => this.imageAlignment = value));
                builder.AddAttribute(7, "Color", this.bgmColor);
                builder.AddAttribute(8, "ColorChanged", EventCallback.Factory.Create<string>(this, value => this.bgmColor = value));
                builder.CloseComponent();

                // PageMargin continues at sequence 9 because it shares this fragment's sequence
                // space with Background.
                builder.OpenComponent<PageMargin>(9);
                builder.AddAttribute(10, "Left", this.marginLeft);
                builder.AddAttribute(11, "LeftChanged", EventCallback.Factory.Create<double>(this, value => this.marginLeft = value));
                builder.AddAttribute(12, "Right", this.marginRight);
                builder.AddAttribute(13, "RightChanged", EventCallback.Factory.Create<double>(this, value => this.marginRight = value));
                builder.AddAttribute(14, "Top", this.marginTop);
                builder.AddAttribute(15, "TopChanged", EventCallback.Factory.Create<double>(this, value => this.marginTop = value));
                builder.AddAttribute(16, "Bottom", this.marginBottom);
                builder.AddAttribute(17, "BottomChanged", EventCallback.Factory.Create<double>(this, value => this.marginBottom = value));
                builder.CloseComponent();
            }

            /// <summary>
            /// Adds a labelled number input.
            /// </summary>
            private void AddNumberInput(RenderTreeBuilder builder, int sequence, string label, string value, string min, string max, Action<Microsoft.AspNetCore.Components.ChangeEventArgs> onChange)
            {
                // The region gives this input its own sequence space, so the local numbers 0 to 7
                // repeat safely across calls as long as each call site passes a distinct outer
                // number. The label is added as raw markup, not escaped text.
                builder.OpenRegion(sequence);
                builder.AddMarkupContent(0, "<b>" + label + "</b>\r\n    ");
                builder.OpenElement(1, "input");
                builder.AddAttribute(2, "type", "number");
                builder.AddAttribute(3, "value", value);
                builder.AddAttribute(4, "min", min);
                builder.AddAttribute(5, "max", max);
                // With a step of 5, the browser's spin buttons move the value by 5, for example
                // from 300 to 305. Typed values reach the handler as entered.
                builder.AddAttribute(6, "step", "5");
                builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, onChange));
                builder.CloseElement();
                builder.CloseRegion();
            }

            /// <summary>
            /// Adds a checked checkbox.
            /// </summary>
            private void AddCheckBox(RenderTreeBuilder builder, int sequence, Action<Microsoft.AspNetCore.Components.ChangeEventArgs> onChange)
            {
                builder.OpenRegion(sequence);
                builder.OpenElement(0, "input");
                builder.AddAttribute(1, "type", "checkbox");
                builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, onChange));
                // Always rendered checked, matching the true starting value of both flags this
                // helper is used for.
                builder.AddAttribute(3, "checked", true);
                builder.CloseElement();
                builder.CloseRegion();
            }

            /// <summary>
            /// Adds an option to a select element.
            /// </summary>
            private static void AddOption(RenderTreeBuilder builder, int sequence, object value, string text)
            {
                builder.OpenRegion(sequence);
                builder.OpenElement(0, "option");
                // The value object becomes the option's value attribute. The select's change
                // handlers receive it back as text to parse or store.
                builder.AddAttribute(1, "value", value);
                builder.AddContent(2, text);
                builder.CloseElement();
                builder.CloseRegion();
            }

            /// <summary>
            /// Adds a disabled, preselected option to a select element.
            /// </summary>
            private static void AddPlaceholderOption(RenderTreeBuilder builder, int sequence, string text)
            {
                builder.OpenRegion(sequence);
                builder.OpenElement(0, "option");
                // Marking the option both disabled and selected shows the label at first while
                // keeping the user from choosing it again.
                builder.AddAttribute(1, "disabled", true);
                builder.AddAttribute(2, "selected", true);
                builder.AddContent(3, text);
                builder.CloseElement();
                builder.CloseRegion();
            }

            /// <summary>
            /// Method ThatInitializes the elements of the diagram
            /// </summary>
            protected override void OnInitialized()
            {
                // Three nodes, each with one text annotation, give the page settings visible
                // content to lay out.
                this.nodes = new DiagramObjectCollection<Node>()
                {
                    new Node()
                {
                             ID = "node1", 
                             Width = 150, 
                             Height = 100, 
                             OffsetX = 100, 
                             OffsetY = 100, 
                             Annotations = 
                    new DiagramObjectCollection<ShapeAnnotation>() 
                    { 
                        new ShapeAnnotation() 
                        { 
                            Content = "Node1"
                        }
                    } 
                         }
                    , new Node()
                {
                             ID = "node2", 
                             Width = 80, 
                             Height = 130, 
                             OffsetX =200, 
                             OffsetY = 200,  
                             Annotations = 
                    new DiagramObjectCollection<ShapeAnnotation>() 
                    { 
                        new ShapeAnnotation() 
                        { 
                            Content = "Node2"
                        }
                    }
                         }
                    , new Node()
                {
                             ID = "node3", 
                             Width = 100, 
                             Height = 75, 
                             OffsetX =300, 
                             OffsetY = 350,  
                             Annotations = 
                    new DiagramObjectCollection<ShapeAnnotation>() 
                    { 
                        new ShapeAnnotation() 
                        { 
                            Content = "Node3"
                        }
                    }
                         }
                };

                // The connector is given by free source and target points rather than attached to
                // nodes. Its end at 500,500 lies beyond the starting 300 by 300 page size.
                this.connectors = new DiagramObjectCollection<Connector>()
                {
                    new Connector()
                    {
                        ID = "connector1",
                        SourcePoint = new Point() {X = 300, Y = 400},
                        TargetPoint = new Point() {X = 500, Y = 500}
                    }
                };
            }

            /// <summary>
            /// Method that gets PageWidth
            /// </summary>
            void OnPageWidthChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Parsing with the invariant culture means a dot is the decimal separator whatever
                // the browser culture, so "12.5" gives 12.5. NumberStyles.Float accepts a sign, a
                // decimal point and an exponent but no thousands separators, so "1,000" fails. On
                // a failed parse, for example a cleared input giving "", the method returns and
                // PageWidth keeps its previous value.
                if (!Double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double width)) return;
                this.PageWidth = width;
            }

            /// <summary>
            /// Method that gets PageHeight
            /// </summary>
            void OnPageHeightChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Same parsing rule as the width handler. Input that does not parse leaves
                // PageHeight unchanged.
                if (!Double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height)) return;
                this.PageHeight = height;
            }

            /// <summary>
            /// Method that gets PageOrientation
            /// </summary>
            void OnPageOrientationChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Enum.Parse turns the option text, for example Portrait, into the matching
                // member. The select offers only member names, so the text always names a member.
                this.pageOrientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), args.Value.ToString());
            }

            /// <summary>
            /// Method that gets MultiplePage
            /// </summary>
            void OnChangeMultiplePage(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // A checkbox change event carries a boolean, so the cast reads the new checked
                // state directly. Unchecking gives false, which PageSettings receives on the next
                // render.
                this.IsMultiplePage = (bool)args.Value;
            }

            /// <summary>
            /// Method that gets ShowPageBreaks
            /// </summary>
            void OnChangeShowPageBreaks(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Same boolean read as the multiple page handler, applied to the page break flag.
                this.IsShowPageBreaks = (bool)args.Value;
            }

            /// <summary>
            /// Method that gets MarginLeft
            /// </summary>
            void OnMarginLeftChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Uses the same invariant parsing as the page size handlers. For example, entering
                // 25 sets marginLeft to 25, while input that does not parse keeps the old margin.
                if (!Double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double left)) return;
                this.marginLeft = left;
            }

            /// <summary>
            /// Method that gets MarginRight
            /// </summary>
            void OnMarginRightChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Same parse-or-keep rule, applied to the right margin.
                if (!Double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double right)) return;
                this.marginRight = right;
            }

            /// <summary>
            /// Method that gets MarginTop
            /// </summary>
            void OnMarginTopChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Same parse-or-keep rule, applied to the top margin.
                if (!Double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double top)) return;
                this.marginTop = top;
            }

            /// <summary>
            /// Method that gets MarginBottom
            /// </summary>
            void OnMarginBottomChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Same parse-or-keep rule, applied to the bottom margin.
                if (!Double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double bottom)) return;
                this.marginBottom = bottom;
            }

            /// <summary>
            /// Method that gets BgmColor
            /// </summary>
            void BgmColorChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // The text "Empty string" is stored as string.Empty. Any other value, such as
                // Blue, is stored unchanged as the background color.
                var val = (string)args.Value;
                this.bgmColor =  val == "Empty string" ? string.Empty : val;
            }

            /// <summary>
            /// Method that gets BgmImage
            /// </summary>
            void BgmImageChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // The same mapping as the color handler: "Empty string" becomes string.Empty, and
                // any other value becomes the new image source.
                var val = (string)args.Value;
                this.imageSource = val == "Empty string" ? string.Empty : val;
            }

            /// <summary>
            /// Method that gets ImageScale
            /// </summary>
            void OnImageScaleChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Parses the option text into a Scale member, for example Meet, and stores it for
                // Background.
                this.imageScale = (Scale)Enum.Parse(typeof(Scale), args.Value.ToString());
            }

            /// <summary>
            /// Method that gets ImageAlignment
            /// </summary>
            void OnImageAlignmentChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
            {
                // Parses the option text into an ImageAlignment member, for example XMidYMid, and
                // stores it for Background.
                this.imageAlignment = (ImageAlignment)Enum.Parse(typeof(ImageAlignment), args.Value.ToString());
            }

           
            /// <summary>
            /// Method that SaveDiagram
            /// </summary>
            private void OnSave()
            {
                // SaveDiagram returns the diagram as a string, which stays in json until the next
                // save replaces it.
                this.json = diagram.SaveDiagram();
            }
            /// <summary>
            /// Method that LoadDiagram
            /// </summary>
            private async void OnLoad()
            {
                // Passes the most recently saved string back to the diagram. The button's callback
                // returns as soon as this method reaches its first await, without waiting for the
                // load to finish.
                await this.diagram.LoadDiagram(this.json); 
            }
        }
    }
#pragma warning restore 1591
