/*
 * Renders the sample browser app, its home list and several single samples, then checks routing,
 * which sample each list entry opens, and what each sample draws or calls in JavaScript. Tests
 * read the markup through CSS selectors; the print and export test records interop calls set up in
 * advance, while the list runs with loose interop. Reached turns node fills into the list of nodes
 * a flow step has highlighted.
 */
using System;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using WasmNativeImplementation.Pages;
using WasmNativeImplementation.Shared;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class SampleBrowserTests
    {
        [Fact]
        public void AnAddressNoPageClaimsShowsTheSampleBrowserARoutedOneItsPage()
        {
            using var ctx = new BunitContext();
            // At the root no page claims the address, so the browser list shows; navigating to
            // /Template swaps it for the routed page, which holds a circular gauge.
            var cut = ctx.Render<App>();
            Assert.Single(cut.FindAll(".sample-browser #list"));
            ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/Template");
            Assert.Empty(cut.FindAll(".sample-browser"));
            Assert.Single(cut.FindAll(".e-circulargauge"));
        }

        [Theory]
        // a slot pointed at the page that does its job, a slot with its own page, a sample written from its notes,
        // and the one slot without a title or notes
        [InlineData("Shapes", "Shapes", typeof(Pages.Nodes.FlowShapesSample))]
        [InlineData("HTML Template", "HTMLTemplate", typeof(Templates))]
        [InlineData("Flow Execution", "Flow Execution", typeof(FlowExecution))]
        [InlineData("Logic Circuit Diagram", null, typeof(LogicCircuitDiagram))]
        public void EachListEntryOpensItsSampleUnderItsTitle(string entry, string title, Type sample)
        {
            using var ctx = new BunitContext();
            // Loose mode lets interop calls made by the list and the opened sample go through
            // without setups.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            var cut = ctx.Render<SampleBrowserHome>();
            Assert.Equal(new[] { "Getting Started", "Use Case Diagram", "Automatic Layouts", "User Interaction", "Data Binding", "Static Diagram" },
                cut.FindAll(".e-list-group-item").Select(header => header.TextContent));
            Assert.Equal(19, cut.FindAll(".e-list-item").Count);
            // The entry is matched by its exact text.
            cut.FindAll(".sf-list-li").Single(row => row.TextContent == entry).Click();
            Assert.Contains(cut.FindComponents<ComponentBase>(), c => c.Instance.GetType() == sample);
            Assert.NotEmpty(cut.FindAll("#control-content .e-diagram"));
            // A titled sample shows the heading "Example of ... in Blazor Diagram Component" and a
            // description; the untitled slot shows neither.
            Assert.Equal(title == null ? null : "Example of " + title + " in Blazor Diagram Component", cut.FindAll(".sb-sample-text").SingleOrDefault()?.TextContent);
            Assert.Equal(title != null, cut.FindAll(".action-description").Count > 0);
        }

        /// <summary>
        /// A node counts as reached when its rect or figure path is filled #ffd54f; the ids come
        /// out in markup order.
        /// </summary>
        static string[] Reached(IRenderedComponent<FlowExecution> cut) =>
            cut.FindAll(".e-node").Where(g => g.QuerySelector("rect, .e-figure path").GetAttribute("fill") == "#ffd54f").Select(g => g.Id).ToArray();

        [Fact]
        public void FlowExecutionStepsAlongTheOutwardConnectors()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<FlowExecution>();
            Assert.Equal(new[] { "start" }, Reached(cut));
            cut.Find("#next-step").Click();
            cut.Find("#next-step").Click();
            // Two clicks move the highlight from start to stock.
            Assert.Equal(new[] { "stock" }, Reached(cut));
            cut.Find("#next-step").Click();                      // the decision leads both ways
            Assert.Equal(new[] { "ship", "notify" }, Reached(cut));
            // The page also names the reached steps, joined by a comma.
            Assert.Contains("Ship order, Notify customer", cut.Markup);
            cut.Find("#next-step").Click();                      // both ways meet at the end
            Assert.Equal(new[] { "end" }, Reached(cut));
            cut.Find("#next-step").Click();                      // after the end, the start again
            Assert.Equal(new[] { "start" }, Reached(cut));
        }

        [Fact]
        public void PrintOpensPrintingAndExportDownloadsTheDrawnDiagram()
        {
            using var ctx = new BunitContext();
            // print is set up as a void call; exportSvg's setup matches any arguments, so the call
            // is recorded for inspection.
            ctx.JSInterop.SetupVoid("print");
            ctx.JSInterop.SetupVoid("exportSvg", _ => true);
            var cut = ctx.Render<PrintandExport>();
            cut.Find("#print").Click();
            ctx.JSInterop.VerifyInvoke("print");
            cut.Find("#export").Click();
            var export = ctx.JSInterop.VerifyInvoke("exportSvg");
            // The first argument is the id of the element to export, which must hold the five
            // drawn nodes; the second is a file name ending in .svg.
            Assert.Equal(5, cut.Find("#" + export.Arguments[0]).QuerySelectorAll("svg .e-node").Length);
            Assert.EndsWith(".svg", (string)export.Arguments[1]);
        }

        [Fact]
        public void TemplateNodesHostTheGaugeAt65AndACalendarWhoseClickedDayIsSelected()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Templates>();
            var gauge = cut.Find("#node1 foreignObject .e-circulargauge");
            Assert.Equal(new[] { "#30B32D", "#FFDD00", "#F03E3E" }, gauge.QuerySelectorAll(".e-gauge-range").Select(r => r.GetAttribute("stroke")));
            Assert.Equal(new[] { "0", "20", "40", "60", "80", "100", "120" }, gauge.QuerySelectorAll(".e-gauge-label").Select(l => l.TextContent));
            // 65 of 0..120 over 300 degrees from 210: 12.5 degrees clockwise from the top
            var needle = gauge.QuerySelector(".e-gauge-pointer");
            // The needle runs from the gauge centre at 200,200; y is flipped because SVG y grows
            // downward, so Atan2(dx, dy) is the angle clockwise from straight up: 210 + 65/120*300
            // = 372.5, one full turn past 12.5.
            double dx = Drawing.Attr(needle, "x2") - 200, dy = 200 - Drawing.Attr(needle, "y2");
            Assert.Equal(12.5, Math.Atan2(dx, dy) * 180 / Math.PI, 1);
            Assert.Equal(new[] { "Speedometer", "65 MPH" }, gauge.QuerySelectorAll(".e-gauge-annotation").Select(a => a.TextContent.Trim()));

            Assert.Empty(cut.FindAll("#node2 .e-calendar .e-selected"));
            // Cell 9 holds day 10 and cell 2 holds day 3; the second click moves the selection,
            // leaving a single selected cell.
            cut.FindAll("#node2 .e-calendar .e-cell")[9].Click();
            Assert.Equal("10", cut.Find("#node2 .e-calendar .e-selected").TextContent);
            cut.FindAll("#node2 .e-calendar .e-cell")[2].Click();
            Assert.Equal("3", Assert.Single(cut.FindAll("#node2 .e-calendar .e-selected")).TextContent);
        }

        [Theory]
        [InlineData(typeof(LogicCircuitDiagram), 7, 6, "AND", true)]
        [InlineData(typeof(VennDiagram), 7, 0, "Data Science", false)]
        [InlineData(typeof(FishboneDiagram), 7, 7, "Late delivery", false)]
        public void StaticSamplesDrawTheirDiagramReadOnlyOrNot(Type page, int nodes, int connectors, string label, bool selectable)
        {
            using var ctx = new BunitContext();
            // The page type is known only at run time, so the render fragment opens it as a
            // component by Type.
            var cut = ctx.Render<Microsoft.AspNetCore.Components.IComponent>(b => { b.OpenComponent(0, page); b.CloseComponent(); });
            Assert.Equal(nodes, cut.FindAll(".e-node").Count);
            Assert.Equal(connectors, cut.FindAll(".e-connector").Count);
            Assert.Contains(cut.FindAll(".e-annotation"), a => a.TextContent.Trim() == label);
            cut.Find(".e-node").Click();
            // Clicking the first node draws a selector only on the sample that allows selection.
            Assert.Equal(selectable ? 1 : 0, cut.FindAll(".e-selector").Count);
        }
    }
}
