/*
 * Checks the diagram's built-in keys and mouse gestures across several pages. These cover arrows,
 * Delete, Ctrl+Z, Ctrl+A and the clipboard chords, the connector Delete flag, label editing on
 * double click, the UserInteraction switch and undo of an offset set by the page. Press sends a
 * key to the diagram element with Code equal to the key and Ctrl optional. Each test renders a
 * page into a fresh bUnit context and reads the live diagram instance afterwards.
 */
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages.Connectors;
using WasmNativeImplementation.Pages.Interaction;
using WasmNativeImplementation.Pages.Nodes;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class KeyboardTests
    {
        static void Press<T>(IRenderedComponent<T> cut, string key, bool ctrl = false) where T : class, Microsoft.AspNetCore.Components.IComponent =>
            cut.Find(".e-diagram").KeyDown(new KeyboardEventArgs { Key = key, Code = key, CtrlKey = ctrl });

        [Fact]
        public void BuiltInKeysDeleteSelectAllUndoAndMoveWhereNoPageCommandHasTheGesture()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Keyboard>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            var node3 = diagram.Nodes.Single(n => n.ID == "node3");
            // Clicking node3 selects it, so the arrows and Delete act on it.
            cut.Find("g#node3").Click();
            Press(cut, "ArrowRight");
            Press(cut, "ArrowUp");
            // ArrowRight raises X and ArrowUp lowers Y, since SVG Y grows downward.
            Assert.Equal((301, 349), (node3.OffsetX, node3.OffsetY));
            Press(cut, "Delete");
            Assert.DoesNotContain(node3, diagram.Nodes);
            // Ctrl+Z brings the deleted node back into Nodes.
            Press(cut, "z", ctrl: true);
            Assert.Contains(node3, diagram.Nodes);
            Press(cut, "a", ctrl: true);
            // Ctrl+A selects every node and connector: six items.
            Assert.Equal(6, diagram.SelectedItems.Nodes.Count + diagram.SelectedItems.Connectors.Count);
            Press(cut, "c", ctrl: true);                          // the page's own Ctrl+C command selects all: nothing copied
            Press(cut, "v", ctrl: true);
            // Nothing was copied, so Ctrl+V adds no node and the page still has three.
            Assert.Equal(3, diagram.Nodes.Count);
        }

        [Fact]
        public void ClipboardKeysCopyPasteAndCutNodesMadeFromDataRows()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<WasmNativeImplementation.Pages.layout.OrgChartLayout>();
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            int count = nodes.Count;
            // Ids on this page are digits, so an attribute selector is needed.
            cut.Find("g[id='3']").Click();
            Press(cut, "c", ctrl: true);
            Press(cut, "v", ctrl: true);
            // Paste adds one copy of node 3.
            Assert.Equal(count + 1, nodes.Count);
            Press(cut, "x", ctrl: true);
            Assert.DoesNotContain(nodes, n => n.ID == "3");
        }

        [Fact]
        public void DeleteKeyRemovesASelectedConnectorOnlyWithItsDeleteFlag()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Connector_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            cut.Find("g#connector1").Click();
            // With its Delete flag cleared, the selected connector survives the key; the selection
            // is kept for the second press.
            cut.Find("input[value=Delete]").Change(false);
            Press(cut, "Delete");
            Assert.Contains(diagram.Connectors, c => c.ID == "connector1");
            cut.Find("input[value=Delete]").Change(true);
            Press(cut, "Delete");
            Assert.DoesNotContain(diagram.Connectors, c => c.ID == "connector1");
        }
    
        [Fact]
        public void DeleteKeyFreesTheConnectorsOfTheNodeWhereTheyWereDrawnAndUndoJoinsThemAgain()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Pages.BPMN_Shapes.BPMNConnectorPropertychange>();
            var connector = cut.FindComponent<SfDiagramWasm>().Instance.Connectors.Single();
            var drawn = cut.Find("g#connector1 path").GetAttribute("d");
            cut.Find("g#node2").Click();
            Press(cut, "Delete");
            Assert.Empty(cut.FindAll("g#node2"));
            // The connector loses its target, but its path keeps the points it had before the
            // delete.
            Assert.Equal((null, drawn), (connector.TargetID, cut.Find("g#connector1 path").GetAttribute("d")));
            Press(cut, "z", ctrl: true);
            // Undo restores the node and reattaches the connector to it.
            Assert.Equal("node2", connector.TargetID);
            Assert.Single(cut.FindAll("g#node2"));
        }

        [Fact]
        public void DoubleClickOpensTheEditorOnTheFirstLabelOfANodeOrConnector()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<TextEditing>();
            cut.Find("g#node1").DoubleClick();
            // The editor opens holding the node's first label.
            Assert.Equal("label1", cut.Find("textarea").GetAttribute("value").Trim());
            // the editor takes the keys as it opens
            ctx.JSInterop.VerifyFocusAsyncInvoke();
            cut.Find("textarea").Change("edited");
            // Changing the text writes it back to the label.
            Assert.Equal("edited", cut.Find("g#node1 .e-annotation").TextContent.Trim());
            cut.Find("g#connector2").DoubleClick();
            cut.Find("textarea").Blur();                              // left unchanged: the editor closes
            Assert.Empty(cut.FindAll("textarea"));
            cut.Find("g#connector2").DoubleClick();
            cut.Find("textarea").Change("edited");
            // A connector's label is edited the same way.
            Assert.Equal("edited", cut.Find("g#connector2 .e-annotation").TextContent.Trim());
        }

        [Fact]
        public void WithoutUserInteractionKeysDoubleClickAndCanvasClickDoNothing()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Diagram_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            cut.Find("g#node5").Click();
            // Node5 is selected before interaction is switched off, so the later checks show
            // whether anything changed that selection.
            cut.Find("input[value=UserInteraction]").Change(false);
            Press(cut, "Delete");
            cut.Find(".e-diagram svg").Click();
            cut.Find("g#node5").DoubleClick();
            // Delete did not remove node5, the canvas click did not clear the selection, and the
            // double click opened no editor.
            Assert.Equal("node5", Assert.Single(diagram.SelectedItems.Nodes).ID);
            Assert.Empty(cut.FindAll("textarea"));
        }

        [Fact]
        public void AnOffsetThePageSetsIsOneUndoStep()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Undoredo>();
            var node5 = cut.FindComponent<SfDiagramWasm>().Instance.Nodes.Single(n => n.ID == "node5");
            cut.FindAll("input[type=number]")[0].Change("300");      // OffsetX
            Assert.Equal(300, node5.OffsetX);
            cut.FindAll("button").First(b => b.TextContent == "Undo").Click();
            // An offset the page sets goes through the undo history: one undo returns node5 to
            // 120, and one redo takes it back to 300.
            Assert.Equal(120, node5.OffsetX);
            cut.FindAll("button").First(b => b.TextContent == "Redo").Click();
            Assert.Equal(300, node5.OffsetX);
        }
    }
}
