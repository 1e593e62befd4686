/*
 * Drives the interaction pages through clicks, key presses, checkbox and input changes, then
 * checks the diagram's model, its rendered SVG and the text each page logs to #eventtracker.
 * Button finds a control by its caption, whether the caption is written as text or as a value
 * attribute. Diagram reaches the live diagram instance, and Press sends a Ctrl key chord to the
 * diagram element. Each test renders its page in a fresh bUnit context, and the steps inside a
 * test run in order, each building on the state the previous ones left.
 */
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

        /// <summary>
        /// The live instance: its Nodes, Connectors and SelectedItems are read after clicks to see
        /// the state those clicks left.
        /// </summary>
        static SfDiagramWasm Diagram<T>(IRenderedComponent<T> cut) where T : class, Microsoft.AspNetCore.Components.IComponent =>
            cut.FindComponent<SfDiagramWasm>().Instance;

        /// <summary>
        /// Ctrl is always held, and Code follows the KeyboardEvent format, so "q" is sent as
        /// "KeyQ".
        /// </summary>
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
            // The newly added Ctrl+Q command selects three nodes and three connectors.
            Assert.Equal(3, diagram.SelectedItems.Nodes.Count);
            Assert.Equal(3, diagram.SelectedItems.Connectors.Count);

            // Ctrl+G groups the six selected items into a single group, which becomes the
            // selection.
            Press(cut, "g");
            var group = Assert.IsType<Group>(Assert.Single(diagram.SelectedItems.Nodes));
            Assert.Equal(6, group.Children.Length);
            // The group is rendered as an .e-group element whose id is the group's ID.
            Assert.Equal(group.ID, cut.Find(".e-group").Id);
            Assert.Contains("args.Key:g", cut.Find("#eventtracker").TextContent);
            Assert.Contains("args.keyModifiers:Control", cut.Find("#eventtracker").TextContent);

            // Ctrl+U ungroups: the group leaves the model and its six members stay selected.
            Press(cut, "u");
            Assert.DoesNotContain(group, diagram.Nodes);
            Assert.Equal(6, diagram.SelectedItems.Nodes.Count + diagram.SelectedItems.Connectors.Count);

            cut.FindAll("button")[1].Click();                    // RemoveGroupCommand: Ctrl+G no longer groups
            // All six items are still selected, so a working Ctrl+G would group them again;
            // finding no group in Nodes shows the command is gone.
            Press(cut, "g");
            Assert.Empty(diagram.Nodes.OfType<Group>());
        }
    
        [Fact]
        public void RotateNode1TurnsNode5And45DegreesEachClick()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Rotation>();
            // Each click turns the node 45 degrees, so the second click logs old 45 and new 90.
            cut.Find("input[value=RotateNode1]").Click();
            cut.Find("input[value=RotateNode1]").Click();
            Assert.Equal(90, Diagram(cut).Nodes.Single(n => n.ID == "node5").RotateAngle);
            // SVG rotate(angle cx cy) turns the node's group 90 degrees about the point (120,
            // 120).
            Assert.Equal("rotate(90 120 120)", cut.Find("g#node5").GetAttribute("transform"));
            Assert.Contains("args.NewRotationValue:90args.oldRotationValue:45", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void SegmentEditingButtonsChangeTheSelectionAndLogIt()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SegmentEditing>();
            // SelectedItems is read live, so each later assert sees the effect of the clicks
            // before it.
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
            // SelectAll takes every node and connector on the page, six in all.
            Assert.Equal(6, selection.Nodes.Count + selection.Connectors.Count);

            Button(cut, "Clear").Click();
            cut.Find("input[type=checkbox]").Change(true);           // IsCancelEvent
            Button(cut, "ClearSelection").Click();
            // With the event cancelled, ClearSelection leaves all six selected, and the log
            // records the cancel.
            Assert.Equal(6, selection.Nodes.Count + selection.Connectors.Count);
            Assert.Contains("args.Cancel:True", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void SnappingCheckBoxesShowTheirGridLinesAndSaveLoadRestores()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Snapping>();
            // Grid lines are drawn as CSS linear-gradient backgrounds on the diagram element, so
            // the style is read afresh after each change.
            string Style() => cut.Find(".e-diagram").GetAttribute("style");
            Assert.Contains("linear-gradient(#e0e0e0", Style());
            cut.Find("input[value=ShowHorizontalLines]").Change(false);
            Assert.DoesNotContain("linear-gradient(#e0e0e0", Style());
            // The default-direction #e0e0e0 gradient draws the horizontal lines and the 90deg one
            // the vertical lines, so turning off horizontals removes only the first.
            Assert.Contains("linear-gradient(90deg", Style());
            cut.Find("input[value=ShowLines]").Change(false);
            // With all lines off, the background image is dropped entirely.
            Assert.Contains("background-image:none", Style());

            Button(cut, "Save").Click();
            // Nodes is taken before Load, so the last check reads through this same collection.
            var nodes = Diagram(cut).Nodes;
            // The node is moved in the model directly, between Save and Load.
            nodes[0].OffsetX = 450;
            Button(cut, "Load").Click();
            Assert.Equal(100, nodes[0].OffsetX);
        }

        [Fact]
        public void ResizeSelectedItemWidensTheSelectionUnlessTheEventIsCancelled()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Resizing>();
            var node7 = Diagram(cut).Nodes.Single(n => n.ID == "node7");
            // Clicking node7 selects it, so ResizeSelectedItem acts on it.
            cut.Find("g#node7").Click();
            cut.Find("input[value=ResizeSelectedItem]").Click();
            // The width grows from 100 to 120 while the height stays 75, as the logged old and new
            // sizes confirm.
            Assert.Equal((120, 75, 300), (node7.Width, node7.Height, node7.OffsetX));
            Assert.Contains("args.NewSizeValue:120,75args.oldSizeValue:100,75", cut.Find("#eventtracker").TextContent);
            cut.FindAll("input[type=checkbox]")[0].Change(true);   // IsCancelEvent
            cut.Find("input[value=ResizeSelectedItem]").Click();
            // With the event cancelled, a second resize leaves the width at 120.
            Assert.Equal(120, node7.Width);
            Assert.Contains("args.Cancel:True", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void AddGroupAddsItsNodesConnectorAndGroupsUnderIdsOfTheirOwn()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Resizing>();
            var diagram = Diagram(cut);
            int count = diagram.Nodes.Count;
            Button(cut, "AddGroup").Click();
            // Node and connector ids are pooled, so no id may repeat across the two collections.
            var ids = diagram.Nodes.Select(n => n.ID).Concat(diagram.Connectors.Select(c => c.ID)).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
            var added = diagram.Nodes.Skip(count).ToList();             // node1, node2, node3, group1, group2
            var connector = diagram.Connectors.Last();
            // The new connector joins the first two added nodes.
            Assert.Equal((added[0].ID, added[1].ID), (connector.SourceID, connector.TargetID));
            // group1 holds both nodes and their connector; group2 nests group1 together with
            // node3.
            Assert.Equal(new[] { added[0].ID, added[1].ID, connector.ID }, ((Group)added[3]).Children);
            Assert.Equal(new[] { added[3].ID, added[2].ID }, ((Group)added[4]).Children);
        }

        [Fact]
        public void OffsetBoxesMoveNode5AndAClearedBoxLeavesIt()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Undoredo>();
            var node5 = Diagram(cut).Nodes.Single(n => n.ID == "node5");
            // The first number box sets node5's OffsetX.
            cut.FindAll("input[type=number]")[0].Change("300");
            // A cleared box is not read as zero, so the offset keeps its last value.
            cut.FindAll("input[type=number]")[0].Change("");
            Assert.Equal(300, node5.OffsetX);
        }

        [Fact]
        public void UndoAndRedoRevertAndReapplyTheLastStep()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Undoredo>();
            var nodes = Diagram(cut).Nodes;
            // Add puts node21 on the diagram as one undoable step.
            Button(cut, "Add").Click();
            Button(cut, "Undo").Click();
            Assert.DoesNotContain(nodes, n => n.ID == "node21");
            Button(cut, "Redo").Click();
            Assert.Contains(nodes, n => n.ID == "node21");
            Button(cut, "Redo").Click();                             // nothing left to redo

            // a label, the fill and the drag of the selected node are one step each
            var node5 = nodes.Single(n => n.ID == "node5");
            cut.Find("g#node5").Click();
            Button(cut, "AddAnnotation").Click();
            Button(cut, "FillColor").Click();
            Button(cut, "DragSelectedItem").Click();
            // The drag moved node5 10 to the right, from 120 to 130.
            Assert.Equal(("green", 130.0), (node5.Style.Fill, node5.OffsetX));
            Button(cut, "Undo").Click();
            // The first undo reverts only the drag.
            Assert.Equal(("green", 120.0), (node5.Style.Fill, node5.OffsetX));
            Button(cut, "Undo").Click();
            // The second undo reverts the fill of both the node and its first label.
            Assert.Equal(("white", "transparent"), (node5.Style.Fill, node5.Annotations[0].Style.Fill));
            Button(cut, "Undo").Click();
            // The third undo removes the added label.
            Assert.Equal(2, node5.Annotations.Count);
            Button(cut, "UndoStackCount").Click();
            Button(cut, "RedoStackCount").Click();
            // The undo stack holds the redone Add of node21, and the redo stack holds the three
            // steps just undone, hence 1 and 3.
            Assert.Equal("UndoStacKCount:\n1RedoStacKCount:\n3", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void StartGroupToEndGroupUndoesAsOneStep()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Undoredo>();
            var nodes = Diagram(cut).Nodes;
            int count = nodes.Count;
            Button(cut, "StartGroup").Click();
            Button(cut, "AddNodewithAnnotation").Click();
            // Selection is made through the renderer's dispatcher because it changes component
            // state outside an event handler.
            cut.InvokeAsync(() => Diagram(cut).Select(new() { nodes.Single(n => n.ID == "node211") }));
            Button(cut, "RotateSelectedItem").Click();                // a group of its own, inside this one
            Button(cut, "AddNodewithPort").Click();
            Button(cut, "EndGroup").Click();
            // Two nodes were added: node211 and node134.
            Assert.Equal(count + 2, nodes.Count);
            Button(cut, "Undo").Click();
            // One undo removes both nodes and the rotation, everything between StartGroup and
            // EndGroup.
            Assert.Equal(count, nodes.Count);
            Button(cut, "Redo").Click();
            // Redo brings back the rotation of 20 along with both nodes.
            Assert.Equal(20, nodes.Single(n => n.ID == "node211").RotateAngle);
            Assert.Contains(nodes, n => n.ID == "node134");
        }

        [Fact]
        public void CustomEntryRunsThePagesUndoAndRedo()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Undoredo>();
            Button(cut, "CustomEntry").Click();
            Button(cut, "Undo").Click();
            Button(cut, "Redo").Click();
            Button(cut, "Undo").Click();
            // The log shows the entry's undo, redo and undo handlers running in turn, each writing
            // its own text.
            Assert.Equal("UndoObject:StartRedoObject:DescriptionUndoObject:Start", cut.Find("#eventtracker").TextContent);
        }

        [Fact]
        public void ConstraintBoxesSetTheFlagsAndDragMovesTheSelectedNode()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Diagram_Constraints>();
            var diagram = Diagram(cut);
            cut.Find("input[value=UndoRedo]").Change(true);
            cut.Find("input[value=Zoom]").Change(false);
            // & binds tighter than |, so this reads as Default without Zoom, plus UndoRedo.
            Assert.Equal(DiagramConstraints.Default & ~DiagramConstraints.Zoom | DiagramConstraints.UndoRedo, diagram.Constraints);
            cut.Find("input[value=Tool]").Change(true);
            // The Tool box switches the tool to ZoomPan.
            Assert.Equal(DiagramTools.ZoomPan, diagram.Tool);
            cut.Find("input[value=ShowVerticalLines]").Change(false);
            Assert.DoesNotContain("90deg", cut.Find(".e-diagram").GetAttribute("style"));

            // Selecting node2 makes the port and selector boxes act on it.
            cut.Find("g#node2").Click();
            cut.Find("input[value=Draw]").Change(true);
            // Every port of the selected node gains the Draw flag.
            Assert.All(diagram.SelectedItems.Nodes[0].Ports, port => Assert.True(port.Constraints.HasFlag(PortConstraints.Draw)));
            cut.Find("input[value=Rotate]").Change(false);
            Assert.False(diagram.SelectedItems.Constraints.HasFlag(SelectorConstraints.Rotate));
            cut.Find("input[value=DragSelectedItem]").Click();
            // The drag moves the selected node to (210, 410).
            Assert.Equal((210, 410), (diagram.SelectedItems.Nodes[0].OffsetX, diagram.SelectedItems.Nodes[0].OffsetY));
        }
    }
}
