/*
 * Exercises the scroll, zoom, pan and page settings samples by changing their number inputs,
 * selects, checkboxes and buttons, then reading the view group's transform, the drawn page
 * rectangles and the grid's style. View and Rect turn markup into strings that can be compared in
 * one assertion, and pages given as types are rendered through BasicElementsTests.Render. Inputs
 * are found by position, so the tests rely on each page's field order: offset X, offset Y, zoom,
 * minimum zoom and maximum zoom on the view pages, and size then margins on the page settings
 * pages.
 */
using System;
using System.Globalization;
using System.Linq;
using Bunit;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages.ScrollSettings;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class ScrollAndPageSettingsTests
    {
        static string View(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut) => cut.Find(".e-view").GetAttribute("transform");

        [Fact]
        public void OffsetAndZoomInputsMoveTheViewWithinTheZoomBounds()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<ScrollSettingsSample>();
            var inputs = cut.FindAll("input[type=number]");
            // the starting zoom 2 is kept within MaxZoom 1.5, the offsets 1000,300 within the content (ScrollLimit.Diagram)
            Assert.Equal("translate(-240 -75) scale(1.5)", View(cut));
            inputs[0].Change("400");
            inputs[1].Change("50");
            inputs[2].Change("1.2");
            // At zoom 1.2 the y part is -50*1.2 = -60, while x is held at -240 within the content.
            Assert.Equal("translate(-240 -60) scale(1.2)", View(cut));
            // inputs[4] is MaxZoom; lowering it to 1 pulls the scale from 1.2 down to 1 and the y
            // part to -50.
            inputs[4].Change("1");
            Assert.Equal("translate(-240 -50) scale(1)", View(cut));
            // 0.1 lies below the minimum zoom, so the scale settles at 0.2.
            inputs[2].Change("0.1");
            Assert.Equal("translate(-32 -10) scale(0.2)", View(cut));
            inputs[0].Change("");       // a cleared field leaves the view as it is
            Assert.Equal("translate(-32 -10) scale(0.2)", View(cut));
            var culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so this checks that the field value is parsed
            // regardless of the current culture; the finally block restores the culture for later
            // tests on the thread.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                inputs[2].Change("0.5");    // the field sends a '.' decimal point whatever the culture
                Assert.Equal("translate(-80 -10) scale(0.5)", View(cut));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ZoomAndPanButtonsMoveTheViewAndTheGridAndTheFieldsFollow()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<DiagramZoom>();
            Assert.Equal(3, cut.FindAll(".e-node").Count);
            cut.FindAll("button").First(b => b.TextContent == "Zoom").Click();
            // x2 about (200,200), kept within MaxZoom 1.5: (200,200) stays where it was, then the view within the content
            Assert.Equal("translate(-975 -75) scale(1.5)", View(cut));
            // The grid background moves with the view, so its position equals the translation
            // -975,-75.
            Assert.Contains("background-size:30px 30px;background-position:-975px -75px", cut.Find(".e-diagram").GetAttribute("style"));
            cut.FindAll("button").Last(b => b.TextContent == "Pan").Click();
            // Pan moves the view further left, and the offset field shows the same value as the
            // transform.
            Assert.StartsWith("translate(-996.33", View(cut));
            var inputs = cut.FindAll("input[type=number]");
            Assert.StartsWith("-996.33", inputs[0].GetAttribute("value"));
            Assert.Equal("1.5", inputs[2].GetAttribute("value"));
        }

        [Fact]
        public void ClearedOffsetFieldLeavesThePanViewAsItIs()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<DiagramPan>();
            // The view is saved before the field is cleared.
            var view = View(cut);
            cut.FindAll("input[type=number]")[0].Change("");
            Assert.Equal(view, View(cut));
        }

        [Theory]
        [InlineData(typeof(DiagramZoom))]
        [InlineData(typeof(ZoomSample))]
        [InlineData(typeof(DiagramPan))]
        public void ZoomLimitFieldsStepThroughZoomFactorsAroundTheStartingZoom(Type page)
        {
            using var ctx = new BunitContext();
            var inputs = BasicElementsTests.Render(ctx, page).FindAll("input[type=number]");
            // Joins a field's min, max and step attributes.
            static string Range(AngleSharp.Dom.IElement input) => string.Join(" ", new[] { "min", "max", "step" }.Select(input.GetAttribute));
            // the spinner takes MinZoom from 0.2 by tenths up to 1, MaxZoom from 1.5 by halves up to 30, as CurrentZoom
            Assert.Equal("0.1 1 0.1", Range(inputs[3]));
            Assert.Equal("1 30 0.5", Range(inputs[4]));
        }

        /// <summary>
        /// Joins a rect's x, y, width and height attributes.
        /// </summary>
        static string Rect(AngleSharp.Dom.IElement rect) => string.Join(",", new[] { "x", "y", "width", "height" }.Select(rect.GetAttribute));

        [Fact]
        public void PageControlsChangeTheDrawnPage()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Pages.GridLines.PageSettingsSample>();
            // 300x300 pages, as many as the content reaches (500,500); dashed breaks, the image, margins of 10
            Assert.Equal(new[] { "0,0,300,300", "0,300,300,300", "300,0,300,300", "300,300,300,300" }, cut.FindAll(".e-page").Select(Rect));
            // Four 300-unit pages, two by two, give a 600 by 600 border.
            Assert.Equal("0,0,600,600", Rect(cut.Find(".e-page-border")));
            // Margins of 10 on every side leave 280 by 280 inside the first page.
            Assert.Equal("10,10,280,280", Rect(cut.Find(".e-page-margin")));
            Assert.Equal("#999", cut.Find(".e-page").GetAttribute("stroke"));
            Assert.Equal("xMinYMin slice", cut.Find(".e-pages image").GetAttribute("preserveAspectRatio"));

            var numbers = cut.FindAll("input[type=number]");
            var selects = cut.FindAll("select");
            var boxes = cut.FindAll("input[type=checkbox]");
            numbers[1].Change("100");   // height: a landscape page, 300 wide
            Assert.Equal("0,0,300,100", Rect(cut.Find(".e-page")));
            // Portrait swaps the sides to 100 wide and 300 high; covering content out to 500 then
            // takes five pages across and two down, a 500 by 600 border.
            selects[0].Change("Portrait");
            Assert.Equal("0,0,100,300", Rect(cut.Find(".e-page")));
            Assert.Equal("0,0,500,600", Rect(cut.Find(".e-page-border")));
            boxes[0].Change(false);     // one page only
            Assert.Equal("0,0,100,300", Rect(cut.Find(".e-page-border")));
            boxes[1].Change(false);     // no page breaks
            Assert.Equal("none", cut.Find(".e-page").GetAttribute("stroke"));
            // With left 20, bottom 40 and the other margins at 10, the margin box on a 100 by 300
            // page is x 20, y 10, width 100-20-10 = 70, height 300-10-40 = 250.
            numbers[2].Change("20");    // left and bottom margins
            numbers[5].Change("40");
            Assert.Equal("20,10,70,250", Rect(cut.Find(".e-page-margin")));
            selects[1].Change("Blue");
            selects[3].Change("Meet");
            selects[4].Change("XMidYMax");
            Assert.Equal("Blue", cut.Find(".e-page").GetAttribute("fill"));
            Assert.Equal("xMidYMax meet", cut.Find(".e-pages image").GetAttribute("preserveAspectRatio"));
            // An empty image choice removes the page image.
            selects[2].Change("");
            Assert.Empty(cut.FindAll(".e-pages image"));
        }

        [Theory]
        [InlineData(typeof(DiagramPan))]
        [InlineData(typeof(ZoomSample))]
        [InlineData(typeof(Pages.PageSettingsSample1))]
        [InlineData(typeof(Pages.PageSettings_TwoWayBinding))]
        public void SaveThenLoadRestoresTheDiagram(Type page)
        {
            using var ctx = new BunitContext();
            var cut = BasicElementsTests.Render(ctx, page);
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            cut.FindAll("button").First(b => b.TextContent == "Save").Click();
            // The model is changed after Save, with node1 moved and the second node removed, so
            // Load must restore both.
            nodes[0].OffsetX = 5;
            nodes.RemoveAt(1);
            cut.FindAll("button").First(b => b.TextContent == "Load").Click();
            Assert.Equal(3, nodes.Count);
            // The nodes come back in their original order.
            Assert.Equal(new[] { "node1", "node2", "node3" }, cut.FindAll(".e-node").Select(n => n.Id));
            Assert.NotEqual(5, nodes[0].OffsetX);
        }

        [Fact]
        public void ScrollButtonsAskThePageScriptToScrollTheBox()
        {
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            var cut = ctx.Render<Scroll>();
            cut.Find("input[value=scroll]").Click();
            // the left and the top offset both reach the page script
            Assert.Equal<object>(new object[] { "parentDiv", 200d, 200d }, ctx.JSInterop.VerifyInvoke("onChangeScrollValues").Arguments);
            cut.Find("input[value=scroll-Js]").Click();
            // The JS button calls the same function, making two calls in all.
            ctx.JSInterop.VerifyInvoke("onChangeScrollValues", 2);
        }

        [Theory]
        [InlineData(typeof(Pages.GridLines.PageSettingsSample))]
        [InlineData(typeof(Pages.PageSettingsSample))]
        [InlineData(typeof(Pages.PageSettingsSample1))]
        [InlineData(typeof(Pages.PageSettings_TwoWayBinding))]
        public void ClearedSizeAndMarginFieldsKeepThePage(Type page)
        {
            using var ctx = new BunitContext();
            var cut = BasicElementsTests.Render(ctx, page);
            var numbers = cut.FindAll("input[type=number]");
            string Drawn() => string.Join(";", cut.FindAll(".e-pages rect").Select(Rect));
            // The page rects are recorded before any field is cleared.
            var drawn = Drawn();
            // the size fields, then the margin fields where the page has them
            foreach (var number in numbers)
                number.Change("");
            // Clearing every size and margin field leaves every page rect as it was.
            Assert.Equal(drawn, Drawn());
        }
    }
}
