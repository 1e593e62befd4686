/*
 * Renders sample pages through BasicElementsTests.Render and checks the SVG they produce: the path
 * data inside each node's .e-figure, connector decorators, stroke attributes, view boxes and
 * resize handles. Each test changes the page's selects, checkboxes, clicks and mouse events in
 * sequence, then asserts on the re-rendered markup. Later steps build on the state left by earlier
 * ones. Circle and Diamond are unit-box path data that both node figures and decorators reuse.
 */
using System.Linq;
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WasmNativeImplementation.Pages.BPMN_Shapes;
using WasmNativeImplementation.Pages.Connectors;
using WasmNativeImplementation.Pages.Nodes;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class ShapeTests
    {
        /// <summary>
        /// Circle is two arcs of radius 0.5 between (0,0.5) and (1,0.5); Diamond joins the
        /// midpoints of the unit square's sides. Both are compared as exact strings, so the
        /// renderer's number formatting must match character for character.
        /// </summary>
        const string Circle = "M0,0.5 A0.5,0.5 0 1 1 1,0.5 A0.5,0.5 0 1 1 0,0.5 Z", Diamond = "M0.5,0 L1,0.5 L0.5,1 L0,0.5 Z";

        /// <summary>
        /// Every page goes through the one shared render helper. Its result is typed only as
        /// IComponent, so the tests check markup and never the page's members.
        /// </summary>
        static IRenderedComponent<IComponent> Render<T>(BunitContext ctx) => BasicElementsTests.Render(ctx, typeof(T));

        /// <summary>
        /// The index counts select elements in page order, so adding or reordering selects on a
        /// page shifts what each call changes. Change fires the bound handler, and the component
        /// re-renders.
        /// </summary>
        static void Select(IRenderedComponent<IComponent> cut, int index, string value) => cut.FindAll("select")[index].Change(value);

        /// <summary>The outline, then the lines, of the figure drawn for the node of that ID.</summary>
        static string[] Figure(IRenderedComponent<IComponent> cut, string id) => cut.FindAll($"#{id} .e-figure path").Select(p => p.GetAttribute("d")).ToArray();

        /// <summary>
        /// Find takes the first match and throws if none exists, so "#node1 .e-figure path" reads
        /// the outline, which is drawn before the lines.
        /// </summary>
        static string Attribute(IRenderedComponent<IComponent> cut, string selector, string name) => cut.Find(selector).GetAttribute(name);

        [Fact]
        public void BasicAndFlowShapesAreDrawnAsFiguresOfTheirKinds()
        {
            using var ctx = new BunitContext();
            // every basic shape but the rectangle and the ellipse, every flow shape but the process box: a figure each
            string[] Outlines(IRenderedComponent<IComponent> cut) => cut.FindAll(".e-node .e-figure").Select(f => string.Join("|", f.Children.Select(p => p.GetAttribute("d")))).ToArray();
            var basic = Outlines(Render<BasicShapesConnectorDocking>(ctx));
            // Thirteen distinct strings means no two of these basic shapes share a figure.
            Assert.Equal(13, basic.Distinct().Count());
            var flow = Outlines(Render<FlowShapesSample>(ctx));
            // 28 figures but 27 distinct means exactly one pair of flow shapes is drawn alike.
            Assert.Equal(28, flow.Length);
            // sequential data and sequential access storage are both the tape
            Assert.Equal(27, flow.Distinct().Count());
            Assert.Contains(Diamond, flow);
            // The diamond followed by a horizontal line across its middle at y 0.5: outline first,
            // then the line.
            Assert.Contains(Diamond + "|M0,0.5 H1", flow);
        }

        [Fact]
        public void BpmnNodesAreDrawnAsTheirKinds()
        {
            using var ctx = new BunitContext();
            var cut = Render<BPMNPropertychange>(ctx);
            Select(cut, 0, "0");
            Select(cut, 1, "Event");
            Select(cut, 2, "End");
            // An end event is a single circle, drawn with the heavier stroke width checked next.
            Assert.Equal(new[] { Circle }, Figure(cut, "node1"));
            Assert.Equal("3", Attribute(cut, "#node1 .e-figure path", "stroke-width"));
            Select(cut, 2, "Intermediate");
            // The second path is an inner circle starting at x 0.1 with radius 0.4, nested inside
            // the outer radius 0.5.
            Assert.StartsWith("M0.1,0.5 A0.4,0.4", Figure(cut, "node1")[1]);
            Select(cut, 2, "NonInterruptingStart");
            Assert.Equal("4 2", Attribute(cut, "#node1 .e-figure path", "stroke-dasharray"));
            Select(cut, 1, "Gateway");
            Select(cut, 10, "Exclusive");
            // An exclusive gateway is the diamond with an X spanning 0.35 to 0.65 on both axes.
            Assert.Equal(new[] { Diamond, "M0.35,0.35 L0.65,0.65 M0.65,0.35 L0.35,0.65" }, Figure(cut, "node1"));
            Select(cut, 1, "Activity");
            Select(cut, 4, "Task");
            Select(cut, 6, "ParallelMultiInstance");
            // The task outline starts at x 0.1 and uses arcs of radius 0.1, giving it rounded
            // corners.
            Assert.StartsWith("M0.1,0 H0.9 A0.1,0.1", Figure(cut, "node1")[0]);
            // Three vertical bars at x 0.47, 0.5 and 0.53 run from y 0.82 to 0.95 at the task's
            // foot.
            Assert.Equal("M0.47,0.82 V0.95 M0.5,0.82 V0.95 M0.53,0.82 V0.95", Figure(cut, "node1")[1]);
            // a sub-process starts collapsed, as the page's ticked box says: the + box at its foot; the task's call is not its own
            cut.FindAll("input[type=checkbox]")[0].Change(true);
            Select(cut, 4, "SubProcess");
            // The box spans x 0.42 to 0.58 and y 0.76 to 0.96, centred at the node's foot.
            Assert.StartsWith("M0.42,0.76 H0.58 V0.96 H0.42 Z", Figure(cut, "node1")[1]);
            Assert.Equal("1", Attribute(cut, "#node1 .e-figure path", "stroke-width"));
            Select(cut, 1, "DataObject");
            Select(cut, 11, "Input");
            // The data object's outline cuts its top-right corner from (0.7,0) down to (1,0.3).
            Assert.StartsWith("M0,0 H0.7 L1,0.3", Figure(cut, "node1")[0]);
            Assert.Contains("M0.1,0.1 H0.25", Figure(cut, "node1")[1]);
            Select(cut, 1, "Message");
            // The second path is a V from the top corners to the centre.
            Assert.Equal("M0,0 L0.5,0.5 L1,0", Figure(cut, "node1")[1]);
        }

        [Fact]
        public void BpmnFlowsAreDrawnAsTheirKinds()
        {
            using var ctx = new BunitContext();
            var cut = Render<BPMNConnectorPropertychange>(ctx);
            // Decorators pairs each decorator's path data with its fill. Dashes reads only the
            // connector's direct child path, so decorator strokes are ignored.
            string[] Decorators() => cut.FindAll("#connector1 .e-decorator").Select(d => d.GetAttribute("d") + " " + d.GetAttribute("fill")).ToArray();
            string Dashes() => Attribute(cut, "#connector1 > path", "stroke-dasharray");
            Select(cut, 1, "Sequence");
            Select(cut, 2, "Conditional");
            // A white diamond comes first, then a black filled arrow whose tip is at 0,0 and which
            // extends 10 back and 10 high.
            Assert.Equal(new[] { Diamond + " white", "M0 0 L-10 -5 L-10 5 Z black" }, Decorators());
            Select(cut, 2, "Default");
            Assert.Equal("M0.3,1 L0.7,0 white", Decorators()[0]);
            Select(cut, 1, "Message");
            // A message flow is dashed 4 2 and has a white circle as its first decorator.
            Assert.Equal(("4 2", Circle + " white"), (Dashes(), Decorators()[0]));
            Select(cut, 1, "Association");
            Select(cut, 3, "Directional");
            Assert.Equal("1 3", Dashes());
            // A directional association has a single open arrow, filled with none, reversed from
            // the sequence arrow.
            Assert.Equal(new[] { "M-10 -5 L0 0 L-10 5 none" }, Decorators());
            Select(cut, 3, "BiDirectional");
            // A bidirectional association gets a decorator at each end.
            Assert.Equal(2, Decorators().Length);
        }

        [Fact]
        public void PaletteDrawsNodeSymbolsWithTheDiagramsFigures()
        {
            using var ctx = new BunitContext();
            // The palette is rendered directly, not through the shared helper, because its symbols
            // are checked by position.
            var cut = ctx.Render<Pages.SymbolPalette.SymbolPalette>();
            // the first symbol is a decision, the second a document
            var symbols = cut.FindAll(".e-symbol");
            Assert.Equal(Diamond, symbols[0].QuerySelector(".e-figure path").GetAttribute("d"));
            Assert.StartsWith("M0,0 H1 V0.85 C", symbols[1].QuerySelector(".e-figure path").GetAttribute("d"));
        }

        [Fact]
        public void TemplateNodesAreDrawnByTheirTemplateAlone()
        {
            using var ctx = new BunitContext();
            var stack = Render<Pages.BasicElements.StackPanelWithNode>(ctx);
            // no box of the node's own 100 by 100 under the template, whose outer panel takes the node's yellow
            Assert.DoesNotContain("250,250,100,100", Drawing.Rects(stack));
            Assert.Equal("yellow", Attribute(stack, ".e-node rect", "fill"));
            // nor under node2's template, whose star keeps the size of its own path
            var collection = Render<CollectionChanges>(ctx);
            Assert.DoesNotContain("275,275,50,50", Drawing.Rects(collection));
            // The star's svg size comes from its path's bounds, which is why the height is
            // compared as that exact floating-point string.
            Assert.Equal(("60", "57.06299999999999"), (Attribute(collection, "#node2 svg", "width"), Attribute(collection, "#node2 svg", "height")));
        }

        [Fact]
        public void ArcsAreReadByTheirRadiiAndFlagsAndCustomDecoratorsFitTheArrowsBox()
        {
            using var ctx = new BunitContext();
            var cut = Render<Pages.layout.MindMapLocal>(ctx);
            // The nodes and connectors the assertions read exist only after AddNode has been
            // clicked.
            cut.Find("input[value=AddNode]").Click();
            // the crescent's two arcs: its view box is the arcs' bounds, not the bounds of radii, flags and ends
            Assert.Equal("-10.946684780597703 20 50.94668478059771 58.48790740634169", Attribute(cut, "#node18 svg", "viewBox"));
            // The decorator's parent carries the placement: a 10 by 10 box at (-10,-5), while its
            // viewBox keeps the custom path's own extent.
            var decorator = cut.Find("#connector17 .e-decorator").ParentElement;
            Assert.Equal(("-10", "-5", "10", "10", "4 12 18 10"), (decorator.GetAttribute("x"), decorator.GetAttribute("y"),
                decorator.GetAttribute("width"), decorator.GetAttribute("height"), decorator.GetAttribute("viewBox")));
        }

        [Fact]
        public void ConnectorsDockOnTheDrawnOutlineAndTheSubProcesssDrawnBounds()
        {
            using var ctx = new BunitContext();
            var shapes = Render<BasicShapesConnectorDocking>(ctx);
            // the connector into the star's right side meets it between two arms, inside its bounds (which end at 125)
            Assert.EndsWith("L117.59723964868257 300", Attribute(shapes, "#connector6 path", "d"));
            var group = Render<BPMNGroupPropertyChange>(ctx);
            // the flow from the child event reaches the rounded corner of the sub-process drawn around it
            Assert.EndsWith("L473.26345596729055 473.26345596729055", Attribute(group, "#connector1 path", "d"));
            // Clicking node2 selects it, which renders the resize handles at its drawn bounds, 246
            // to 476.
            group.Find("g#node2").Click();
            Assert.Equal(("246", "246"), (Attribute(group, "#ResizeNorthWest", "x"), Attribute(group, "#ResizeNorthWest", "y")));
            Assert.Equal(("476", "476"), (Attribute(group, "#ResizeSouthEast", "x"), Attribute(group, "#ResizeSouthEast", "y")));
        }

        [Fact]
        public void ShadowAndHoverPortsShowOnTheirNode()
        {
            using var ctx = new BunitContext();
            var constraints = Render<Pages.Nodes.NodeConstraints>(ctx);
            // node1 is selected first so that the Shadow checkbox acts on it.
            constraints.Find("g#node1").Click();
            Assert.Empty(constraints.FindAll("#node1 .e-shadow"));
            constraints.Find("input[value=Shadow]").Change(true);
            Assert.Single(constraints.FindAll("#node1 .e-shadow"));
            var ports = Render<Pages.Nodes.Port.Port>(ctx);
            ports.Find("g#node1").Click();
            // Clearing the first checkbox and ticking the third leaves node1's ports hidden until
            // the pointer is over the node.
            ports.FindAll("input[type=checkbox]")[0].Change(false);
            ports.FindAll("input[type=checkbox]")[2].Change(true);
            Assert.Empty(ports.FindAll("#node1 .e-port"));
            ports.Find("g#node1").MouseOver();
            Assert.Single(ports.FindAll("#node1 .e-port"));
            ports.Find("g#node1").MouseOut();
            Assert.Empty(ports.FindAll("#node1 .e-port"));
        }

        [Fact]
        public void BridgingConnectorsArcOverTheLinesDrawnBeforeThem()
        {
            using var ctx = new BunitContext();
            var cut = Render<Connector_Constraints>(ctx);
            // The last connector path in the document is drawn after the others, so it is the one
            // that bridges over them.
            IElement Last() => cut.FindAll(".e-connector > path").Last();
            // by InheritBridging with the diagram's Bridging: an arc over the crossing at (300, 500)
            Assert.Contains("L300 490 A10 10 0 0 1 300 510", Last().GetAttribute("d"));
            // Clicking the connector's group selects it, so the checkboxes that follow act on that
            // connector.
            Last().ParentElement.Click();
            cut.Find("input[value=InheritBridging]").Change(false);
            // With no " A" in the path, the line crosses straight through.
            Assert.DoesNotContain(" A", Last().GetAttribute("d"));
            cut.Find("input[value=Bridging]").Change(true);
            Assert.Contains("L300 490 A10 10 0 0 1 300 510", Last().GetAttribute("d"));
        }
    }
}
