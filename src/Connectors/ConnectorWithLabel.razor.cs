#pragma warning disable BL0005
namespace WasmNativeImplementation.Pages.Connectors
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using Syncfusion.Blazor.Diagrams.Wasm;

    [Route("/ConnectorWithLabel")]
    public class ConnectorWithLabel : ComponentBase
    {
        //Declaration of the connectors shown in the diagram.
        DiagramObjectCollection<Connector> ConnectorCollection = new DiagramObjectCollection<Connector>();
        SfDiagramWasm Diagram;
        Connector Connector;
        string data;

        /// <summary>
        /// Renders the property panel and the diagram.
        /// </summary>
        /// <param name="builder">The render tree builder</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence counter only ever increases in a fixed order of calls, so each element
            // keeps the same sequence number on every render and the diff stays stable. Inserting
            // a call shifts every later number, which is acceptable here because all numbers come
            // from this one counter.
            int seq = 0;
            builder.AddMarkupContent(seq++, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            // Property panel
            builder.OpenElement(seq++, "div");
            builder.AddAttribute(seq++, "id", "properties");

            // The option values are zero-based indexes into ConnectorCollection, parsed back in
            // OnSelectConnector, so they must stay in step with the order in which OnInitialized
            // adds the connectors.
            AddSelect(builder, ref seq, "<b> Connector Selection:</b>", "selectionOption", OnSelectConnector, "Connectors",
                ("0", "Connector 1"), ("1", "Connector 2"), ("2", "Connector 3"));
            builder.AddMarkupContent(seq++, "<br><br>");

            // The value "undefined" is a sentinel that LabelWidthChange turns into a null width;
            // any other value must parse as a double.
            AddSelect(builder, ref seq, "<b>Label Width:</b>", "LabelWidthChange", LabelWidthChange, "undefined",
                ("undefined", "null"), ("0", "0"), ("50", "50"), ("100", "100"), ("150", "150"), ("200", "200"));
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>Label Height:</b>", "LabelHeightChange", LabelHeightChange, "undefined",
                ("undefined", "null"), ("0", "0"), ("50", "50"), ("100", "100"), ("150", "150"), ("200", "200"));
            builder.AddMarkupContent(seq++, "<br>");

            // This select, and the two displacement selects below, reuse the id "poffsetx", so the
            // id does not name a single element on the page.
            AddSelect(builder, ref seq, "<b> Offset</b>", "poffsetx", LabelOffsetChange, "offsetX",
                "0", "0.5", "1");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>Alignment:</b>", null, LabelAlignment, "Center",
                "Center", "After", "Before");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>Displacement X:</b>", "poffsetx", LabelDisplacementXChange, "0",
                "50", "100", "150");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>Displacement Y:</b>", "poffsetx", LabelDisplacementYChange, "0",
                "50", "100", "150");
            builder.AddMarkupContent(seq++, "<br><br>");

            builder.OpenElement(seq++, "input");
            builder.AddAttribute(seq++, "type", "checkbox");
            // The box starts checked to match a label that is visible at first; nothing writes it
            // back if a loaded diagram holds a different visibility.
            builder.AddAttribute(seq++, "checked", true);
            builder.AddAttribute(seq++, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ConnectorVisibleChange));
            builder.CloseElement();
            builder.AddMarkupContent(seq++, " Visible\r\n\r\n    <br><br>\r\n    Style\r\n    <br>\r\n    ");

            builder.OpenElement(seq++, "button");
            // Wrapped in an Action so the parameterless UpdateStyle matches the MouseEventArgs
            // callback overload, which drops the event args.
            builder.AddAttribute(seq++, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(UpdateStyle)));
            builder.AddContent(seq++, "UpdateStyle");
            builder.CloseElement();
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>Fill:</b>", null, FillColorChange, "Fill",
                "Transparent", "Blue", "Yellow", "Green", "Brown");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>TextAlign:</b>", null, TextAlignChange, "Center",
                "Center", "Left", "Right", "Justify");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>TextDecoration:</b>", null, TextDecorationChange, "None",
                "None", "Overline", "Underline", "LineThrough");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>TextOverflow:</b>", null, TextOverflowChange, "None",
                "Wrap", "Clip", "Ellipsis");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b>TextWrapping:</b>", null, TextWrappingChange, "WrapWithOverflow",
                "WrapWithOverflow", "Wrap", "NoWrap");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b> Vertical Alignment</b>", "valignment", LabelVAlignment, "Alignment",
                "Stretch", "Top", "Bottom", "Center", "Auto");
            builder.AddMarkupContent(seq++, "<br>");

            AddSelect(builder, ref seq, "<b> Horzontal Alignment</b>", "halignment", LabelHAlignment, "Alignment",
                "Stretch", "Left", "Right", "Center", "Auto");
            builder.AddMarkupContent(seq++, "<br>");

            builder.AddMarkupContent(seq++, "<b>Opacity:</b>\r\n    ");
            builder.OpenElement(seq++, "input");
            builder.AddAttribute(seq++, "type", "number");
            // The starting value 1 mirrors the Opacity of 1 that UpdateStyle sets; the min, max
            // and step limit only the browser spinner, not what OpacityChange receives.
            builder.AddAttribute(seq++, "value", "1");
            builder.AddAttribute(seq++, "min", "0");
            builder.AddAttribute(seq++, "max", "1");
            builder.AddAttribute(seq++, "step", "0.1");
            builder.AddAttribute(seq++, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OpacityChange));
            builder.CloseElement();
            builder.AddMarkupContent(seq++, "\r\n\r\n    <br><br>\r\n    \r\n");

            builder.OpenElement(seq++, "input");
            builder.AddAttribute(seq++, "type", "button");
            builder.AddAttribute(seq++, "value", "Save");
            builder.AddAttribute(seq++, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Save)));
            builder.CloseElement();
            builder.AddMarkupContent(seq++, "\r\n");
            builder.OpenElement(seq++, "input");
            builder.AddAttribute(seq++, "type", "button");
            builder.AddAttribute(seq++, "value", "Load");
            // Load is async, so it is wrapped as Func<Task>; the callback awaits it before the
            // component re-renders.
            builder.AddAttribute(seq++, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Load)));
            builder.CloseElement();
            builder.AddMarkupContent(seq++, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(seq++, "\r\n");

            // Diagram area
            builder.OpenElement(seq++, "div");
            builder.AddAttribute(seq++, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(seq++);
            builder.AddAttribute(seq++, "Width", "1200px");
            builder.AddAttribute(seq++, "Height", "700px");
            builder.AddAttribute(seq++, "Connectors", ConnectorCollection);
            // The diagram reports its connector collection back through ConnectorsChanged, so
            // later indexing in OnSelectConnector runs against whatever collection the diagram
            // last handed back.
            builder.AddAttribute(seq++, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => { ConnectorCollection = value; }));
            // Diagram stays null until the first render has finished, so UpdateStyle, Save and
            // Load depend on being triggered by the user after the page has rendered.
            builder.AddComponentReferenceCapture(seq++, reference => { Diagram = (SfDiagramWasm)reference; });
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a labelled drop-down whose options show their own values.
        /// </summary>
        private void AddSelect(RenderTreeBuilder builder, ref int seq, string label, string id, Action<ChangeEventArgs> handler, string placeholder, params string[] values)
        {
            // Each plain value is reused as its own display text, so for these selects what the
            // user sees is exactly the string the handler parses.
            AddSelect(builder, ref seq, label, id, handler, placeholder, values.Select(value => (value, value)).ToArray());
        }

        /// <summary>
        /// Renders a labelled drop-down with a disabled placeholder option.
        /// </summary>
        private void AddSelect(RenderTreeBuilder builder, ref int seq, string label, string id, Action<ChangeEventArgs> handler, string placeholder, params (string Value, string Text)[] options)
        {
            // The label markup and select element come before the optional id, so whether or not
            // an id is passed changes only how far seq advances, not the order of elements.
            builder.AddMarkupContent(seq++, label + "\r\n    ");
            builder.OpenElement(seq++, "select");
            if (id != null)
            {
                builder.AddAttribute(seq++, "id", id);
            }
            builder.AddAttribute(seq++, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, handler));

            // The leading option is disabled and selected, so the placeholder shows first and
            // can't be chosen again; onchange fires only when a real option is picked, and never
            // for the placeholder.
            builder.OpenElement(seq++, "option");
            builder.AddAttribute(seq++, "disabled", true);
            builder.AddAttribute(seq++, "selected", true);
            builder.AddContent(seq++, placeholder);
            builder.CloseElement();

            // Each option uses four sequence numbers, so a select with n options advances seq by
            // 4n plus the fixed element and attribute count.
            foreach (var option in options)
            {
                builder.OpenElement(seq++, "option");
                builder.AddAttribute(seq++, "value", option.Value);
                builder.AddContent(seq++, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Initialize the properties of the Diagram.
        /// </summary>
        protected override void OnInitialized()
        {
            //Represents the connector with Label
            Connector connector1 = new Connector()
            {
                // Set a unique identifier for the connector
                ID = "connector1",                 
                SourcePoint = new Point { X = 100, Y = 100 },
                TargetPoint = new Point { X = 200, Y = 200 },
                Type = Segments.Straight,
                Annotations = new DiagramObjectCollection<PathAnnotation>
                {
                  new PathAnnotation
                  {
                    // Gets or sets the content, which is to be rendered. This can be either a simple string or a stringified JSON object.
                    Content = "Path Element",
                  }
                }
            };
            //Add the above defined connector into connectors collection
            ConnectorCollection.Add(connector1); 
            //Represents the connector with Label
            Connector connector2 = new Connector()
            {
                // Set a unique identifier for the connector
                ID = "connector2",
                SourcePoint = new Point { X = 300, Y = 100 },
                TargetPoint = new Point { X = 400, Y = 200 },
                Type = Segments.Orthogonal,
                Annotations = new DiagramObjectCollection<PathAnnotation>
                {
                  new PathAnnotation
                  {
                    // Gets or sets the content, which is to be rendered. This can be either a simple string or a stringified JSON object.
                    Content = "Text",
                    Alignment=AnnotationAlignment.Center,
                   // Sets the style of the connector Label.
                    Style = new TextShapeStyle
                    {
                      Color = "red",
                    },
                  }
                }
            };
            // Collection order sets the index the selection drop-down uses: connector1 is 0,
            // connector2 is 1 and connector3 is 2.
            ConnectorCollection.Add(connector2);
            //Represents the connector with Label
            Connector connector3 = new Connector()
            {
                // Set a unique identifier for the connector
                ID = "connector3",
                SourcePoint = new Point { X = 500, Y = 100 },
                TargetPoint = new Point { X = 600, Y = 200 },
                Type = Segments.Bezier,
                Annotations = new DiagramObjectCollection<PathAnnotation>
                {
                  new PathAnnotation
                  {
                    // Gets or sets the content, which is to be rendered. This can be either a simple string or a stringified JSON object.
                    Content = "Node",
                  }
                }
            };
            ConnectorCollection.Add(connector3);
        }

        /// <summary>
        /// Selecting the connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        private void OnSelectConnector(ChangeEventArgs args)
        {
            // The value comes only from the connector drop-down, whose options are "0", "1" and
            // "2", so parsing yields a valid index into the three-item collection.
            int index = int.Parse(args.Value.ToString());
            // Every handler below works on this field. Until a connector is picked it stays null,
            // and each of them returns without a change.
            Connector = ConnectorCollection[index];
        }

        /// <summary>
        /// Changing the Label width of the connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        private void LabelWidthChange(ChangeEventArgs args)
        {
            if (Connector == null) return;

            // The sentinel maps to a null width; any other option parses with the current culture,
            // and the offered values are whole numbers, so this parse is not affected by the
            // decimal separator.
            if (args.Value.ToString() == "undefined")
            {
                Connector.Annotations[0].Width = null;
            }
            else
            {
                Connector.Annotations[0].Width = double.Parse(args.Value.ToString());
            }
        }

        /// <summary>
        /// Changing the Label height of the connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        private void LabelHeightChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            if (args.Value.ToString() == "undefined")
            {
                Connector.Annotations[0].Height = null;
            }
            else
            {
                Connector.Annotations[0].Height = double.Parse(args.Value.ToString());
            }
        }

        /// <summary>
        /// Changing the Label offset of the connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        private void LabelOffsetChange(ChangeEventArgs args)
        {
            // Offset is a fraction along the connector path. The options 0, 0.5 and 1 stand for
            // the start, the middle and the end, and "0.5" is parsed with the invariant culture's
            // decimal point.
            if (Connector == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offset)) return;
            Connector.Annotations[0].Offset = offset;
        }

        /// <summary>
        /// Changing the Displacement x,y width of the connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        private void LabelDisplacementXChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // Writes X in place on the existing Displacement object, so the Y set by
            // LabelDisplacementYChange is kept.
            Connector.Annotations[0].Displacement.X = double.Parse(args.Value.ToString());
        }

        private void LabelDisplacementYChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            Connector.Annotations[0].Displacement.Y = double.Parse(args.Value.ToString());
        }

        /// <summary>
        /// Changing the Label Visibility of the connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        private void ConnectorVisibleChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // The checkbox onchange gives a boolean value, which this cast depends on; any other
            // value type would throw here.
            Connector.Annotations[0].Visibility = (bool)args.Value;
        }

        /// <summary>
        /// Updating the style of the connectors.
        /// </summary>
        private void UpdateStyle()
        {
            if (Connector == null) return;
            // BeginUpdate and EndUpdate bracket the style replacement and the TextAlign change, so
            // the diagram handles both together instead of after each assignment.
            Diagram.BeginUpdate();
            // This replaces the whole style object, so colour, decoration, overflow or wrapping
            // set earlier through the drop-downs are dropped; connector2's red text colour is lost
            // the first time this runs on it.
            Connector.Annotations[0].Style = new TextShapeStyle()
            {
                Fill = "orange",
                StrokeColor = "blue",
                Opacity = 1,
            };
            // Sets the Text alignment of the connector Label.
            Connector.Annotations[0].Style.TextAlign = TextAlign.Left;
            Diagram.EndUpdate();
            // Forces a re-render of this page after the batch, since a plain method callback is
            // not guaranteed to trigger the diagram refresh through EndUpdate.
            this.StateHasChanged();
        }
        /// <summary>
        /// Changing the fill color of the Connector.
        /// </summary>
        /// <param name="args">The change event args</param>
        public void FillColorChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            //Updating the fill color of the Label in the connector.
            Connector.Annotations[0].Style.Fill = (string)args.Value;
        }

        /// <summary>
        /// Changing the alignment of the Connector Text.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void TextAlignChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // Sets the Text alignment of the connector Label.
            Connector.Annotations[0].Style.TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), args.Value.ToString());
        }

        /// <summary>
        /// Changing the Label alignment of the Connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void LabelAlignment(ChangeEventArgs args)
        {
            if (Connector == null) return;
            //previously we have positioned Annotation using offset property, Beyond that we can provide Alignment to Annotation
            //The Label can be aligned relative to the final point(target), source point and it can also be aligned in center.
            Connector.Annotations[0].Alignment = (AnnotationAlignment)Enum.Parse(typeof(AnnotationAlignment), args.Value.ToString());
        }

        /// <summary>
        /// Changing the decoration of the connector text.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void TextDecorationChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // Sets the Text decoration of the connector Label.
            Connector.Annotations[0].Style.TextDecoration = (TextDecoration)Enum.Parse(typeof(TextDecoration), args.Value.ToString());
        }

        /// <summary>
        /// Changing the overflow of the connector text.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void TextOverflowChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // Sets the Text overflow of the connector Label.
            Connector.Annotations[0].Style.TextOverflow = (TextOverflow)Enum.Parse(typeof(TextOverflow), args.Value.ToString());
        }

        /// <summary>
        /// Changing the wrap of Connector Text.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void TextWrappingChange(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // Sets the Text wrap of the connector Label.
            Connector.Annotations[0].Style.TextWrapping = (TextWrap)Enum.Parse(typeof(TextWrap), args.Value.ToString());
        }

        /// <summary>
        /// Changing the stroke width of the associated shape of Connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void StrokeWidthChange(ChangeEventArgs args)
        {
            // No control on this page is bound to this handler.
            Connector.Annotations[0].Style.StrokeWidth = double.Parse(args.Value.ToString());
        }

        /// <summary>
        /// Changing the opacity of the Connector.
        /// </summary>
        /// <param name="args">The select option event args</param>
        public void OpacityChange(ChangeEventArgs args)
        {
            // The number box sends a string with a decimal point; an empty box leaves the opacity
            // as it is, and a typed value outside 0 to 1 is passed through without clamping.
            if (Connector == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double opacity)) return;
            Connector.Annotations[0].Style.Opacity = opacity;
        }

        /// <summary>
        /// Changing the HAlighment of Connector.
        /// </summary>
        /// <param name="args">The change event args</param>
        public void LabelHAlignment(ChangeEventArgs args)
        {
            if (Connector == null) return;
            // Enum.Parse is case-sensitive here, so the option texts must match the enum member
            // names exactly.
            Connector.Annotations[0].HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), args.Value.ToString());
        }

        /// <summary>
        /// Changing the VAlignment of Connector.
        /// </summary>
        /// <param name="args">The change event args</param>
        public void LabelVAlignment(ChangeEventArgs args)
        {
            if (Connector == null) return;
            Connector.Annotations[0].VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), args.Value.ToString());
        }

        /// <summary>
        /// Save the diagram.
        /// </summary>
        private void Save()
        {
            // The saved diagram is kept only in this field, so it lives only as long as this
            // component instance.
            data = Diagram.SaveDiagram();
        }

        private async Task Load()
        {
            // data is null until Save has run once, and that null reaches LoadDiagram if Load is
            // pressed first.
            await Diagram.LoadDiagram(data);
        }
    }
}
#pragma warning restore BL0005
