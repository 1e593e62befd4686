/*
 * Drives the diagram sample pages through bUnit and checks the SVG markup and the SfDiagramWasm
 * instance they produce. Each test makes its own BunitContext and renders one page. It then works
 * that page's selects, check boxes, number inputs and buttons as a user would, and compares
 * attributes, element counts or whole drawings found by CSS selector. Controls are picked by their
 * position among the rendered elements, so the indices in the test data depend on the order of the
 * page's controls. The Drawn helper lets a drawing taken before Save be compared with the one
 * after Load.
 */
using System.Linq;
using Regex = System.Text.RegularExpressions.Regex;
using AngleSharp.Dom;
using Bunit;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Pages.Nodes;
using WasmNativeImplementation.Pages.Nodes.Annotation;
using PortPage = WasmNativeImplementation.Pages.Nodes.Port.Port;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    [Collection("SelectedItems")]
    public class NodeTests
    {
        [Fact]
        public void FlowShapesPageDrawsEachFlowShapeWithItsKindAndStyle()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<FlowShapesSample>();
            var nodes = cut.FindAll(".e-node");
            // The page must draw exactly 29 nodes; index 28 below is the last of them, so this
            // count also keeps that index valid.
            Assert.Equal(29, nodes.Count);
            // The figure carries the node's top-left corner and size, so x and y are the centre
            // less half the size: 700 − 25 = 675 and 900 − 25 = 875.
            var figure = nodes[28].QuerySelector(".e-figure");
            // node29: fifth in the fifth row, 50 wide, centred at (700, 900)
            Assert.Equal("675,875,50,50", string.Join(",", new[] { "x", "y", "width", "height" }.Select(figure.GetAttribute)));
            // The path under the figure is the drawn outline; fill, stroke, dash pattern and
            // opacity are compared as one tuple so a failure reports all four at once.
            var rect = figure.QuerySelector("path");
            Assert.Equal(("#19aa8d", "#ff2020", "2,2", "0.9"),
                (rect.GetAttribute("fill"), rect.GetAttribute("stroke"), rect.GetAttribute("stroke-dasharray"), rect.GetAttribute("opacity")));
        }

        /// <summary>
        /// Returns the first .e-annotation under the node's group; Find throws when there is none,
        /// so tests expecting a label to vanish use FindAll instead.
        /// </summary>
        static IElement Label(IRenderedComponent<LabelWithSize> cut, string node) => cut.Find($"g#{node} .e-annotation");

        /// <summary>
        /// An offset x of 0 puts the label's centre on node3's left edge at 412.5, so a 75-wide
        /// label box starts at 412.5 − 37.5 = 375; Top alignment puts the label's top on the node
        /// centre, y 100.
        /// </summary>
        [Theory]
        // #properties selects in order: 1 label width, 3 node width, 5 min width, 9 offset x, 11 fill, 12 text align,
        // 14 overflow, 15 wrapping, 16 vertical alignment, 18 font, 19 font size
        // node3 is 75 by 75 at (450, 100); its label wraps within 75 and is clipped at 75 high
        [InlineData(1, "100", "width=\"100\"")]
        [InlineData(9, "0", "<rect x=\"375\"")]
        [InlineData(11, "Red", "fill=\"Red\"")]
        [InlineData(12, "Right", "text-anchor=\"end\"")]
        [InlineData(14, "Ellipsis", "...</tspan>")]
        [InlineData(15, "NoWrap", ">The text e</tspan></text>")]
        [InlineData(16, "Top", "y=\"100\" width")]
        [InlineData(18, "Verdana", "font-family=\"Verdana\"")]
        [InlineData(19, "20", "font-size=\"20\"")]
        public void LabelControlsChangeTheSelectedNodesFirstLabel(int control, string value, string drawn)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            // Option 3 makes node3 the target of the property controls; until a node is picked the
            // controls change nothing.
            cut.Find("#selectionOption").Change("3");
            // The fragment must be absent before the change, so a case cannot pass on markup that
            // was already drawn.
            Assert.DoesNotContain(drawn, Label(cut, "node3").OuterHtml);
            // The index counts every select inside #properties, so adding or reordering selects on
            // the page shifts all these numbers.
            cut.FindAll("#properties select")[control].Change(value);
            Assert.Contains(drawn, Label(cut, "node3").OuterHtml);
        }

        [Theory]
        // node width, then min width clamps it; "undefined" is the default size and moves the node to y 150
        [InlineData(3, "120", "x=\"390\" y=\"62.5\" width=\"120\"")]
        [InlineData(3, "undefined", "x=\"425\" y=\"112.5\" width=\"50\"")]
        [InlineData(5, "200", "width=\"200\"")]
        public void SizeControlsChangeTheSelectedNode(int control, string value, string drawn)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            cut.Find("#selectionOption").Change("3");
            cut.FindAll("#properties select")[control].Change(value);
            // Only node3's own rect is matched; its x is the centre less half the width: 450 − 60
            // = 390 for width 120 and 450 − 25 = 425 for width 50.
            Assert.Contains(drawn, cut.Find("g#node3 rect").OuterHtml);
        }

        [Fact]
        public void LabelButtonsRotateHideAndRestyle()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            // before a node is picked the controls change nothing
            cut.Find("input[type=number]").Change("45");
            cut.FindAll("#properties select")[11].Change("Red");
            // No transform on node3's group shows that neither the angle nor the fill reached any
            // node.
            Assert.Null(cut.Find("g#node3").GetAttribute("transform"));
            cut.Find("#selectionOption").Change("3");
            cut.Find("input[type=number]").Change("45");
            // rotate(angle cx cy) turns the group about node3's centre, 450, 100, so the node
            // turns in place.
            Assert.Equal("rotate(45 450 100)", cut.Find("g#node3").GetAttribute("transform"));
            // a cleared box leaves the angle as it is
            cut.Find("input[type=number]").Change("");
            Assert.Equal("rotate(45 450 100)", cut.Find("g#node3").GetAttribute("transform"));
            // Bold and Italic are separate buttons, and both attributes must show after the two
            // clicks on the same label.
            cut.Find("input[value=Bold]").Click();
            cut.Find("input[value=Italic]").Click();
            Assert.Contains("font-weight=\"bold\" font-style=\"italic\"", Label(cut, "node3").InnerHtml);
            // Unticking the first check box removes node3's label from the markup altogether,
            // which is why FindAll and not Find checks it.
            cut.Find("input[type=checkbox]").Change(false);
            Assert.Empty(cut.FindAll("g#node3 .e-annotation"));
            // UpdateStyle always restyles node4's first label
            cut.Find("button").Click();
            // node3 is still the selected node here, yet the button's fill and stroke land on
            // node4's label.
            Assert.Contains("fill=\"orange\" stroke=\"blue\"", Label(cut, "node4").InnerHtml);
            Assert.Contains("text-anchor=\"start\"", Label(cut, "node4").InnerHtml);
        }

        /// <summary>The drawing without the renderer's event handler ids.</summary>
        static string Drawn<T>(IRenderedComponent<T> cut) where T : Microsoft.AspNetCore.Components.IComponent => Regex.Replace(cut.Find(".e-diagram").InnerHtml, @" blazor:[\w:]+=""\w*""", "");

        [Fact]
        public void SaveThenLoadRestoresTheNodesWithTheirShapeKinds()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<LabelWithSize>();
            // This snapshot is the reference that Load must bring back exactly.
            var before = Drawn(cut);
            cut.Find("input[value=Save]").Click();
            // After Save, the node at option 0 is picked and its width set to 200 and its fill to
            // Red; Load must undo both.
            cut.Find("#selectionOption").Change("0");
            cut.FindAll("#properties select")[3].Change("200");
            cut.FindAll("#properties select")[11].Change("Red");
            cut.Find("input[value=Load]").Click();
            Assert.Equal(before, Drawn(cut));
            // Markup alone does not show which shape class a node holds, so the node objects are
            // checked too: node 0 must come back as a Path and node 1 as a FlowShape of kind
            // Terminator.
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            Assert.IsType<Path>(nodes[0].Shape);
            Assert.Equal(FlowShapes.Terminator, Assert.IsType<FlowShape>(nodes[1].Shape).Shape);
        }

        [Fact]
        public void ImagePageDrawsItsImagesAlignedAndScaled()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<ImageNode1>();
            // One image element per image node, in markup order, each with its own alignment and
            // scaling written as an SVG preserveAspectRatio value.
            Assert.Equal(new[] { "xMidYMid meet", "xMidYMin slice", "xMaxYMin meet", "xMinYMin slice" },
                cut.FindAll("image").Select(image => image.GetAttribute("preserveAspectRatio")));
        }
    
        /// <summary>
        /// The port's 20-wide box gives x 350 − 10 = 340; an offset x of 0 moves its centre to
        /// node1's left edge at 250, so x becomes 240.
        /// </summary>
        [Theory]
        // node1 is 100 by 100 at (300, 100); its 20 by 20 port sits on (350, 100). #properties selects in order:
        // 0 offset x, 2 vertical alignment, 4 fill, 7 width, 9 shape, 10 opacity
        [InlineData(0, "0", "x=\"240\"")]
        [InlineData(2, "Top", "y=\"100\"")]
        [InlineData(4, "Blue", "fill=\"Blue\"")]
        [InlineData(7, "30", "width=\"30\"")]
        [InlineData(9, "Circle", "<ellipse")]
        [InlineData(9, "Custom", "d=\"M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z\"")]
        [InlineData(10, "0.5", "opacity=\"0.5\"")]
        public void PortControlsChangeTheFirstNodesPort(int control, string value, string drawn)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<PortPage>();
            // Find takes the first .e-port under node1, so every case acts on and checks the
            // original port.
            Assert.DoesNotContain(drawn, cut.Find("#node1 .e-port").OuterHtml);
            cut.FindAll("#properties select")[control].Change(value);
            Assert.Contains(drawn, cut.Find("#node1 .e-port").OuterHtml);
        }

        [Fact]
        public void PortButtonsAndVisibilityBoxesAddRemoveShowAndHidePorts()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<PortPage>();
            cut.Find("input[value=Add-Port]").Click();
            // the new port sits 0.3 of the node's height below it
            Assert.Equal(new[] { "340", "294" }, cut.FindAll("#node1 .e-port").Select(port => port.GetAttribute("x")));
            // The original port stays first at x 340 and the added one is second, with y 174.
            Assert.Equal("174", cut.FindAll("#node1 .e-port")[1].GetAttribute("y"));
            cut.Find("input[value=Remove-Port]").Click();
            // Remove-Port takes the original port off: the one left is the added port at x 294.
            Assert.Equal("294", cut.Find("#node1 .e-port").GetAttribute("x"));
            // the boxes act on the first port of the selected node: with none selected, on none
            var boxes = cut.FindAll("input[type=checkbox]");
            // No node is selected yet, so unticking the first box leaves node1's port drawn.
            boxes[0].Change(false);
            Assert.Single(cut.FindAll("#node1 .e-port"));
            // Clicking node5's group selects it, which gives the boxes a port to act on.
            cut.Find("g#node5").Click();
            boxes[0].Change(false);
            Assert.Empty(cut.FindAll("#node5 .e-port"));
            // Box 0 shows the port when ticked, while box 1 works the other way round and hides it
            // when ticked.
            boxes[0].Change(true);
            Assert.Single(cut.FindAll("#node5 .e-port"));
            cut.FindAll("input[type=checkbox]")[1].Change(true);
            Assert.Empty(cut.FindAll("#node5 .e-port"));
            // with node1's last port removed, the port controls have nothing to change
            cut.Find("input[value=Remove-Port]").Click();
            // Select 4 is the port fill; with no port left on node1 it draws nothing.
            cut.FindAll("#properties select")[4].Change("Blue");
            Assert.Empty(cut.FindAll("#node1 .e-port"));
        }

        [Fact]
        public void ClipboardCopiesPastesAndCutsTheSelectedNode()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<PortPage>();
            // The list is read again after each click, and the counts below rely on it growing and
            // shrinking with the buttons.
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            cut.Find("input[value=Paste]").Click();              // nothing copied yet
            Assert.Equal(5, nodes.Count);
            cut.Find("g#node5").Click();
            cut.Find("input[value=Copy]").Click();
            cut.Find("input[value=Paste]").Click();
            // The pasted node is appended after the five starting nodes, at index 5.
            var copy = nodes[5];
            Assert.NotEqual("node5", copy.ID);
            // Paste moves the copy 10 along each axis from node5's position.
            Assert.Equal((410, 310), (copy.OffsetX, copy.OffsetY));
            // The copy keeps node5's label text under a generated id; the attribute selector
            // matches that id whatever characters it holds, where #id would need a valid CSS name.
            Assert.Equal("node5", cut.Find($"g[id='{copy.ID}'] .e-annotation").TextContent.Trim());
            cut.Find("g#node5").Click();
            cut.Find("input[value=Cut]").Click();
            // Cut removes node5's group from the drawing, leaving five nodes.
            Assert.Empty(cut.FindAll("g#node5"));
            cut.Find("input[value=Paste]").Click();
            // Paste after Cut puts the cut node back from the clipboard: five plus one gives 6.
            Assert.Equal(6, nodes.Count);
            // a connector too: connector1 runs from (100, 10) to (200, 100)
            cut.Find("g#connector1").Click();
            cut.Find("input[value=Copy]").Click();
            cut.Find("input[value=Paste]").Click();
            var connectors = cut.FindComponent<SfDiagramWasm>().Instance.Connectors;
            var (from, to) = (connectors[1].SourcePoint, connectors[1].TargetPoint);
            // Both ends of the pasted connector move by the same 10, 10: (100, 10) becomes (110,
            // 20) and (200, 100) becomes (210, 110).
            Assert.Equal((110d, 20d, 210d, 110d), (from.X, from.Y, to.X, to.Y));
            cut.Find("g#connector1").Click();
            cut.Find("input[value=Cut]").Click();
            // Cutting connector1 leaves only the pasted copy in the collection.
            Assert.Single(connectors);
        }

        [Fact]
        public void PortSaveThenLoadRestoresNodesPortsAndGroup()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<PortPage>();
            var before = Drawn(cut);
            cut.Find("input[value=Save]").Click();
            // Both the Circle shape from select 9 and the extra port come after Save, so Load must
            // remove both.
            cut.FindAll("#properties select")[9].Change("Circle");
            cut.Find("input[value=Add-Port]").Click();
            cut.Find("input[value=Load]").Click();
            Assert.Equal(before, Drawn(cut));
            // Besides matching the drawing, the node at index 4 must come back as a Group and not
            // as a plain node.
            Assert.IsType<Group>(cut.FindComponent<SfDiagramWasm>().Instance.Nodes[4]);
        }

        [Fact]
        public void CloneButtonsAddCopiesUnderFreshIds()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<ClonningSample>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            cut.Find("input[value=CloneNode]").Click();
            // CloneNode appends its copy after the four starting nodes, at index 4.
            var clone = diagram.Nodes[4];
            Assert.NotEqual("node6", clone.ID);
            // Equal path data shows the clone carries node6's geometry under a new id.
            Assert.Equal(cut.Find("g#node6 .e-figure path").GetAttribute("d"), cut.Find($"g[id='{clone.ID}'] .e-figure path").GetAttribute("d"));
            // the clone has its own style: only it turns red
            cut.Find("input[value=Chahngenodeshape]").Click();
            // After the restyle only the clone is Red; node6's fill stays white, so the two do not
            // share one style.
            Assert.Equal("Red", cut.Find($"g[id='{clone.ID}'] .e-figure path").GetAttribute("fill"));
            Assert.Equal("white", cut.Find("g#node6 .e-figure path").GetAttribute("fill"));
            // CloneGroup appends two child copies at 5 and 6 and then the group at 7.
            cut.Find("input[value=CloneGroup]").Click();
            var group = Assert.IsType<Group>(diagram.Nodes[7]);
            // Children names the cloned members by their new ids rather than node4 and node5.
            Assert.Equal(new[] { diagram.Nodes[5].ID, diagram.Nodes[6].ID }, group.Children);
            // drawn around its cloned children: node4's and node5's boxes
            Assert.Equal("50,150,400,200", string.Join(",", new[] { "x", "y", "width", "height" }.Select(cut.Find($"g[id='{group.ID}'] rect").GetAttribute)));
            cut.Find("input[value=CloneConnector]").Click();
            Assert.Equal(2, diagram.Connectors.Count);
            Assert.NotEqual("connector1", diagram.Connectors[1].ID);
            // Only the start of the cloned connector's path is checked, which is where it begins
            // and its first segment.
            Assert.StartsWith("M100 100 L200 100", cut.Find($"g[id='{diagram.Connectors[1].ID}'] path").GetAttribute("d"));
        }

        [Fact]
        public void RestyleButtonsTurnTheOriginalsRedBeforeAnyCloneAndTheGroupCloneAfter()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<ClonningSample>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            // With no clone yet, the restyle button reds node6 itself.
            cut.Find("input[value=Chahngenodeshape]").Click();
            Assert.Equal("Red", cut.Find("g#node6 .e-figure path").GetAttribute("fill"));
            // in on-screen order: node6's clone is at 4, node4's and node5's at 5 and 6, the group's at 7
            cut.Find("input[value=CloneNode]").Click();
            cut.Find("input[value=CloneGroup]").Click();
            cut.Find("input[value=Changegroup]").Click();
            // Changegroup reds only the group clone at index 7: the child clone at 6 and the node
            // at 3 keep other fills.
            Assert.Equal("Red", diagram.Nodes[7].Style.Fill);
            Assert.NotEqual("Red", diagram.Nodes[6].Style.Fill);
            Assert.NotEqual("Red", diagram.Nodes[3].Style.Fill);
        }

        [Fact]
        public void CollectionButtonsLeaveTheDiagramWithoutTheirItem()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<CollectionChanges>();
            // Rows are counted over every tr in #properties, and each row holds its own buttons,
            // found by their value text.
            void Click(int row, string button) => cut.FindAll("#properties tr")[row].QuerySelector($"input[value={button}]").Click();
            var before = Drawn(cut);
            // no node or connector picked yet
            Click(4, "Add");
            // Row 5 adds connector labels, and nothing is picked in the connector list yet.
            Click(5, "Add");
            // "Connector 4" while three connectors exist picks none
            cut.FindAll("select")[1].Change("3");
            Click(5, "Add");
            // node1 has no gradient for the stops to go in
            cut.FindAll("select")[0].Change("0");
            // Row 7 adds gradient stops, and node1, now picked, has no gradient to hold them.
            Click(7, "Add");
            // Every click above must leave the drawing exactly as rendered, so each one is a
            // no-op.
            Assert.Equal(before, Drawn(cut));
            // no label left to remove or replace
            Click(4, "Clear");
            Click(4, "Remove");
            Click(4, "SetItem");
            // node1 starts without labels, and Clear, Remove and SetItem must leave it without
            // any.
            Assert.Empty(cut.FindAll("g#node1 .e-annotation"));
        }

        [Fact]
        public void CollectionPageDrawsDefaultsGradientsAndTemplate()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<CollectionChanges>();
            Assert.Equal("yellow", cut.Find("g#node1 rect").GetAttribute("fill"));
            // node3's fill refers to a gradient by url instead of naming a colour; its stops
            // follow in markup order.
            Assert.StartsWith("url(#", cut.Find("g#node3 rect").GetAttribute("fill"));
            Assert.Equal(new[] { "white", "violet" }, cut.FindAll("g#node3 radialGradient stop").Select(stop => stop.GetAttribute("stop-color")));
            Assert.Equal(new[] { "white", "#6BA5D7" }, cut.FindAll("g#node4 linearGradient stop").Select(stop => stop.GetAttribute("stop-color")));
            // node2's content comes from a template: its text and the path inside its nested svg.
            Assert.Contains("aadsfasdfasdfa", cut.Find("g#node2").TextContent);
            Assert.Equal("green", cut.Find("g#node2 svg path").GetAttribute("fill"));
        }

        [Theory]
        // rows of #properties: 2 nodes, 3 connectors, 4 node labels, 5 connector labels, 6 ports, 7 gradient stops;
        // the labels, ports and stops rows act on the node or connector picked in the lists. Counted after Add and
        // Remove; SetItem puts in the item drawn as setItem, Reset puts a new collection in its place
        [InlineData(2, ".e-node", 5, 4, "g#node9", 1)]
        [InlineData(3, ".e-connector", 4, 3, "g#connector6", 1)]
        [InlineData(4, "g#node1 .e-annotation", 2, 1, "g#annotation1", 2)]
        [InlineData(5, "g#connector1 .e-annotation", 2, 1, "g#annotation1", 2)]
        [InlineData(6, "g#node1 .e-port", 5, 4, "g#node1 svg[x='44'][y='294'] .e-port", 2)]
        [InlineData(7, "g#node3 stop", 3, 2, "g#node3 stop[offset='25%']", 2)]
        public void CollectionButtonsChangeTheDrawnDiagram(int row, string drawn, int added, int removed, string setItem, int reset)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<CollectionChanges>();
            // Gradient stops need a node that has a gradient, so row 7 picks option 2 (node3); the
            // other rows pick the first node and the first connector.
            cut.FindAll("select")[0].Change(row == 7 ? "2" : "0");
            cut.FindAll("select")[1].Change("0");
            void Click(string button) => cut.FindAll("#properties tr")[row].QuerySelector($"input[value={button}]").Click();
            Click("Add");
            // The counts are read from the drawing. For row 2, one Add gives 5 nodes and one
            // Remove brings them to 4.
            Assert.Equal(added, cut.FindAll(drawn).Count);
            Click("Remove");
            Assert.Equal(removed, cut.FindAll(drawn).Count);
            // The setItem selector must match nothing before SetItem, so a match afterwards proves
            // that item is new.
            Assert.Empty(cut.FindAll(setItem));
            Click("SetItem");
            Assert.NotEmpty(cut.FindAll(setItem));
            // Reset swaps in a fresh collection of the reset size, and the item put in by SetItem
            // goes with the old one.
            Click("Reset");
            Assert.Equal(reset, cut.FindAll(drawn).Count);
            Assert.Empty(cut.FindAll(setItem));
            // Clear leaves no item of the row's kind drawn.
            Click("Clear");
            Assert.Empty(cut.FindAll(drawn));
        }

        [Fact]
        public void GradientListReplacesTheSelectedNodesGradient()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<CollectionChanges>();
            cut.FindAll("select")[0].Change("0");
            // The third select sets the gradient kind of the node picked in the first, node1 here.
            cut.FindAll("select")[2].Change("radial");
            Assert.Single(cut.FindAll("g#node1 radialGradient"));
            // Each choice is checked by its own element kind, so exactly one linearGradient must
            // be under node1 after the switch.
            cut.FindAll("select")[2].Change("linear");
            Assert.Single(cut.FindAll("g#node1 linearGradient"));
        }

        [Fact]
        public void BasicShapesDockEachConnectorOnItsShape()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<BasicShapesConnectorDocking>();
            // Fifteen nodes are drawn, and node2 is drawn as an ellipse.
            Assert.Equal(15, cut.FindAll(".e-node").Count);
            Assert.Single(cut.FindAll("g#node2 ellipse"));
            // connector0 runs from (200, 200) into node1's right side at (125, 100)
            Assert.EndsWith("L125 100", cut.Find("g#connector0 path").GetAttribute("d"));
            // This snapshot is the reference Load must restore.
            var before = Drawn(cut);
            cut.Find("input[value=Save]").Click();
            // The offset is changed on the node object directly, not through a control, and Load
            // must still bring back the saved drawing.
            cut.FindComponent<SfDiagramWasm>().Instance.Nodes[0].OffsetX = 300;
            cut.Find("input[value=Load]").Click();
            Assert.Equal(before, Drawn(cut));
        }
    
        /// <summary>
        /// A box of −1 ticks nothing. Cancel Edit keeps the old text label1 even after new text is
        /// typed.
        /// </summary>
        [Theory]
        // check boxes: 0 Page Editable, 1 Node Editable (acts on the selected node), 3 Cancel Edit
        [InlineData("node1", -1, "edited")]
        [InlineData("connector2", -1, "edited")]
        [InlineData("node1", 3, "label1")]
        public void StartTextEditEditsTheSelectedItemsFirstLabel(string item, int box, string label)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<TextEditing>();
            // Ticking happens before the item is clicked, so it is in force when starttextedit
            // opens the editor.
            if (box >= 0) cut.FindAll("input[type=checkbox]")[box].Change(true);
            cut.Find($"g#{item}").Click();
            cut.Find("input[value=starttextedit]").Click();
            // Changing the textarea commits the text and closes the editor, which is why no
            // textarea is left next.
            cut.Find("textarea").Change("edited");
            Assert.Empty(cut.FindAll("textarea"));
            // Both a node and a connector take the edit in their first label.
            Assert.Equal(label, cut.Find($"g#{item} .e-annotation").TextContent.Trim());
        }

        [Fact]
        public void ALabelOfSevenCharactersShowsWhole()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<TextEditing>();
            // A double-click on node2 opens the editor without the starttextedit button.
            cut.Find("g#node2").DoubleClick();
            cut.Find("textarea").Change("Seven77");
            Assert.Equal("Seven77", cut.Find("g#node2 .e-annotation").TextContent.Trim());
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void UntickedEditableBoxesKeepTheEditorShut(int box)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<TextEditing>();
            // node2 is selected before the box is unticked, so only the box keeps the editor shut.
            cut.Find("g#node2").Click();
            cut.FindAll("input[type=checkbox]")[box].Change(false);
            cut.Find("input[value=starttextedit]").Click();
            Assert.Empty(cut.FindAll("textarea"));
            // ticked again, editing works again
            cut.FindAll("input[type=checkbox]")[box].Change(true);
            // With the box ticked again, the same button opens exactly one editor.
            cut.Find("input[value=starttextedit]").Click();
            Assert.Single(cut.FindAll("textarea"));
        }
    
        [Fact]
        public void SelectedNodeShowsTheUserHandlesWithTheirCursorsAndTemplate()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SelectedItem>();
            // User handles are drawn only for a selection, so none show before a click.
            Assert.Empty(cut.FindAll(".e-userhandle"));
            cut.Find("g#node1").Click();
            Assert.Equal("brown", cut.Find("#handle1 path").GetAttribute("fill"));
            // Each handle's cursor is written as an inline style on its own element.
            Assert.Equal("cursor:crosshair", cut.Find("#handle1").GetAttribute("style"));
            Assert.Single(cut.FindAll("#handle2 image"));
            // The selected node's group also gets a grabbing cursor.
            Assert.Equal("cursor:-webkit-grabbing", cut.Find("g#node1").GetAttribute("style"));
            // the template handle holds the page's Button2, which widens the first node by 20
            cut.Find("#handle4 input[value=Button2]").Click();
            // node1 is 50 wide at first, so one click of Button2 gives 50 + 20 = 70.
            Assert.Equal("70", cut.Find("g#node1 rect").GetAttribute("width"));
        }

        [Theory]
        // boxes: 1 Rotate, 11 ConnectorTargetThumb, 13 None
        [InlineData(1, "node1", "#Rotate")]
        [InlineData(11, "connector0", "#ConnectorTargetThumb")]
        [InlineData(13, "node1", ".e-selector-thumbs *")]
        public void TickedSelectorBoxesHideTheirHandles(int box, string item, string handles)
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SelectedItem>();
            // The item is selected first, so the handle shows before its box is ticked.
            cut.Find($"g#{item}").Click();
            Assert.NotEmpty(cut.FindAll(handles));
            // Ticking a box hides its handle and unticking brings it back; box 13 clears every
            // element in the selector's thumbs.
            cut.FindAll("input[type=checkbox]")[box].Change(true);
            Assert.Empty(cut.FindAll(handles));
            cut.FindAll("input[type=checkbox]")[box].Change(false);
            Assert.NotEmpty(cut.FindAll(handles));
        }

        [Fact]
        public void CloneHandleAddsAShiftedCopyAndSelectsIt()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<SelectedItem>();
            var diagram = cut.FindComponent<SfDiagramWasm>().Instance;
            cut.Find("g#node1").Click();
            // A MouseDown on handle1 clones the selection; the copy alone is selected and the node
            // count goes from 3 to 4.
            cut.Find("#handle1").MouseDown();
            var clone = Assert.Single(diagram.SelectedItems.Nodes);
            Assert.Equal((4, 110d, 110d), (diagram.Nodes.Count, clone.OffsetX, clone.OffsetY));
            Assert.NotNull(clone.ID);
            // with only a connector selected the copy is a default node, shifted by 10
            cut.Find("g#connector0").Click();
            cut.Find("#handle1").MouseDown();
            // This second copy is the fifth node, at index 4.
            Assert.Equal((5, 10d, 10d), (diagram.Nodes.Count, diagram.Nodes[4].OffsetX, diagram.Nodes[4].OffsetY));
        }
    
        [Fact]
        public void NodeConstraintBoxesShowInTheSelectorsThumbs()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<Pages.Nodes.NodeConstraints>();
            // group2's fill comes straight from the page's data, before any box is touched.
            Assert.Equal("yellow", cut.Find("g#group2 rect").GetAttribute("fill"));
            cut.Find("g#node3").Click();
            // A selected node shows nine thumbs with its starting constraints.
            Assert.Equal(9, cut.FindAll(".e-thumb").Count);
            // These boxes are found by their value, and unticking each one removes the thumb of
            // the same name.
            cut.Find("input[value=Rotate]").Change(false);
            cut.Find("input[value=ResizeEast]").Change(false);
            Assert.Empty(cut.FindAll("#Rotate, #ResizeEast"));
            // HideThumbs hides every thumb while ticked, and it is unticked again so it cannot
            // mask the next check.
            cut.Find("input[value=HideThumbs]").Change(true);
            Assert.Empty(cut.FindAll(".e-thumb"));
            cut.Find("input[value=HideThumbs]").Change(false);
            // EnableSelectorThumb, the first box, takes all the selector's handles away
            cut.Find("input[type=checkbox]").Change(false);
            Assert.Empty(cut.FindAll(".e-thumb"));
        }

        [Fact]
        public void ClipboardCopiesAndCutsAGroupOrSubProcessWithItsChildren()
        {
            using var ctx = new BunitContext();
            var cut = ctx.Render<PortPage>();
            var nodes = cut.FindComponent<SfDiagramWasm>().Instance.Nodes;
            cut.Find("g#group1").Click();
            cut.Find("input[value=Copy]").Click();
            cut.Find("input[value=Paste]").Click();
            // copies of node4 and node5, then the group naming them, 10 further on
            var group = Assert.IsType<Group>(nodes[7]);
            // Children holds the new ids of the child copies at 5 and 6, not node4 and node5.
            Assert.Equal(new[] { nodes[5].ID, nodes[6].ID }, group.Children);
            // Each child copy is 10 further along both axes: node4 at 100, 200 becomes 110, 210
            // and node5 at 400, 300 becomes 410, 310.
            Assert.Equal((110d, 210d, 410d, 310d), (nodes[5].OffsetX, nodes[5].OffsetY, nodes[6].OffsetX, nodes[6].OffsetY));
            // The pasted group's box is drawn from x 60, so it moves with its children.
            Assert.Equal("60", cut.Find($"g[id='{group.ID}'] rect").GetAttribute("x"));
            cut.Find("g#group1").Click();
            cut.Find("input[value=Cut]").Click();
            // Cut takes the group and both its children: eight nodes less three leaves 5.
            Assert.Empty(cut.FindAll("g#group1, g#node4, g#node5"));
            Assert.Equal(5, nodes.Count);
            // a pasted sub-process holds a copy of its child, not the original's
            var bpmn = ctx.Render<Pages.BPMN_Shapes.BPMNGroupPropertyChange>();
            // A second page is rendered in the same context; the child's offsets are kept to show
            // the original does not move.
            var child = bpmn.FindComponent<SfDiagramWasm>().Instance.Nodes[1];
            var (x, y) = (child.OffsetX, child.OffsetY);
            bpmn.Find("g#node2").Click();
            bpmn.Find("input[value=Copy]").Click();
            bpmn.Find("input[value=Paste]").Click();
            var pasted = bpmn.FindComponent<SfDiagramWasm>().Instance.Nodes;
            // The pasted sub-process lists exactly one process, and it is the id of the pasted
            // child, not the original's.
            Assert.Equal(pasted[3].ID, ((BpmnShape)pasted[4].Shape).Activity.SubProcess.Processes.Single());
            var drawn = bpmn.FindAll("g.e-node").Select(g => g.Id).ToList();
            // The child's group comes after the sub-process's in markup, and SVG paints later
            // elements over earlier ones.
            Assert.True(drawn.IndexOf(pasted[3].ID) > drawn.IndexOf(pasted[4].ID));   // the child above its sub-process
            // The original child keeps its place while its copy sits 10 further along each axis.
            Assert.Equal((x, y, x + 10, y + 10), (child.OffsetX, child.OffsetY, pasted[3].OffsetX, pasted[3].OffsetY));
        }
    }
}
