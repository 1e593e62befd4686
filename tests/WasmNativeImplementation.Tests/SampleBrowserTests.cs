using System.Linq;
using Bunit;
using WasmNativeImplementation.Pages;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class SampleBrowserTests
    {
        static string[] Reached(IRenderedComponent<FlowExecution> cut) =>
            cut.FindAll(".e-node").Where(g => g.QuerySelector("rect").GetAttribute("fill") == "#ffd54f").Select(g => g.Id).ToArray();

        [Fact]
        public void FlowExecutionStepsAlongTheOutwardConnectors()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<FlowExecution>();
            Assert.Equal(new[] { "start" }, Reached(cut));
            cut.Find("#next-step").Click();
            cut.Find("#next-step").Click();
            Assert.Equal(new[] { "stock" }, Reached(cut));
            cut.Find("#next-step").Click();                      // the decision leads both ways
            Assert.Equal(new[] { "ship", "notify" }, Reached(cut));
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
            ctx.JSInterop.SetupVoid("print");
            ctx.JSInterop.SetupVoid("exportSvg", _ => true);
            var cut = ctx.Render<PrintandExport>();
            cut.Find("#print").Click();
            ctx.JSInterop.VerifyInvoke("print");
            cut.Find("#export").Click();
            var export = ctx.JSInterop.VerifyInvoke("exportSvg");
            Assert.Equal(5, cut.Find("#" + export.Arguments[0]).QuerySelectorAll("svg .e-node").Length);
            Assert.EndsWith(".svg", (string)export.Arguments[1]);
        }

        [Theory]
        [InlineData(typeof(LogicCircuitDiagram), 7, 6, "AND")]
        [InlineData(typeof(VennDiagram), 7, 0, "Data Science")]
        [InlineData(typeof(FishboneDiagram), 7, 7, "Late delivery")]
        public void StaticSamplesDrawTheirDiagram(System.Type page, int nodes, int connectors, string label)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Microsoft.AspNetCore.Components.IComponent>(b => { b.OpenComponent(0, page); b.CloseComponent(); });
            Assert.Equal(nodes, cut.FindAll(".e-node").Count);
            Assert.Equal(connectors, cut.FindAll(".e-connector").Count);
            Assert.Contains(cut.FindAll(".e-annotation"), a => a.TextContent.Trim() == label);
        }
    }
}
