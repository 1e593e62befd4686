using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages.Interaction;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class InteractionTests
    {
        static void Press(IRenderedComponent<Keyboard> cut, string key) =>
            cut.Find(".e-diagram").KeyDown(new KeyboardEventArgs { Key = key, Code = "Key" + key.ToUpperInvariant(), CtrlKey = true });

        [Fact]
        public void KeyboardGesturesRunTheirCommands()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Keyboard>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            Press(cut, "q");                                     // no Ctrl+Q command yet
            Assert.Empty(diagram.SelectedItems.Nodes);
            cut.FindAll("button")[0].Click();                    // AddCommandCTRL+Q
            Press(cut, "q");
            Assert.Equal(3, diagram.SelectedItems.Nodes.Count);
            Assert.Equal(3, diagram.SelectedItems.Connectors.Count);

            Press(cut, "g");
            var group = Assert.IsType<Group>(Assert.Single(diagram.SelectedItems.Nodes));
            Assert.Equal(6, group.Children.Length);
            Assert.Equal(group.ID, cut.Find(".e-group").Id);
            Assert.Contains("args.Key:g", cut.Find("#eventtracker").TextContent);
            Assert.Contains("args.keyModifiers:Control", cut.Find("#eventtracker").TextContent);

            Press(cut, "u");
            Assert.DoesNotContain(group, diagram.Nodes);
            Assert.Equal(6, diagram.SelectedItems.Nodes.Count + diagram.SelectedItems.Connectors.Count);

            cut.FindAll("button")[1].Click();                    // RemoveGroupCommand: Ctrl+G no longer groups
            Press(cut, "g");
            Assert.Empty(diagram.Nodes.OfType<Group>());
        }
    }
}
