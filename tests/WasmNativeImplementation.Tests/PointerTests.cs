/*
 * Drives diagram sample pages with simulated pointer and wheel events under bUnit, then checks
 * model values, drawn SVG attributes and the page's event log. Every test renders a fresh page in
 * its own context, so coordinates are diagram pixels with the view at 0,0 and zoom 1 until a step
 * pans it. At builds the event data, Drag chains a press, a move and a release from it, and Log
 * reads the tracker text. The assertions then read either the SfDiagramWasm instance reached
 * through FindComponent or the rendered markup.
 */
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages;
using WasmNativeImplementation.Pages.Connectors;
using WasmNativeImplementation.Pages.Interaction;
using Xunit;
using SelectedItemsPage = WasmNativeImplementation.Pages.Nodes.SelectedItem;

namespace WasmNativeImplementation.Tests
{
    /// <summary>The SelectedItems page keeps its diagram in a static field: its tests do not run side by side.</summary>
    [Collection("SelectedItems")]
    public class PointerTests
    {
        /// <summary>
        /// Client and offset coordinates are set to the same point, and Buttons is 1, so the
        /// diagram sees the primary button held during a move.
        /// </summary>
        static MouseEventArgs At(double x, double y, bool ctrl = false) => new MouseEventArgs { ClientX = x, ClientY = y, OffsetX = x, OffsetY = y, CtrlKey = ctrl, Buttons = 1 };

        /// <summary>Presses the element at x, y (diagram pixels, the view at 0,0 and zoom 1), moves to toX, toY over the diagram and releases.</summary>
        static void Drag(IRenderedComponent<IComponent> cut, string selector, double x, double y, double toX, double toY)
        {
            // The press targets the element itself so that it becomes what is dragged; the move
            // and release go to the canvas svg, since the pointer need not stay over the element.
            cut.Find(selector).MouseDown(At(x, y));
            cut.Find(".e-diagram svg").MouseMove(At(toX, toY));
            cut.Find(".e-diagram svg").MouseUp(At(toX, toY));
        }

        /// <summary>
        /// Returns the text of the page's #eventtracker element, where assertions look for event
        /// names such as PositionChange:.
        /// </summary>
        static string Log(IRenderedComponent<IComponent> cut) => cut.Find("#eventtracker").TextContent;

        [Fact]
        public void DraggingANodeMovesItAndCancelKeepsIt()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SegmentEditing>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            var node1 = diagram.Nodes[0];
            // The offset ends exactly at the release point because the press is at node1's centre,
            // 50,50: the move of 80 right and 40 down is added to it.
            Drag(cut, "g#node1", 50, 50, 130, 90);
            Assert.Equal((130d, 90d), (node1.OffsetX, node1.OffsetY));
            Assert.Contains("PositionChange:", Log(cut));
            cut.Find("g#node1").MouseDown(At(130, 90));
            // This move sets no Buttons and no release follows it, and the node stays at 130,90.
            cut.Find(".e-diagram svg").MouseMove(new MouseEventArgs { ClientX = 300, ClientY = 300 });   // released outside the diagram
            Assert.Equal((130d, 90d), (node1.OffsetX, node1.OffsetY));
            cut.Find("input[type=checkbox]").Change(true);            // IsCancelEvent
            // With the cancel box checked, the whole drag is refused and the node keeps its last
            // position.
            Drag(cut, "g#node1", 130, 90, 200, 200);
            Assert.Equal((130d, 90d), (node1.OffsetX, node1.OffsetY));
        }

        [Fact]
        public void ADragIsOneUndoStepAndNeedsUserInteraction()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Diagram_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            var node1 = diagram.GetNode("node1");
            // The first input with that value is taken, in case more than one carries it.
            var box = (string name) => cut.FindAll($"input[value={name}]")[0];
            // History is recorded only once UndoRedo is checked, so the box is set before the
            // drag.
            box("UndoRedo").Change(true);
            cut.Find("g#node1").MouseDown(At(100, 100));
            // Two moves come before one release; the single Undo below takes OffsetX from 140 back
            // to 100, so the drag is stored as one history entry, not one per move.
            cut.Find(".e-diagram svg").MouseMove(At(120, 100));
            cut.Find(".e-diagram svg").MouseMove(At(140, 120));
            cut.Find(".e-diagram svg").MouseUp(At(140, 120));
            Assert.Equal(140, node1.OffsetX);
            // Undo runs through InvokeAsync so it executes on the renderer's dispatcher and the
            // markup re-renders.
            cut.InvokeAsync(diagram.Undo);
            Assert.Equal(100, node1.OffsetX);
            // With UserInteraction unchecked, the next drag leaves node1 where it is.
            box("UserInteraction").Change(false);
            Drag(cut, "g#node1", 100, 100, 200, 200);
            Assert.Equal(100, node1.OffsetX);
        }

        [Fact]
        public void SnapToLinesPutsADraggedNodeOnTheGrid()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Snapping>();
            // A plain move of 37 right and 23 down would put the rect off the grid; the asserted x
            // of 90 and y of 270 show that it snapped.
            Drag(cut, "g#node1", 100, 300, 137, 323);
            Assert.Equal(("90", "270"), (cut.Find("g#node1 rect").GetAttribute("x"), cut.Find("g#node1 rect").GetAttribute("y")));
        }

        [Fact]
        public void ResizeAndRotateThumbsScaleAndTurnTheSelectedNode()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Resizing>();
            var node1 = cut.FindComponent<SfDiagramWasm>().Instance.Nodes[0];
            // The node is selected first so that its resize and rotate thumbs are drawn.
            cut.Find("g#node1").Click();
            // the south-east thumb at (125,325) dragged to (157,343): the sides snap to 160 and 340, the top-left corner stays
            Drag(cut, "#ResizeSouthEast", 125, 325, 157, 343);
            // The left side at 75 and the top at 275 stay put: the width is 160-75 = 85, the
            // height 340-275 = 65, and the centre moves to 117.5, 307.5.
            Assert.Equal((85d, 65d, 117.5, 307.5), (node1.Width, node1.Height, node1.OffsetX, node1.OffsetY));
            Assert.Contains("SizeChange:", Log(cut));
            cut.FindAll("input[type=checkbox]")[0].Change(true);      // IsCancelEvent
            // With cancelling on, dragging from the snapped corner leaves the size at 85 by 65.
            Drag(cut, "#ResizeSouthEast", 160, 340, 200, 400);
            Assert.Equal((85d, 65d), (node1.Width, node1.Height));
            // the rotate thumb above the centre, dragged to the right of it: a quarter turn
            Drag(cut, "#Rotate", 117.5, 255, 200, 307.5);
            // Compared to three decimal places so that floating-point rounding in the angle does
            // not fail the test.
            Assert.Equal(90, node1.RotateAngle, 3);
        }

        [Fact]
        public void ConnectorEndDroppedOnANodeConnectsThere()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SegmentEditing>();
            var connector = cut.FindComponent<SfDiagramWasm>().Instance.Connectors[0];
            // Clicking selects Connector1 so that its end thumbs appear.
            cut.Find("g#Connector1").Click();
            Drag(cut, "#ConnectorTargetThumb", 340, 150, 300, 350);   // onto node3
            Assert.Equal("node3", connector.TargetID);
            Assert.Contains("TargetPointChange:", Log(cut));
            Assert.Contains("args.NewValue.TargetID:node3", Log(cut));
            // The drawn end sits at 300,312.5, not at the release point 300,350, so it is placed
            // on node3 rather than where the pointer let go.
            Assert.EndsWith("L300 312.5", cut.Find("g#Connector1 path").GetAttribute("d"));
            // Reselected before the next thumb drag, which presses the thumb where the connected
            // end was drawn.
            cut.Find("g#Connector1").Click();
            Drag(cut, "#ConnectorTargetThumb", 300, 312.5, 600, 450); // off it: freed
            Assert.Null(connector.TargetID);
        }

        [Fact]
        public void AnEndDroppedOnAGroupedNodesPortConnectsThereAndOneOnAGroupDocksOnItsChildren()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Connector_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            var connector = diagram.Connectors[0];
            // Selecting the connector draws its end thumbs.
            cut.Find("g#connector1").Click();
            // onto node2's port23 (220..230) beside node2's edge (225), node2 inside group1 inside group2
            Drag(cut, "#ConnectorTargetThumb", 175, 375, 226, 401);
            Assert.Equal(("node2", "port23"), (connector.TargetID, connector.TargetPortID));
            // The path ends at 225,400 on node2's edge, not at the release point 226,401.
            Assert.EndsWith("L225 400", cut.Find("g#connector1 path").GetAttribute("d"));
            Drag(cut, "#ConnectorTargetThumb", 225, 400, 300, 410);   // between node2 and node3: group2, drawn over 75..425, 275..425
            Assert.Equal("group2", connector.TargetID);
            // The end lands on x 75, group2's left side, with a y near 291.67; the pattern accepts
            // any run of sixes and trailing digits.
            Assert.Matches(@"L75 291\.66+\d*$", cut.Find("g#connector1 path").GetAttribute("d"));
            // Setting the port's constraints to OutConnect alone drops InConnect, so the port no
            // longer accepts a target end.
            diagram.GetNode("node2").Ports.First(p => p.ID == "port23").Constraints = PortConstraints.OutConnect;
            var thumb = cut.Find("#ConnectorTargetThumb");
            // The thumb's cx and cy are read from the markup because the end's y after docking on
            // group2 is not a round number.
            Drag(cut, "#ConnectorTargetThumb", Drawing.Attr(thumb, "cx"), Drawing.Attr(thumb, "cy"), 228, 403);   // a port without InConnect leaves the end free
            Assert.Null(connector.TargetID);
            // The end stays at the release point 228,403; the optional fraction accepts a value
            // printed with trailing zeros.
            Assert.Matches(@"L228 403(\.0+\d*)?$", cut.Find("g#connector1 path").GetAttribute("d"));
        }

        [Fact]
        public void ConnectToNearByNodeOrPortConnectsAnEndReleasedBesideIt()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Connector_Constraints>();
            var connector = cut.FindComponent<SfDiagramWasm>().Instance.Connectors[1];
            // The second connector's group is clicked by index to select it.
            cut.FindAll("g.e-connector")[1].Click();
            Drag(cut, "#ConnectorTargetThumb", 340, 150, 180, 120);   // 10 right of node5
            // Without ConnectToNearByNode, releasing the end 10 units from node5 leaves the target
            // free.
            Assert.Null(connector.TargetID);
            cut.Find("input[value=ConnectToNearByNode]").Change(true);
            // With the flag on, a 5-unit move that stays beside node5 connects the end to it.
            Drag(cut, "#ConnectorTargetThumb", 180, 120, 180, 125);
            Assert.Equal("node5", connector.TargetID);
            cut.Find("input[value=ConnectToNearByNode]").Change(false);
            // Node proximity is switched off and port proximity on before the last drag.
            cut.Find("input[value=ConnectToNearByPort]").Change(true);
            var thumb = cut.Find("#ConnectorTargetThumb");
            Drag(cut, "#ConnectorTargetThumb", Drawing.Attr(thumb, "cx"), Drawing.Attr(thumb, "cy"), 1935, 2000);   // 15 left of node6's port
            Assert.Equal(("node6", "Default"), (connector.TargetID, connector.TargetPortID));
        }

        [Fact]
        public void ADoubleClickOpensNoEditorOnAReadOnlyConnector()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Connector_Constraints>();
            // The connector is selected first so that the ReadOnly box acts on it.
            cut.Find("g#Connector1").Click();
            cut.Find("input[value=ReadOnly]").Change(true);
            cut.Find("g#Connector1").DoubleClick();
            // No textarea in the markup means no label editor was opened.
            Assert.Empty(cut.FindAll("textarea"));
        }

        [Fact]
        public void APortWithDrawDrawsAConnectorAsOneUndoStepAndOneWithoutMovesItsNode()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Diagram_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            // The count is taken before any drag so that the draw can be measured as exactly one
            // connector added and the undo as its removal.
            int count = diagram.Connectors.Count;
            // Without Draw, dragging the port 20 right moves node6 from 2000 to 2020 and adds no
            // connector.
            Drag(cut, "g#node6 .e-port", 1960, 2000, 1980, 2000);
            Assert.Equal((2020d, count), (diagram.GetNode("node6").OffsetX, diagram.Connectors.Count));
            // node6 is selected so that the Draw box applies to its port.
            cut.Find("g#node6").Click();
            cut.Find("input[value=Draw]").Change(true);
            Drag(cut, "g#node6 .e-port", 1980, 2000, 300, 350);       // onto node7
            // The drawn connector is the last one in the collection.
            var drawn = diagram.Connectors[^1];
            Assert.Equal((count + 1, "node6", "Default", "node7"), (diagram.Connectors.Count, drawn.SourceID, drawn.SourcePortID, drawn.TargetID));
            // A single Undo removes the whole drawn connector.
            cut.InvokeAsync(diagram.Undo);
            Assert.Equal(count, diagram.Connectors.Count);
        }

        [Fact]
        public void ConnectorFlagsGovernItsThumbsAndClicks()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Connector_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            var connector = diagram.Connectors[1];                    // (200,100) to (340,150) through (300,200)
            var box = (string name) => cut.Find($"input[value={name}]");
            // Selecting the connector draws its thumbs, so the boxes below act on it.
            cut.FindAll("g.e-connector")[1].Click();
            // Unchecking DragSourceEnd removes the source thumb while the target thumb stays.
            box("DragSourceEnd").Change(false);
            Assert.Empty(cut.FindAll("#ConnectorSourceThumb"));
            Assert.Single(cut.FindAll("#ConnectorTargetThumb"));
            // the straight segment's point (300,200) dragged to (320,260)
            Drag(cut, ".e-segment-thumb", 300, 200, 320, 260);
            // The segment's stored point takes the release position.
            Assert.Equal((320d, 260d), (((StraightSegment)connector.Segments[0]).Point.X, ((StraightSegment)connector.Segments[0]).Point.Y));
            // With PointerEvents off, the connector stops responding to clicks, so the click below
            // selects nothing.
            box("PointerEvents").Change(false);
            cut.Find(".e-diagram svg").MouseDown(At(600, 700));      // a click on the canvas clears the selection
            cut.Find(".e-diagram svg").MouseUp(At(600, 700));
            cut.Find(".e-diagram svg").Click();
            Assert.Empty(diagram.SelectedItems.Connectors);
            cut.FindAll("g.e-connector")[1].Click();
            Assert.Empty(diagram.SelectedItems.Connectors);
        }

        [Fact]
        public void ZoomPanToolPansByDragAndTheWheelScrollsAndZooms()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<VennDiagram>();
            // The view group's transform holds the current pan and zoom.
            string View() => cut.Find(".e-view").GetAttribute("transform");
            // The tool pans by the pointer's move: 100 right and 50 down gives translate(100 50).
            Drag(cut, ".e-diagram svg", 5, 5, 105, 55);
            Assert.Equal("translate(100 50) scale(1)", View());
            // A plain wheel of 100 scrolls vertically and a Shift wheel scrolls horizontally,
            // taking the view from 100,50 to 100,-50 and then to 0,-50.
            cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = 100 });
            cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = 100, ShiftKey = true });
            Assert.Equal("translate(0 -50) scale(1)", View());
            // Ctrl+wheel zooms about the pointer at (200,200): the diagram point under it stays there
            cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = -100, CtrlKey = true, OffsetX = 200, OffsetY = 200 });
            // The diagram point under the pointer is (200-0, 200+50) = (200,250); it stays at
            // 200,200 at scale 1.2 when the translation is 200-1.2*200 = -40 and 200-1.2*250 =
            // -100, which floating-point arithmetic gives just short of those values.
            Assert.Matches(@"^translate\(-39\.9+\d* -99\.9+\d*\) scale\(1\.2\)$", View());
            Assert.Contains("user-select:none", cut.Find(".e-diagram").GetAttribute("style"));   // a drag over a label selects no text
        }

        [Fact]
        public void TheWheelStopsAtTheContentsEdgeWithoutScrollSettings()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Pages.DiagramWrapper._100Nodes>();
            // Forty Shift-wheel steps of 100 would scroll 4000 to the left, but the view stops at
            // -1011, where the contents end.
            for (int i = 0; i < 40; i++) cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = 100, ShiftKey = true });
            Assert.Equal("translate(-1011 0) scale(1)", cut.Find(".e-view").GetAttribute("transform"));
        }

        [Fact]
        public void TheWheelKeepsADiagramOfBasicElementsInView()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Pages.BasicElements.Canvas2Child>();   // the canvas drawn over 100..390, the box 500 high
            // One wheel step down scrolls the view by 100, to -100.
            cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = 100 });
            Assert.Equal("translate(0 -100) scale(1)", cut.Find(".e-view").GetAttribute("transform"));
            // Eight steps up would reach 700 but stop at 110, which puts the canvas bottom at 390
            // against the box bottom at 500.
            for (int i = 0; i < 8; i++) cut.Find(".e-diagram svg").Wheel(new WheelEventArgs { DeltaY = -100 });
            Assert.Equal("translate(0 110) scale(1)", cut.Find(".e-view").GetAttribute("transform"));
        }

        [Fact]
        public void MultipleSelectToolSelectsByRectangleAndCtrlClick()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SegmentEditing>();
            var selected = cut.FindComponent<SfDiagramWasm>().Instance.SelectedItems;
            Drag(cut, ".e-diagram svg", 0, 0, 520, 420);              // node1, node3 and the three connectors
            Assert.Equal(2, selected.Nodes.Count);
            Assert.Equal(3, selected.Connectors.Count);
            // A Ctrl-click on a node that is already selected deselects it, leaving node1 as the
            // only selected node.
            cut.Find("g#node3").Click(At(300, 350, ctrl: true));
            Assert.Equal("node1", Assert.Single(selected.Nodes).ID);
        }

        [Fact]
        public void CloneHandleDragLeavesTheCloneWhereItIsReleased()
        {
            using var ctx = new BunitContext();
            // SelectedItemsPage is the Nodes page; the plain SelectedItem used below is the
            // Interaction one, and both are in scope through the usings.
            var cut = ctx.Render<SelectedItemsPage>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            // Selecting node1 draws the selector and its handles.
            cut.Find("g#node1").Click();
            // handle1 is pressed at 75,87.5; the clone is left at the release point 400,300 and
            // becomes the only selected node.
            Drag(cut, "#handle1", 75, 87.5, 400, 300);
            var clone = Assert.Single(diagram.SelectedItems.Nodes);
            Assert.Equal((4, 400d, 300d), (diagram.Nodes.Count, clone.OffsetX, clone.OffsetY));
        }

        [Fact]
        public void CloneHandleOfTheOlderCopyWithOnlyAConnectorSelectedAddsANewNode()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SelectedItem>();                       // the Interaction copy, without a route
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            // Only the connector is selected, yet dragging the handle still adds a node.
            cut.Find("g#connector0").Click();
            Drag(cut, "#handle1", 200, 200, 400, 300);
            var clone = Assert.Single(diagram.SelectedItems.Nodes);
            Assert.Equal((4, 400d, 300d), (diagram.Nodes.Count, clone.OffsetX, clone.OffsetY));
        }
    }
}
