using System;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;

using WasmNativeImplementation.Pages.BasicElements;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class BasicElementsTests
    {
        internal static IRenderedComponent<IComponent> Render(BunitContext ctx, Type page) =>
            ctx.Render<IComponent>(b => { b.OpenComponent(0, page); b.CloseComponent(); });

        [Theory]
        // canvas with pivot (1,1) at (200,200); its unsized child inset by the 10 margin
        [InlineData(typeof(Pages.Index), "0,0,200,200", "10,10,180,180")]
        // canvas sized by its children: 190 margin + 100
        [InlineData(typeof(Pages.BasicElements.Canvas2Child), "200,100,290,290", "390,290,100,100")]
        // the same plus 10 padding on each side
        [InlineData(typeof(Pages.BasicElements.Canvas_2Child_Padding), "200,100,310,310", "400,300,100,100")]
        // rotated children count by their rotated bounds: 10 + 190 + 141.42 + 10
        [InlineData(typeof(Pages.BasicElements.Canvas2Child__RotateAngle), "200,100,351.42,351.42", "420.71,320.71,100,100")]
        // right/bottom aligned child in a 400 canvas with margin 10
        [InlineData(typeof(Pages.BasicElements.Canvas_Size_5Child), "200,100,400,400", "490,390,100,100")]
        // the child's centre at the canvas centre
        [InlineData(typeof(Pages.BasicElements.Child_absolute_position), "200,100,200,200", "295,195,10,10")]
        // size clamped to max 150, then raised to min 125, then the default of an empty canvas
        [InlineData(typeof(Pages.BasicElements.CanvasMinMaxSize), "200,100,150,150", "400,100,125,125", "600,100,50,50")]
        public void CanvasPagesDrawTheirElementsWhereTheCodePlacesThem(Type page, params string[] rects)
        {
            using var ctx = new BunitContext();
            var drawn = Drawing.Rects(Render(ctx, page));
            Assert.All(rects, r => Assert.Contains(r, drawn));
        }

        [Fact]
        public void StackPanelPageStacksTheColumnsRows()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<StackPanelElement>();
            var columns = cut.FindAll("text").Where(t => t.TextContent.StartsWith("Column")).ToList();
            var row1 = cut.FindAll("text").First(t => t.TextContent == "Row1");
            // first panel vertical: Column2 below Column1, rows below their header
            Assert.True(Drawing.Attr(columns[1], "y") > Drawing.Attr(columns[0], "y"));
            Assert.True(Drawing.Attr(row1, "y") > Drawing.Attr(columns[0], "y"));
            // second panel horizontal: Column2 beside Column1
            Assert.True(Drawing.Attr(columns[3], "x") > Drawing.Attr(columns[2], "x"));
            Assert.Equal(Drawing.Attr(columns[3], "y"), Drawing.Attr(columns[2], "y"));
        }

        [Fact]
        public void StackPanelWithNodeDrawsTheNodeWithItsDefaultsAndTemplate()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<StackPanelWithNode>();
            Assert.Equal("yellow", cut.Find(".e-node rect").GetAttribute("fill"));
            Assert.Contains("Node Template", cut.Markup);
            Assert.Equal(2, cut.FindAll(".e-node text").Count(t => t.TextContent.StartsWith("Column")));
        }

        [Fact]
        public void SaveThenLoadRestoresTheDiagram()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<StackPanelWithNode>();
            cut.Find("input[value=Load]").Click();   // nothing saved yet: no change
            cut.Find("input[value=Save]").Click();
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            nodes[0].OffsetX = 500;
            nodes.Add(new Node { ID = "extra" });
            cut.Find("input[value=Load]").Click();
            Assert.Single(nodes);
            Assert.Equal(300, nodes[0].OffsetX);
            Assert.Equal("210", cut.Find(".e-node rect").GetAttribute("x"));
            // the loaded diagram is where undo stops
            cut.Find(".e-diagram").KeyDown(new KeyboardEventArgs { Key = "z", CtrlKey = true });
            Assert.Single(nodes);
        }

        [Fact]
        public void LoadPutsAMovedCanvasBackWithItsChildren()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Pages.BasicElements.Canvas2Child>();
            cut.Find("input[value=Save]").Click();
            var elements = cut.FindComponent<SfDiagramWasm>().Instance.BasicElements;
            ((Canvas)elements[0]).OffsetX = 400;
            elements.Add(new Canvas());
            // a selection rectangle dragged over a diagram that has no node collection
            cut.Find(".e-diagram svg").MouseDown(new MouseEventArgs { ClientX = 250, ClientY = 150, Buttons = 1 });
            cut.Find(".e-diagram svg").MouseMove(new MouseEventArgs { ClientX = 450, ClientY = 250, Buttons = 1 });
            cut.Find(".e-diagram svg").MouseUp(new MouseEventArgs());
            cut.Find("input[value=Load]").Click();
            Assert.IsType<Canvas>(Assert.Single(elements));
            Assert.Equal(new[] { "200,100,290,290", "210,110,100,100", "390,290,100,100" }, Drawing.Rects(cut));
            // a child keeps its position in its parent
            var absolute = ctx.Render<Child_absolute_position>();
            absolute.Find("input[value=Save]").Click();
            absolute.Find("input[value=Load]").Click();
            Assert.Contains("295,195,10,10", Drawing.Rects(absolute));
        }
    }
}
