/*
 * Shows a diagram with three labelled nodes and one free connector beside a panel of controls that
 * change its page width, height, orientation, multiple-page mode and page-break display, and that
 * save and reload the diagram. Each control's handler writes one private field. Because the
 * handlers are wrapped in event callbacks bound to this component, the component re-renders
 * afterwards and passes the new field values to the PageSettings child inside the diagram. Save
 * keeps the diagram's serialized string in a field, and Load hands that string back to the
 * diagram, so Load restores the state from the latest Save.
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace WasmNativeImplementation.Pages
{
    [Route("/PageSettings1")]
    public class PageSettingsSample1 : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture while rendering. The Save and Load handlers run only from
        /// buttons that exist after that render, so the field is set by the time they use it.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Created in OnInitialized, which runs before the first render, so the first render
        /// already passes filled collections to the diagram.
        /// </summary>
        DiagramObjectCollection<Node> nodes;
        DiagramObjectCollection<Connector> connectors;
        /// <summary>
        /// Holds only the string from the most recent Save, because each Save overwrites it.
        /// </summary>
        string json;

        /// <summary>
        /// Sequence numbers are fixed literals that rise in source order, and Blazor's diffing
        /// matches frames by them. New frames need their own unused numbers rather than numbers
        /// computed at runtime.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The two panels sit side by side through floats, with 70% for the diagram and 25% for
            // the controls.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            // Diagram area with its page settings
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(4);
            builder.AddAttribute(5, "ID", "diagram");
            builder.AddAttribute(6, "Width", "100%");
            builder.AddAttribute(7, "Height", "500px");
            builder.AddAttribute(8, "Nodes", nodes);
            builder.AddAttribute(9, "Connectors", connectors);
            // The PageSettings child is rebuilt on each render from the five page fields, so a
            // value set by a handler reaches the diagram on the following render.
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(11, "\r\n        ");
                content.OpenComponent<PageSettings>(12);
                content.AddAttribute(13, "Width", PageWidth);
                content.AddAttribute(14, "Height", PageHeight);
                content.AddAttribute(15, "Orientation", pageOrientation);
                content.AddAttribute(16, "MultiplePage", IsMultiplePage);
                content.AddAttribute(17, "ShowPageBreaks", IsShowPageBreaks);
                content.CloseComponent();
                content.AddMarkupContent(18, "\r\n    ");
            }));
            builder.AddComponentReferenceCapture(19, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(20, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n\r\n");

            // Property panel
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "id", "properties");
            builder.AddMarkupContent(24, "\r\n    ");

            builder.OpenElement(25, "button");
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSave));
            builder.AddContent(27, "Save");
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n    ");

            builder.OpenElement(29, "button");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLoad));
            builder.AddContent(31, "Load");
            builder.CloseElement();
            builder.AddMarkupContent(32, "<br>\r\n\r\n    ");

            builder.AddMarkupContent(33, "<b>Page: Width</b>\r\n    ");
            builder.OpenElement(34, "input");
            builder.AddAttribute(35, "type", "number");
            // The starting 300 is plain markup that matches the PageWidth default. The input is
            // not bound, so changing the field's default would leave the box showing the old
            // number.
            builder.AddAttribute(36, "value", "300");
            builder.AddAttribute(37, "min", "10");
            builder.AddAttribute(38, "max", "500");
            builder.AddAttribute(39, "step", "5");
            builder.AddAttribute(40, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPageWidthChange));
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n    ");

            builder.AddMarkupContent(42, "<b>Height</b>\r\n    ");
            builder.OpenElement(43, "input");
            builder.AddAttribute(44, "type", "number");
            builder.AddAttribute(45, "value", "300");
            builder.AddAttribute(46, "min", "10");
            builder.AddAttribute(47, "max", "500");
            builder.AddAttribute(48, "step", "5");
            builder.AddAttribute(49, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPageHeightChange));
            builder.CloseElement();
            builder.AddMarkupContent(50, "\r\n    <br>\r\n\r\n    ");

            builder.AddMarkupContent(51, "<b>Orientation:</b>\r\n    ");
            builder.OpenElement(52, "select");
            builder.AddAttribute(53, "id", "shapes");
            builder.AddAttribute(54, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPageOrientationChange));
            builder.AddMarkupContent(55, "\r\n        ");
            builder.OpenElement(56, "option");
            // The enum value is written out as its name, for example "Landscape", which is the
            // text OnPageOrientationChange parses back. Being first, this option is shown
            // initially, matching the Landscape default.
            builder.AddAttribute(57, "value", PageOrientation.Landscape);
            builder.AddContent(58, "Landscape");
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n        ");
            builder.OpenElement(60, "option");
            builder.AddAttribute(61, "value", PageOrientation.Portrait);
            builder.AddContent(62, "Portrait");
            builder.CloseElement();
            builder.AddMarkupContent(63, "\r\n    ");
            builder.CloseElement();
            builder.AddMarkupContent(64, "<br>\r\n\r\n    ");

            builder.OpenElement(65, "input");
            builder.AddAttribute(66, "type", "checkbox");
            builder.AddAttribute(67, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangeMultiplePage));
            // Starts ticked to match IsMultiplePage being true. Like the number inputs, it is not
            // bound to the field.
            builder.AddAttribute(68, "checked", true);
            builder.CloseElement();
            builder.AddMarkupContent(69, "\r\n    ");
            builder.AddMarkupContent(70, "<label>Multiple Page</label>\r\n\r\n    ");

            builder.OpenElement(71, "input");
            builder.AddAttribute(72, "type", "checkbox");
            builder.AddAttribute(73, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangeShowPageBreaks));
            builder.AddAttribute(74, "checked", true);
            builder.CloseElement();
            builder.AddMarkupContent(75, "\r\n    ");
            builder.AddMarkupContent(76, "<label>Page Breaks</label><br>\r\n\r\n");

            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            this.nodes = new DiagramObjectCollection<Node>()
            {
                new Node
                {
                    // Each node gets a fixed ID, size, offset and one text annotation.
                    ID = "node1" , Width = 150, Height = 100 , OffsetX = 100 , OffsetY = 100, Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation{ Content  = "Node1"}
                    }
                },
                new Node
                {
                    ID = "node2" , Width = 80, Height = 130, OffsetX = 200 , OffsetY = 200 , Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation{ Content  = "Node2"}
                    }
                },
                new Node
                {
                    ID = "node3" , Width = 100, Height = 75, OffsetX = 300 , OffsetY = 350 , Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        new ShapeAnnotation{ Content  = "Node3"}
                    }
                },
            };

            this.connectors = new DiagramObjectCollection<Connector>()
            {
                new Connector
                {
                    // The connector is placed only by two fixed points and is not attached to any
                    // node.
                    ID = "connector1", SourcePoint = new Point(){ X= 300 , Y=400}, TargetPoint = new Point(){ X = 500 , Y = 500}
                },
            };
        }

        /// <summary>
        /// These are the defaults for the page settings. Each render passes them to PageSettings,
        /// and the panel markup repeats them as the controls' starting values.
        /// </summary>
        double PageWidth = 300;
        double PageHeight = 300;
        PageOrientation pageOrientation = PageOrientation.Landscape;
        bool IsMultiplePage = true;
        bool IsShowPageBreaks = true;

        void OnPageWidthChange(ChangeEventArgs args)
        {
            // The number is read with a decimal point. An empty or non-numeric field leaves the
            // width as it is, and the HTML min, max and step limits are not enforced here. For
            // example, "250" gives 250.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double width)) return;
            PageWidth = width;
        }

        void OnPageHeightChange(ChangeEventArgs args)
        {
            // Parsing follows the width handler. For example, "120.5" sets PageHeight to 120.5,
            // while "abc" or an empty box keeps the previous height.
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height)) return;
            PageHeight = height;
        }

        void OnPageOrientationChange(ChangeEventArgs args)
        {
            // The option values are enum names, so "Portrait" becomes PageOrientation.Portrait.
            // Enum.Parse throws on any text that is not a member name.
            pageOrientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), args.Value.ToString());
        }

        void OnChangeMultiplePage(ChangeEventArgs args)
        {
            // For a checkbox, Blazor supplies the checked state as a bool in Value, so unticking
            // the box sets IsMultiplePage to false.
            IsMultiplePage = (bool)args.Value;
        }

        void OnChangeShowPageBreaks(ChangeEventArgs args)
        {
            // This works like OnChangeMultiplePage: ticking sets IsShowPageBreaks to true, and
            // unticking sets it to false.
            IsShowPageBreaks = (bool)args.Value;
        }

        void OnSave()
        {
            // Replaces any earlier saved string, so a later Load returns the diagram to this save.
            json = diagram.SaveDiagram();
        }

        async void OnLoad()
        {
            // Gives the diagram the string kept by the last Save and awaits its loading.
            await diagram.LoadDiagram(json);
        }
    }
}
