/*
 * Renders the connector example pages with bUnit and compares their drawn output exactly: path
 * data strings, port counts and positions, and label markup. Some tests reach into the
 * SfDiagramWasm instance to read or change its connectors and nodes directly, doing so through
 * InvokeAsync and then re-rendering. Exact strings hold full double text, so any change in
 * routing, corner rounding or number formatting fails. Label and constraint tests depend on a
 * picked connector or node, so the order of clicks and changes matters.
 */
using System;
using System.Globalization;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages.Connectors;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class ConnectorTests
    {
        /// <summary>
        /// Shares the page rendering of BasicElementsTests so both test classes open pages the same
        /// way.
        /// </summary>
        static IRenderedComponent<IComponent> Render(BunitContext ctx, Type page) => BasicElementsTests.Render(ctx, page);

        /// <summary>
        /// The first path under the element of that ID; Find throws when there is none.
        /// </summary>
        static string Path(IRenderedComponent<IComponent> cut, string id) => cut.Find($"#{id} path").GetAttribute("d");

        /// <summary>
        /// All path data and figure boxes in one string, so any moved connector or node changes it.
        /// </summary>
        static string Drawn(IRenderedComponent<IComponent> cut) =>
            string.Join(";", cut.FindAll(".e-diagram path").Select(p => p.GetAttribute("d")).Concat(Drawing.Rects(cut)));

        [Fact]
        public void BezierCurvesFollowTheirControlPointsOrVectors()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BezierSegment1));
            Assert.Equal("M100 200 C125 75 225 75 250 200", Path(cut, "Connector2"));
            // The control points lie 75 below the start 700,100 and 75 below the end 800,200.
            Assert.Equal("M700 100 C700 175 800 275 800 200", Path(cut, "Connector3"));
            // no control points: a default curve between the ends
            Assert.Equal("M100 400 C150 400 150 500 200 500", Path(cut, "Connector1"));
            // Four ports are drawn on this page.
            Assert.Equal(4, cut.FindAll(".e-port").Count);
        }

        [Fact]
        public void OrthogonalSegmentsLeaveInTheirDirectionWithRoundedCorners()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(MultiConOrthSeg));
            // Each path leaves 300,200 in its first segment's direction; the straight part stops
            // 20 short of the corner at 350, 250 or 150, and a Q curve with the corner as its
            // control point rounds it.
            Assert.StartsWith("M300 200 L330 200 Q350 200", Path(cut, "connector0"));
            Assert.StartsWith("M300 200 L270 200 Q250 200", Path(cut, "connector1"));
            Assert.StartsWith("M300 200 L300 170 Q300 150", Path(cut, "connector2"));
            Assert.EndsWith("100 100", Path(cut, "connector3"));
        }

        [Fact]
        public void ConnectorEndsDockOnTheNodeBorderOrOnTheirPort()
        {
            using var ctx = new BunitContext();
            // node3 (250,250) to node0 (100,100), both 50 wide: facing sides, then an elbow
            var cut = Render(ctx, typeof(OrthSeg_NodeToNode));
            // The start 225,250 is node3's left edge (250 less 25) and the end 125,100 is node0's
            // right edge; the elbow at x 205 keeps the path 20 clear of node3.
            Assert.Equal("M225 250 L205 250 L205 100 L125 100", Path(cut, "connector0"));
            // 32 drawn ports belong to the nodes of this page.
            Assert.Equal(32, cut.FindAll(".e-port").Count);
            // source port1 (left middle) of node3, target port3 (right middle) of node0
            var ports = Render(ctx, typeof(OrthSeg_PortToPort));
            // Ports in the middle of facing sides give the same route as docking on the node
            // border.
            Assert.Equal("M225 250 L205 250 L205 100 L125 100", Path(ports, "connector8"));
            // 250,275 is the middle of node3's bottom edge, and the first leg runs 20 further
            // down.
            Assert.StartsWith("M250 275 L250 295", Path(ports, "connector48"));
            // hidden ports are not drawn; the first segment's direction picks the side it leaves,
            // the 20 padding keeps the ends off the nodes
            var multi = Render(ctx, typeof(MultiConOrthSeg_NodeToNode));
            Assert.Empty(multi.FindAll(".e-port"));
            Assert.Equal("M55 100 L5 100 L5 250 L205 250", Path(multi, "connector1"));
            // This connector leaves in the other direction, rightwards, with its first leg also 50
            // long.
            Assert.StartsWith("M145 100 L195 100", Path(multi, "connector2"));
        }

        [Fact]
        public void SelfLoopsLeaveTheTopAndComeBackIntoTheRightSide()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(SelfDocking));
            // Each turn of the loop is cut 10 short and rounded by a Q curve whose control point
            // is the corner, e.g. L100 240 Q100 230 110 230 around the corner 100,230.
            Assert.Equal("M100 250 L100 240 Q100 230 110 230 L160 230 Q170 230 170 240 L170 290 Q170 300 160 300 L150 300", Path(cut, "Connector1"));
            Assert.StartsWith("M300 350 L300 340 Q300 330", Path(cut, "Connector2"));
            Assert.EndsWith("L350 400", Path(cut, "Connector2"));
            // A Bezier self loop leaves and comes back through control points instead of an
            // orthogonal route.
            Assert.Equal("M500 250 C500 210 590 300 550 300", Path(cut, "Connector3"));
        }

        [Fact]
        public void CustomPathDockingButtonsAddNodeConnectorLabelAndPort()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(CustomPathDocking));
            // The end is compared as full double text, so any change in how it is computed or
            // written fails here.
            Assert.Equal("M600 200 L673.5365853658536 126.46341463414635", Path(cut, "connector1"));
            cut.Find("input[value=AddCustomPath]").Click();
            // The custom path node has to exist before the path connector is added.
            cut.Find("input[value=AddPathConnector]").Click();
            var path = cut.Find("#node1 svg");   // the path drawn into the node's box
            // The path's own svg takes the node's box: x 400, y 250, width 200, height 100.
            Assert.Equal("400,250,200,100", string.Join(",", new[] { "x", "y", "width", "height" }.Select(path.GetAttribute)));
            Assert.Equal("M200 400 L450.7779969055037 316.4073343648321", Path(cut, "connector5"));
            cut.Find("input[value=AddText]").Click();
            Assert.Equal("PathElement", cut.Find("#pathNode text").TextContent.Trim());
            cut.Find("#add").Click();
            // The port added by #add is drawn at x 744 on the path node.
            Assert.Equal("744", cut.Find("#pathNode .e-port").GetAttribute("x"));
        }

        [Theory]
        [InlineData(typeof(BezierSegment1))]
        [InlineData(typeof(ConnectorWithLabel))]
        [InlineData(typeof(MultiConOrthSeg_NodeToNode))]
        [InlineData(typeof(OrthSeg_PortToPort))]
        public void SaveThenLoadRestoresTheDiagram(Type page)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            var drawn = Drawn(cut);
            cut.Find("input[value=Save]").Click();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            // The diagram's collections are changed on the renderer's dispatcher, and cut.Render
            // then redraws, since these direct changes raise no event.
            cut.InvokeAsync(() =>
            {
                diagram.Connectors.RemoveAt(0);
                // After the first connector is removed, index 0 is the page's second one, so each
                // page needs at least two connectors.
                diagram.Connectors[0].Type = Segments.Straight;
                // The null check lets pages without a node collection run the same test.
                diagram.Nodes?.RemoveAt(0);
            });
            cut.Render();
            // The changes must alter the drawing, so the equality after Load proves it restored
            // something.
            Assert.NotEqual(drawn, Drawn(cut));
            cut.Find("input[value=Load]").Click();
            Assert.Equal(drawn, Drawn(cut));
        }

        [Fact]
        public void EachLabelControlChangesThePickedLabel()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<ConnectorWithLabel>();
            string Label() => cut.Find("#connector1").InnerHtml;
            // before a connector is picked, a label control or UpdateStyle changes nothing
            var unpicked = Label();
            cut.FindAll("select")[1].Change("50");
            cut.Find("button").Click();
            Assert.Equal(unpicked, Label());
            var selects = cut.FindAll("select");
            selects[0].Change("0");
            // Asserts that a single change alters the first connector's markup, so no control in
            // the lists below can be silently ignored.
            void Changes(Action change)
            {
                var before = Label();
                change();
                Assert.NotEqual(before, Label());
            }
            // width, height, offset, alignment, displacement x and y
            foreach (var (select, value) in new[] { (1, "50"), (2, "100"), (3, "0"), (4, "After"), (5, "50"), (6, "50") })
                Changes(() => cut.FindAll("select")[select].Change(value));
            Changes(() => cut.Find("input[type=checkbox]").Change(false));
            // Unchecking the box removes the label's text entirely.
            Assert.Empty(cut.FindAll("#connector1 text"));
            Changes(() => cut.Find("input[type=checkbox]").Change(true));
            Changes(() => cut.Find("button").Click());
            // The button sets the label's background fill to orange.
            Assert.Equal("orange", cut.Find("#connector1 .e-annotation rect").GetAttribute("fill"));
            // fill, text align, decoration, overflow, wrapping, vertical and horizontal alignment
            foreach (var (select, value) in new[] { (7, "Blue"), (8, "Right"), (9, "Underline"), (10, "Clip"), (11, "Wrap"), (12, "Top"), (13, "Left") })
                Changes(() => cut.FindAll("select")[select].Change(value));
            Changes(() => cut.Find("input[type=number]").Change("0.5"));
            // a cleared opacity box keeps the opacity
            var opaque = Label();
            cut.Find("input[type=number]").Change("");
            // An empty opacity box leaves the markup exactly as it was.
            Assert.Equal(opaque, Label());
            // Under the width and wrapping chosen above, the label wraps into three lines,
            // breaking inside the word.
            Assert.Equal(new[] { "Path", "Elemen", "t" }, cut.FindAll("#connector1 tspan").Select(t => t.TextContent));
        }

        [Fact]
        public void MiddleOffsetAndOpacityKeepTheirDecimalPointInACommaCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // The whole test runs in de-DE, which writes decimals with a comma, and the finally
            // block restores the culture afterwards.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using var ctx = new BunitContext();
                var cut = ctx.Render<ConnectorWithLabel>();
                var label = cut.FindComponent<SfDiagramWasm>().Instance.Connectors[0].Annotations[0];
                cut.FindAll("select")[0].Change("0");
                cut.FindAll("select")[3].Change("0");
                // Setting 0 first makes 0.5 a real change, so the 0.5 read back comes from reading
                // the select's dot decimal.
                cut.FindAll("select")[3].Change("0.5");
                Assert.Equal(0.5, label.Offset);
                cut.Find("input[type=number]").Change("0.5");
                Assert.Equal(0.5, label.Style.Opacity);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ConstraintBoxesActOnTheClickedConnectorOrNode()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Connector_Constraints>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            ConnectorConstraints Flags() => diagram.Connectors.Single(c => c.ID == "Connector1").Constraints;
            // Two palette symbols are drawn on this page.
            Assert.Equal(2, cut.FindAll(".e-symbol").Count);
            // The click picks Connector1, and the boxes that follow act on the picked item.
            cut.Find("#Connector1").Click();
            cut.Find("input[value=Bridging]").Change(true);
            Assert.True(Flags().HasFlag(ConnectorConstraints.Bridging));
            cut.Find("input[value=Drag]").Change(false);
            Assert.False(Flags().HasFlag(ConnectorConstraints.Drag));
            cut.Find("#node5").Click();
            cut.Find("input[value=NodeAllowDrop]").Change(true);
            Assert.True(diagram.Nodes.Single(n => n.ID == "node5").Constraints.HasFlag(NodeConstraints.AllowDrop));
            // Adding AllowDrop leaves ResizeEast unset.
            Assert.False(diagram.Nodes.Single(n => n.ID == "node5").Constraints.HasFlag(NodeConstraints.ResizeEast));
            // None wipes every flag: the connector can no longer be selected
            cut.Find("#Connector1").Click();
            cut.Find("input[value=None]").Change(true);
            Assert.Equal(ConnectorConstraints.None, Flags());
            // Clicking empty canvas clears the selection; the click that follows on the connector
            // then selects nothing, as its Select flag is gone.
            cut.Find(".e-diagram svg").Click();
            cut.Find("#Connector1").Click();
            Assert.Empty(diagram.SelectedItems.Connectors);
            // a palette symbol dropped on the diagram is added there
            cut.Find(".e-symbol").DragStart();
            cut.Find(".e-diagram-droparea").Drop(new Microsoft.AspNetCore.Components.Web.DragEventArgs { OffsetX = 500, OffsetY = 600 });
            // The drop raises the node count to 9, and the new node's OffsetX is the drop's
            // OffsetX 500.
            Assert.Equal(9, diagram.Nodes.Count);
            Assert.Equal(500, diagram.Nodes[^1].OffsetX);
        }
    }
}
