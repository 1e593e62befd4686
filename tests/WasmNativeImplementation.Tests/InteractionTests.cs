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
        /// <summary>The page's button or input button of that caption.</summary>
        static AngleSharp.Dom.IElement Button<T>(IRenderedComponent<T> cut, string caption) where T : class, Microsoft.AspNetCore.Components.IComponent =>
            cut.FindAll("button, input[type=button]").First(b => b.TextContent == caption || b.GetAttribute("value") == caption);

        static SfDiagramWasm Diagram<T>(IRenderedComponent<T> cut) where T : class, Microsoft.AspNetCore.Components.IComponent =>
            cut.FindComponent<SfDiagramWasm>().Instance;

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
    
        [Fact]
        public void RotateNode1TurnsNode5And45DegreesEachClick()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Rotation>();
            cut.Find("input[value=RotateNode1]").Click();
            cut.Find("input[value=RotateNode1]").Click();
            Assert.Equal(90, Diagram(cut).Nodes.Single(n => n.ID == "node5").RotateAngle);
            Assert.Equal("rotate(90 120 120)", cut.Find("g#node5").GetAttribute("transform"));
            Assert.Contains("args.NewRotationValue:90args.oldRotationValue:45", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void SegmentEditingButtonsChangeTheSelectionAndLogIt()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SegmentEditing>();
            var selection = Diagram(cut).SelectedItems;
            Button(cut, "SelectNode").Click();
            Button(cut, "SelectConnector").Click();                 // added to the node
            Assert.Equal(("node1", "Connector1"), (selection.Nodes.Single().ID, selection.Connectors.Single().ID));
            Assert.Contains("args.NewValue[1].IDConnector1", cut.Find("#eventtracker").TextContent);
            Button(cut, "UnSelect").Click();                         // the node goes first
            Assert.Empty(selection.Nodes);
            Button(cut, "ClearSelection").Click();
            Assert.Empty(selection.Connectors);
            Button(cut, "UnSelect").Click();                         // nothing selected: no change, no event
            Button(cut, "SelectAll").Click();
            Assert.Equal(6, selection.Nodes.Count + selection.Connectors.Count);

            Button(cut, "Clear").Click();
            cut.Find("input[type=checkbox]").Change(true);           // IsCancelEvent
            Button(cut, "ClearSelection").Click();
            Assert.Equal(6, selection.Nodes.Count + selection.Connectors.Count);
            Assert.Contains("args.Cancel:True", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void SnappingCheckBoxesShowTheirGridLinesAndSaveLoadRestores()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Snapping>();
            string Style() => cut.Find(".e-diagram").GetAttribute("style");
            Assert.Contains("linear-gradient(#e0e0e0", Style());
            cut.Find("input[value=ShowHorizontalLines]").Change(false);
            Assert.DoesNotContain("linear-gradient(#e0e0e0", Style());
            Assert.Contains("linear-gradient(90deg", Style());
            cut.Find("input[value=ShowLines]").Change(false);
            Assert.Contains("background-image:none", Style());

            Button(cut, "Save").Click();
            var nodes = Diagram(cut).Nodes;
            nodes[0].OffsetX = 450;
            Button(cut, "Load").Click();
            Assert.Equal(100, nodes[0].OffsetX);
        }
    }
}
