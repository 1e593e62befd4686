using System.Linq;
using System.Text.RegularExpressions;
using AngleSharp.Dom;
using Bunit;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages.Nodes;
using WasmNativeImplementation.Pages.Nodes.Annotation;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class NodeTests
    {
        [Fact]
        public void FlowShapesPageDrawsEachFlowShapeWithItsKindAndStyle()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<FlowShapesSample>();
            var nodes = cut.FindAll(".e-node");
            Assert.Equal(29, nodes.Count);
            Assert.Equal("Process", nodes[0].QuerySelector("text").TextContent);
            Assert.Equal("StoredData", nodes[28].QuerySelector("text").TextContent);
            var rect = nodes[28].QuerySelector("rect");
            // node29: fifth in the fifth row, 50 wide, centred at (700, 900)
            Assert.Equal("675,875,50,50", string.Join(",", new[] { "x", "y", "width", "height" }.Select(rect.GetAttribute)));
            Assert.Equal(("#19aa8d", "#ff2020", "2,2", "0.9"),
                (rect.GetAttribute("fill"), rect.GetAttribute("stroke"), rect.GetAttribute("stroke-dasharray"), rect.GetAttribute("opacity")));
        }

        static IElement Label(IRenderedComponent<LabelWithSize> cut, string node) => cut.Find($"g#{node} .e-annotation");

        [Theory]
        // #properties selects in order: 1 label width, 3 node width, 5 min width, 9 offset x, 11 fill, 12 text align,
        // 13 decoration, 14 overflow, 15 wrapping, 16 vertical alignment, 17 horizontal alignment, 18 font, 19 font size
        // node3 is 75 by 75 at (450, 100); its label wraps within 75 and is clipped at 75 high
        [InlineData(1, "100", "width=\"100\"")]
        [InlineData(9, "0", "<rect x=\"375\"")]
        [InlineData(11, "Red", "fill=\"Red\"")]
        [InlineData(12, "Right", "text-anchor=\"end\"")]
        [InlineData(13, "LineThrough", "text-decoration=\"line-through\"")]
        [InlineData(14, "Ellipsis", "...</tspan>")]
        [InlineData(15, "NoWrap", ">The text e</tspan></text>")]
        [InlineData(16, "Top", "y=\"100\" width")]
        [InlineData(17, "Left", "<rect x=\"450\"")]
        [InlineData(18, "Verdana", "font-family=\"Verdana\"")]
        [InlineData(19, "20", "font-size=\"20\"")]
        public void LabelControlsChangeTheSelectedNodesFirstLabel(int control, string value, string drawn)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            cut.Find("#selectionOption").Change("3");
            Assert.DoesNotContain(drawn, Label(cut, "node3").OuterHtml);
            cut.FindAll("#properties select")[control].Change(value);
            Assert.Contains(drawn, Label(cut, "node3").OuterHtml);
        }

        [Theory]
        // node width, then min width and max width clamp it; "undefined" is the default size and moves the node to y 150
        [InlineData(3, "120", "x=\"390\" y=\"62.5\" width=\"120\"")]
        [InlineData(3, "undefined", "x=\"425\" y=\"112.5\" width=\"50\"")]
        [InlineData(5, "200", "width=\"200\"")]
        [InlineData(7, "50", "width=\"50\"")]
        public void SizeControlsChangeTheSelectedNode(int control, string value, string drawn)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            cut.Find("#selectionOption").Change("3");
            cut.FindAll("#properties select")[control].Change(value);
            Assert.Contains(drawn, cut.Find("g#node3 rect").OuterHtml);
        }

        [Fact]
        public void LabelButtonsRotateHideAndRestyle()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            cut.Find("#selectionOption").Change("3");
            cut.Find("input[type=number]").Change("45");
            Assert.Equal("rotate(45 450 100)", cut.Find("g#node3").GetAttribute("transform"));
            cut.Find("input[value=Bold]").Click();
            cut.Find("input[value=Italic]").Click();
            Assert.Contains("font-weight=\"bold\" font-style=\"italic\"", Label(cut, "node3").InnerHtml);
            cut.Find("input[type=checkbox]").Change(false);
            Assert.Empty(cut.FindAll("g#node3 .e-annotation"));
            // UpdateStyle always restyles node4's first label
            cut.Find("button").Click();
            Assert.Contains("fill=\"orange\" stroke=\"blue\"", Label(cut, "node4").InnerHtml);
            Assert.Contains("text-anchor=\"start\"", Label(cut, "node4").InnerHtml);
        }

        /// <summary>The drawing without the renderer's event handler ids.</summary>
        static string Drawn(IRenderedComponent<LabelWithSize> cut) => Regex.Replace(cut.Find(".e-diagram").InnerHtml, @" blazor:[\w:]+=""\w*""", "");

        [Fact]
        public void SaveThenLoadRestoresTheNodesWithTheirShapeKinds()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            var before = Drawn(cut);
            cut.Find("input[value=Save]").Click();
            cut.Find("#selectionOption").Change("0");
            cut.FindAll("#properties select")[3].Change("200");
            cut.FindAll("#properties select")[11].Change("Red");
            cut.Find("input[value=Load]").Click();
            Assert.Equal(before, Drawn(cut));
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            Assert.IsType<Path>(nodes[0].Shape);
            Assert.Equal(FlowShapes.Terminator, Assert.IsType<FlowShape>(nodes[1].Shape).Shape);
        }

        [Fact]
        public void ImagePageDrawsItsImagesAlignedAndScaled()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<ImageNode1>();
            Assert.Equal(new[] { "xMidYMid meet", "xMidYMin slice", "xMaxYMin meet", "xMinYMin slice" },
                cut.FindAll("image").Select(image => image.GetAttribute("preserveAspectRatio")));
        }
    }
}
