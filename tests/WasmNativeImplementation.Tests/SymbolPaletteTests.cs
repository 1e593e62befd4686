/*
 * Renders the SymbolPalette page and drives it through its value-labelled buttons, its inputs,
 * header clicks and drag events. The tests check palette headers, symbol counts, styles and the
 * Nodes of the SfDiagramWasm. All counts start from the page's opening state: eight palettes, with
 * only Flow Shapes expanded, showing 22 symbols. Each test builds its own BunitContext, so no
 * state crosses tests, but steps within one test depend on the steps before them.
 */
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class SymbolPaletteTests
    {
        static IRenderedComponent<Pages.SymbolPalette.SymbolPalette> Render(BunitContext ctx) => ctx.Render<Pages.SymbolPalette.SymbolPalette>();

        static string[] Headers(IRenderedComponent<Pages.SymbolPalette.SymbolPalette> cut) =>
            cut.FindAll(".e-palette-header").Select(h => h.TextContent).ToArray();

        /// <summary>
        /// The value is quoted in the selector because button labels contain spaces.
        /// </summary>
        static void Click(IRenderedComponent<Pages.SymbolPalette.SymbolPalette> cut, string button) => cut.Find($"input[value='{button}']").Click();

        /// <summary>
        /// The drop area exists only once a drag has started, so it is looked up after DragStart.
        /// The drop offsets are in pixels within that area.
        /// </summary>
        static void DragFirstSymbolTo(IRenderedComponent<Pages.SymbolPalette.SymbolPalette> cut, double x, double y)
        {
            cut.Find(".e-symbol").DragStart();
            cut.Find(".e-diagram-droparea").DragEnter();
            cut.Find(".e-diagram-droparea").Drop(new DragEventArgs { OffsetX = x, OffsetY = y });
        }

        [Fact]
        public void PageOpensOnItsPalettesAndDiagram()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx);
            Assert.Equal(new[] { "Flow Shapes", "Connectors", "BPMN Shapes", "Basic Shapes", "Image Shapes", "Group Node", "Native Shapes", "HTML Shapes" }, Headers(cut));
            // only Flow Shapes is expanded; each symbol shows its description
            Assert.Equal(22, cut.FindAll(".e-symbol").Count);
            Assert.Equal("Flownode1", cut.Find(".e-symbol-description").TextContent);
            Assert.Single(cut.FindAll(".e-diagram"));
        }

        [Fact]
        public void SymbolDroppedOnTheDiagramIsAddedThereAsAGreenProcessUnlessBeyondX400()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx);
            DragFirstSymbolTo(cut, 401, 120);                        // beyond x 400 the drop is cancelled
            Assert.Empty(cut.FindComponent<SfDiagramWasm>().Instance.Nodes);
            DragFirstSymbolTo(cut, 100, 120);
            var node = Assert.Single(cut.FindComponent<SfDiagramWasm>().Instance.Nodes);
            // A dropped node gets its own ID rather than the symbol's.
            Assert.NotEqual("node1", node.ID);
            Assert.Equal((100, 120, 300, "green"), (node.OffsetX, node.OffsetY, node.Width, node.Style.Fill));
            Assert.Equal(FlowShapes.Process, ((FlowShape)node.Shape).Shape);
            Assert.Equal("-50", cut.Find(".e-node rect").GetAttribute("x"));
            // After a drop, the drop area is removed again.
            Assert.Empty(cut.FindAll(".e-diagram-droparea"));
            // zoomed (to 1.2, the view kept 36 down so that the node stays within it), the drop lands under the pointer in diagram units
            cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = -100, CtrlKey = true });
            DragFirstSymbolTo(cut, 120, 180);
            // At zoom 1.2, x gives 120 / 1.2 = 100 and y gives (180 − 36) / 1.2 = 120, which
            // matches the first drop's position.
            Assert.Equal((100, 120), (cut.FindComponent<SfDiagramWasm>().Instance.Nodes[1].OffsetX, cut.FindComponent<SfDiagramWasm>().Instance.Nodes[1].OffsetY));
        }

        [Fact]
        public void ButtonsAddAndRemoveSymbolsAndPalettes()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx);
            Click(cut, "Add symbols");
            // Add symbols puts three more symbols into open palettes, taking 22 to 25.
            Assert.Equal(25, cut.FindAll(".e-symbol").Count);
            Click(cut, "Remove symbol node1");
            Assert.Equal(24, cut.FindAll(".e-symbol").Count);
            // Removal takes the symbol's element out of the page, not just out of the count.
            Assert.Empty(cut.FindAll("#node1"));
            Click(cut, "Add symbols to first palette");
            Assert.Equal(26, cut.FindAll(".e-symbol").Count);
            // the rectangle through the octagon and the native node
            Click(cut, "Replace symbols of first palette");
            // Replacing the first palette's symbols leaves ten showing.
            Assert.Equal(10, cut.FindAll(".e-symbol").Count);
            Click(cut, "Add palettes");
            Click(cut, "Add palette");
            // New palettes follow the eight original headers in the order they were added.
            Assert.Equal(new[] { "New palette1", "New palette2", "Flow Shapes newplaette" }, Headers(cut).Skip(8));
            // only the palette of ID "Flow Shapes" goes: Group Node has its own
            Click(cut, "Remove palettes Flow Shapes");
            Assert.Contains("Group Node", Headers(cut));
            // With Flow Shapes gone, Connectors becomes the first header.
            Assert.Equal("Connectors", Headers(cut)[0]);
            Click(cut, "Replace palettes");
            Assert.Equal(new[] { "Flow Shapes" }, Headers(cut));
        }

        [Fact]
        public void ButtonsChangeTheFirstPalette()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx);
            Click(cut, "Allow drag");
            Assert.Equal("false", cut.Find(".e-symbol").GetAttribute("draggable"));
            Click(cut, "Allow drag");
            Assert.Equal("true", cut.Find(".e-symbol").GetAttribute("draggable"));
            Click(cut, "Header icon");
            Click(cut, "Header title");
            // Both the header's icon class and its title come from the buttons, and the class is
            // compared exactly.
            Assert.Equal("e-ddb-icons e-basssic", cut.Find(".e-palette-header span").ClassName);
            Assert.Equal("NewTitle", Headers(cut)[0]);
            Click(cut, "Collapse first palette");
            // Flow Shapes was the only open palette, so collapsing it leaves no symbols.
            Assert.Empty(cut.FindAll(".e-symbol"));
        }

        [Fact]
        public void InputsSizeThePaletteAndItsSymbols()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx);
            cut.Find("#paletteWidth").Change("60");
            cut.Find("#paletteHeight").Change("500px");
            cut.Find("#symbolMargin").Change("2");
            cut.Find("#symbolSize").Change("40");
            // The width is applied as a percentage, while the height keeps its own unit text.
            Assert.StartsWith("width:60%;height:500px;", cut.Find(".e-symbolpalette").GetAttribute("style"));
            Assert.EndsWith("width:40px;height:40px;margin:2px 2px 2px 2px", cut.Find(".e-symbol").GetAttribute("style"));
        }

        [Fact]
        public void HeadersToggleTheirPalettesDraggedSymbolsShowThePreviewAndUnknownPalettesAreLeftAlone()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx);
            cut.FindAll(".e-palette-header")[1].Click();            // Connectors opens
            // Opening Connectors adds its four symbols to Flow Shapes' 22.
            Assert.Equal(22 + 4, cut.FindAll(".e-symbol").Count);
            cut.FindAll(".e-palette-header")[3].Click();            // Basic Shapes opens with its rectangle and eight more, Image Shapes with its four images
            cut.FindAll(".e-palette-header")[4].Click();
            Assert.Equal(22 + 4 + 9 + 4, cut.FindAll(".e-symbol").Count);
            cut.FindAll(".e-palette-header")[3].Click();
            cut.FindAll(".e-palette-header")[4].Click();
            cut.FindAll(".e-palette-header")[0].Click();            // Flow Shapes closes
            // Only the four Connectors symbols remain.
            Assert.Equal(4, cut.FindAll(".e-symbol").Count);
            cut.Find("#symbolPreview").Change("40");
            cut.Find(".e-symbol").DragStart();
            cut.Find(".e-diagram-droparea").DragOver(new DragEventArgs { OffsetX = 100, OffsetY = 120 });
            // The 40 px preview is centred on the pointer: left 100 − 20 = 80 and top 120 − 20 =
            // 100.
            Assert.Equal("80px;top:100px;width:40px;height:40px", cut.Find(".e-symbol-preview").GetAttribute("style").Split("left:")[1]);
            cut.Find(".e-diagram-droparea").DragLeave();
            Assert.Empty(cut.FindAll(".e-symbol-preview"));
            Click(cut, "Remove palettes Flow Shapes");
            Click(cut, "Add symbols");
            Click(cut, "Remove symbol node1");
            // With Flow Shapes removed, the buttons that target it change nothing, so the count
            // stays at 4.
            Assert.Equal(4, cut.FindAll(".e-symbol").Count);
        }
    }
}
