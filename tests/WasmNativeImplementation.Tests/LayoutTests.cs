/*
 * Renders the layout pages and checks the geometry they draw. The checks cover node and connector
 * counts, where nodes sit relative to each other, that boxes never overlap, and that no straight
 * run of a connector crosses a node. Boxes turns each node's shape into a bounding box with its
 * fill and stroke, Lines turns each connector's path into its corner points, and the two Assert
 * helpers compare them. Pick and the number-box changes drive the page's selects and spacing
 * inputs, and each check re-reads the SVG so it sees the page after its re-render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using WasmNativeImplementation.Pages.layout;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// CX and CY give the centre, so X 10 with W 40 gives CX 30. Record equality compares every
        /// field, which is how a whole layout is compared before and after a change.
        /// </summary>
        record Box(string Id, double X, double Y, double W, double H, string Fill, string Stroke)
        {
            public double CX => X + W / 2;
            public double CY => Y + H / 2;
        }

        /// <summary>
        /// Opens the page by its runtime Type through a render fragment, since Render&lt;T&gt;
        /// needs its type at compile time.
        /// </summary>
        static IRenderedComponent<IComponent> Render(BunitContext ctx, Type page) =>
            ctx.Render<IComponent>(b => { b.OpenComponent(0, page); b.CloseComponent(); });

        /// <summary>Each node's shape (a rect, an ellipse or a path in its box) as a box.</summary>
        static List<Box> Boxes(IRenderedComponent<IComponent> cut) => cut.FindAll(".e-node").Select(g =>
        {
            // The node group's first child is its shape; when that child is a nested svg, the
            // geometry comes from the svg and the paint from the svg's own first child.
            var r = g.FirstElementChild;
            var paint = r.LocalName == "svg" ? r.FirstElementChild : r;
            // An ellipse gives a centre and radii, so cx 100 with rx 40 gives X 60 and W 80.
            if (r.LocalName == "ellipse")
                return new Box(g.Id, Drawing.Attr(r, "cx") - Drawing.Attr(r, "rx"), Drawing.Attr(r, "cy") - Drawing.Attr(r, "ry"),
                    2 * Drawing.Attr(r, "rx"), 2 * Drawing.Attr(r, "ry"), paint.GetAttribute("fill"), paint.GetAttribute("stroke"));
            return new Box(g.Id, Drawing.Attr(r, "x"), Drawing.Attr(r, "y"), Drawing.Attr(r, "width"), Drawing.Attr(r, "height"),
                paint.GetAttribute("fill"), paint.GetAttribute("stroke"));
        }).ToList();

        /// <summary>
        /// First throws if no node has that id.
        /// </summary>
        static Box Of(IRenderedComponent<IComponent> cut, string id) => Boxes(cut).First(b => b.Id == id);

        /// <summary>
        /// The comparisons are strict, so boxes that only share an edge do not count as
        /// overlapping.
        /// </summary>
        static void AssertNoOverlap(List<Box> boxes) =>
            Assert.All(boxes, a => Assert.DoesNotContain(boxes, b => b != a &&
                a.X < b.X + b.W && b.X < a.X + a.W && a.Y < b.Y + b.H && b.Y < a.Y + a.H));

        /// <summary>
        /// select is the index among the page's select elements in document order.
        /// </summary>
        static void Pick(IRenderedComponent<IComponent> cut, int select, string value) => cut.FindAll("select")[select].Change(value);

        /// <summary>The corners of each connector's line (the end point of each command, a bridge's arc included).</summary>
        static List<List<(double X, double Y)>> Lines(IRenderedComponent<IComponent> cut) => cut.FindAll(".e-connector").Select(g =>
            g.FirstElementChild.GetAttribute("d").Split(new[] { 'M', 'L', 'A' }, StringSplitOptions.RemoveEmptyEntries).Select(command =>
            {
                // A command's numbers are split on spaces and parsed culture-invariant, so a '.'
                // decimal reads the same under every locale.
                var n = command.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToList();
                // The last two numbers are the end point: M and L carry only x y, and an arc's
                // seven numbers end with x y, so "M10 20 L30 20" gives (10, 20) and (30, 20).
                return (n[^2], n[^1]);
            }).ToList()).ToList();

        /// <summary>No straight run of a line enters a node's box.</summary>
        static void AssertNoLineThroughABox(IRenderedComponent<IComponent> cut)
        {
            var boxes = Boxes(cut);
            foreach (var line in Lines(cut))
                for (int i = 1; i < line.Count; i++)
                {
                    var (a, b) = (line[i - 1], line[i]);
                    // The segment's bounding box may touch a node's edge, as a line ending on a
                    // child's side does, but may not cross into it.
                    Assert.DoesNotContain(boxes, box => Math.Max(a.X, b.X) > box.X && Math.Min(a.X, b.X) < box.X + box.W &&
                        Math.Max(a.Y, b.Y) > box.Y && Math.Min(a.Y, b.Y) < box.Y + box.H);
                }
        }

        [Theory]
        [InlineData(typeof(Pages.Layout.MindMapDataSource))]
        [InlineData(typeof(MindMapDataSource))]
        public void MindMapDataSourceOpensOnTheMapOfItsRows(Type page)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            var boxes = Boxes(cut);
            // Seventeen rows, one node each.
            Assert.Equal(17, boxes.Count);
            // every row but the root is linked to its parent, "Business" to "Management" too
            Assert.Equal(16, cut.FindAll(".e-connector").Count);
            // Business stands left of Management, with its siblings, and is joined to its left side
            var (management, business) = (Of(cut, "Management"), Of(cut, "Business"));
            Assert.True(business.CX < management.CX);
            // The connector's path starts at X, the left edge of Management.
            Assert.StartsWith("M" + management.X + " ", cut.Find("g[id='Management-Business']").FirstElementChild.GetAttribute("d"));
            AssertNoOverlap(boxes);
            // the row's branch puts Layout to the right of the root and Organizational chart to its left
            Assert.True(Of(cut, "Layout").CX > Of(cut, "Diagram").CX);
            Assert.True(Of(cut, "Organizational chart").CX < Of(cut, "Diagram").CX);
        }

        [Theory]
        [InlineData(typeof(Pages.Layout.MindMapDataSource))]
        [InlineData(typeof(MindMapDataSource))]
        public void MindMapDataSourceButtonsRebuildTheMap(Type page)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            cut.Find("input[value=Add]").Click();
            // Add inserts one row, and the map is laid out again.
            Assert.Equal(18, Boxes(cut).Count);
            Assert.True(Of(cut, "Radial tree").CX > Of(cut, "Tree layout").CX);
            // a second entry gets a name, and so a node id, of its own
            cut.Find("input[value=Add]").Click();
            // The ids are distinct, so the second entry does not reuse the first one's id.
            Assert.Equal(19, Boxes(cut).Select(b => b.Id).Distinct().Count());
            Assert.True(Of(cut, "Radial tree 2").CX > Of(cut, "Tree layout").CX);
            cut.Find("input[value=Remove]").Click();
            Assert.DoesNotContain(Boxes(cut), b => b.Id == "Hierarchical tree");
            cut.Find("input[value=Modify]").Click();
            // Modify repaints the root's fill.
            Assert.Equal("red", Of(cut, "Diagram").Fill);
            cut.Find("input[value=Reset]").Click();
            // Reset goes back to ten rows.
            Assert.Equal(10, Boxes(cut).Count);
            AssertNoOverlap(Boxes(cut));
            // Remove takes the fifth row each time and keeps the first four
            for (int i = 0; i < 8; i++) cut.Find("input[value=Remove]").Click();
            // From ten rows, six removes take rows five to ten; the last two clicks find no fifth
            // row and change nothing, leaving four.
            Assert.Equal(4, Boxes(cut).Count);
        }

        [Theory]
        [InlineData(typeof(Pages.Layout.MindMapDataSource))]
        [InlineData(typeof(OrgChartLayout))]
        [InlineData(typeof(Pages.HierarchicalTree))]
        public void SpacingInputsReSpaceTheLayout(Type page)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            var before = Boxes(cut);
            // The first two number boxes set the spacing; the second box is looked up again
            // because the first change re-renders the page.
            var inputs = cut.FindAll("input[type=number]");
            inputs[0].Change("100");
            cut.FindAll("input[type=number]")[1].Change("100");
            var after = Boxes(cut);
            // The span from the leftmost edge to the rightmost grows, and so does the span from
            // top to bottom.
            Assert.True(after.Max(b => b.X + b.W) - after.Min(b => b.X) > before.Max(b => b.X + b.W) - before.Min(b => b.X));
            Assert.True(after.Max(b => b.Y + b.H) - after.Min(b => b.Y) > before.Max(b => b.Y + b.H) - before.Min(b => b.Y));
            AssertNoOverlap(after);
        }

        [Theory]
        [InlineData(typeof(Pages.Layout.MindMapDataSource))]
        [InlineData(typeof(MindMapDataSource))]
        [InlineData(typeof(OrgChartLayout))]
        [InlineData(typeof(MindMapLocal))]
        public void ClearedOrFractionalSpacingLeavesTheLayout(Type page)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            var before = Boxes(cut);
            // Both an empty box and a fractional value are ignored.
            cut.FindAll("input[type=number]")[0].Change("");
            cut.FindAll("input[type=number]")[1].Change("35.5");
            // Lists of records compare element by element and by value, so every box must stay
            // exactly where it was.
            Assert.Equal(before, Boxes(cut));
        }

        [Theory]
        [InlineData(typeof(Pages.HierarchicalTree), 0, "node1", "node2")]
        [InlineData(typeof(OrgChartLayout), 1, "parent", "1")]
        public void OrientationSelectTurnsTheTree(Type page, int select, string root, string child)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            // Each orientation is checked by comparing the centres of the root and one of its
            // children.
            Pick(cut, select, "topToBottom");
            Assert.True(Of(cut, root).CY < Of(cut, child).CY);
            Pick(cut, select, "bottomToTop");
            Assert.True(Of(cut, root).CY > Of(cut, child).CY);
            Pick(cut, select, "leftToRight");
            Assert.True(Of(cut, root).CX < Of(cut, child).CX);
            Pick(cut, select, "rightToLeft");
            Assert.True(Of(cut, root).CX > Of(cut, child).CX);
            AssertNoOverlap(Boxes(cut));
        }

        [Fact]
        public void AlignmentAndMarginInputsPlaceTheTreeInTheDiagram()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(Pages.HierarchicalTree));
            // the tree is wider than the diagram from top to bottom, narrower from left to right
            Pick(cut, 0, "leftToRight");
            Pick(cut, 1, "bottomToTop");   // Left
            // Left alignment puts the leftmost edge at the left margin of 50.
            Assert.Equal(50, Boxes(cut).Min(b => b.X));
            Pick(cut, 1, "rightToLeft");   // Right: 900 less the right margin
            Assert.Equal(850, Boxes(cut).Max(b => b.X + b.W));
            Pick(cut, 0, "topToBottom");
            Pick(cut, 2, "leftToRight");   // Bottom: 800 less the bottom margin
            Assert.Equal(750, Boxes(cut).Max(b => b.Y + b.H));
            // Raising the bottom margin to 80 moves the bottom edge to 800 - 80 = 720.
            cut.FindAll("input[type=number]")[4].Change("80");   // bottom margin
            Assert.Equal(720, Boxes(cut).Max(b => b.Y + b.H));
            Pick(cut, 2, "topToBottom");   // Top
            cut.FindAll("input[type=number]")[3].Change("120");   // top margin
            // Top alignment puts the top edge at the new top margin.
            Assert.Equal(120, Boxes(cut).Min(b => b.Y));
        }

        [Fact]
        public void AlignmentPlacesATreeLargerThanTheRoom()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(Pages.HierarchicalTree));
            // In every orientation, Left, Center and Right must place the tree at three different
            // left edges.
            foreach (var orientation in new[] { "topToBottom", "bottomToTop", "leftToRight", "rightToLeft" })
            {
                Pick(cut, 0, orientation);
                var lefts = new[] { "bottomToTop", "leftToRight", "rightToLeft" }.Select(h =>   // Left, Center, Right
                {
                    Pick(cut, 1, h);
                    return Boxes(cut).Min(b => b.X);
                }).ToList();
                Assert.Equal(3, lefts.Distinct().Count());
            }
            // from top to bottom the tree (820 wide) is wider than the room (800): centred, or its right edge at 850
            Pick(cut, 0, "topToBottom");
            // The loop ended on Right, which is still in force, so the right edge lands at 850.
            Assert.Equal(850, Boxes(cut).Max(b => b.X + b.W));
            Pick(cut, 1, "leftToRight");
            // Centred: the room runs from 50 to 850 with its centre at 450, so an 820-wide tree
            // starts at 450 - 410 = 40.
            Assert.Equal(40, Boxes(cut).Min(b => b.X));
        }

        [Fact]
        public void OrgChartSubtreeAndRowsSelectsRearrangeTheLeaves()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(OrgChartLayout));
            // the Assistant Manager sits between the General Manager and the department managers
            Assert.InRange(Of(cut, "11").CY, Of(cut, "2").CY, Of(cut, "1").CY);
            // leaves start in a column below their manager
            Assert.Equal(Of(cut, "3").CX, Of(cut, "4").CX);
            Assert.NotEqual(Of(cut, "3").CY, Of(cut, "4").CY);
            // Select 4 chooses how a manager's leaves are arranged, and select 5 chooses how many
            // rows they take.
            Pick(cut, 4, "Pattern6Select");   // horizontal, balanced: HR's three in two rows
            Assert.Equal(Of(cut, "3").CY, Of(cut, "4").CY);
            Assert.NotEqual(Of(cut, "4").CY, Of(cut, "5").CY);
            Pick(cut, 4, "Pattern7Select");   // horizontal, centred: one row
            Assert.Equal(Of(cut, "4").CY, Of(cut, "5").CY);
            Pick(cut, 5, "2");   // two rows: Marketing's four in two rows of two
            Assert.Equal(Of(cut, "17").CY, Of(cut, "18").CY);
            Assert.Equal(Of(cut, "20").CY, Of(cut, "21").CY);
            Assert.NotEqual(Of(cut, "17").CY, Of(cut, "20").CY);
            // Rows of two line up, with 17 above 20 in the same column.
            Assert.Equal(Of(cut, "17").CX, Of(cut, "20").CX);
            AssertNoOverlap(Boxes(cut));
        }

        [Fact]
        public void OrgChartLinesRunBesideTheBoxesIntoEachChild()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(OrgChartLayout));
            AssertNoLineThroughABox(cut);
            // Trainers, stacked left of HR's line, is entered from its side facing that line (the fourth line leads to it)
            var trainers = Of(cut, "3");
            // Lines are listed in connector order, and the fourth one ends at the middle of the
            // right edge of Trainers.
            Assert.Equal((trainers.X + trainers.W, trainers.CY), Lines(cut)[3][^1]);
            // Each pattern is applied on top of the settings left by the one before.
            for (int p = 1; p <= 9; p++)
            {
                Pick(cut, 4, "Pattern" + p + "Select");
                AssertNoLineThroughABox(cut);
            }
            foreach (var rows in new[] { "2", "3", "4", "0" })
            {
                Pick(cut, 5, rows);
                AssertNoLineThroughABox(cut);
            }
            // A second page is rendered into the same context and replaces cut.
            cut = Render(ctx, typeof(Pages.Layout.OrgChartRows));
            foreach (var rows in new[] { "2", "3", "0" })
            {
                Pick(cut, 0, rows);
                // Four nodes are added for each rows setting, so every check sees a larger block
                // than the one before.
                for (int i = 0; i < 4; i++) cut.Find("button").Click();
                AssertNoLineThroughABox(cut);
            }
        }

        [Fact]
        public void TreeLinesEndInLegsOfHalfTheLevelGap()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(Pages.HierarchicalTree));
            foreach (var line in Lines(cut))
            {
                // Four corners make a leg out of the parent, a run across and a leg into the
                // child.
                Assert.Equal(4, line.Count);
                // Each leg is 15 long, half of a 30 level gap.
                Assert.Equal(15, Math.Abs(line[1].Y - line[0].Y));
                Assert.Equal(15, Math.Abs(line[3].Y - line[2].Y));
            }
            AssertNoLineThroughABox(cut);
        }

        [Fact]
        public void OrgChartFixedNodeKeepsItsPlaceAndOutline()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(OrgChartLayout));
            // Select 0 picks the fixed node, and Node1 fixes node 3, outlined in red.
            Pick(cut, 0, "Node1");
            var trainers = Of(cut, "3");
            Assert.Equal("Red", trainers.Stroke);
            var board = Of(cut, "parent");
            Pick(cut, 1, "topToBottom");
            // Turning the tree moves the parent node but leaves node 3's box unchanged.
            Assert.Equal(trainers, Of(cut, "3"));
            Assert.NotEqual(board.CY, Of(cut, "parent").CY);
            Pick(cut, 0, "Node2");
            // Choosing Node2 frees node 3, which goes back to black, and fixes node 5 instead.
            Assert.Equal("black", Of(cut, "3").Stroke);
            Assert.Equal("Red", Of(cut, "5").Stroke);
        }

        [Fact]
        public void OrgChartRowsAddNodeJoinsTheRowsBlock()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(Pages.Layout.OrgChartRows));
            cut.Find("button").Click();
            cut.Find("button").Click();
            var boxes = Boxes(cut);
            // Four nodes: node0 and its three children.
            Assert.Equal(4, boxes.Count);
            Assert.All(boxes, b => Assert.Equal((150, 50), (b.W, b.H)));
            // three children in two rows: node1 and node2 side by side, node3 below
            Assert.Equal(Of(cut, "node1").CY, Of(cut, "node2").CY);
            Assert.True(Of(cut, "node3").CY > Of(cut, "node1").CY);
            Pick(cut, 0, "0");   // no rows: the children on both sides of node0
            Assert.True(Of(cut, "node1").CX < Of(cut, "node0").CX && Of(cut, "node3").CX > Of(cut, "node0").CX);
            AssertNoOverlap(Boxes(cut));
        }

        [Fact]
        public void MindMapLocalAddNodeAddsALabelledLeafAndLaysOutAgain()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(MindMapLocal));
            AssertNoOverlap(Boxes(cut));
            // the map spreads from node1, the top of the tree: node2 to its right, node3 to its left
            Assert.True(Of(cut, "node2").CX > Of(cut, "node1").CX);
            Assert.True(Of(cut, "node3").CX < Of(cut, "node1").CX);
            cut.Find("input[value=AddNode]").Click();
            // AddNode adds node18 as a leaf to the right of node17.
            var leaf = Of(cut, "node18");
            Assert.Contains("node18", cut.Find("g[id=node18]").TextContent);
            Assert.True(leaf.CX > Of(cut, "node17").CX);
            // There is one more connector, joining the new leaf.
            Assert.Equal(17, cut.FindAll(".e-connector").Count);
            AssertNoOverlap(Boxes(cut));
            // a second click adds node19 and connector18, not a second node18
            cut.Find("input[value=AddNode]").Click();
            Assert.Equal(19, Boxes(cut).Select(b => b.Id).Distinct().Count());
            Assert.Equal(18, cut.FindAll(".e-connector").Select(g => g.Id).Distinct().Count());
            Assert.Contains("node19", cut.Find("g[id=node19]").TextContent);
        }
    }
}
