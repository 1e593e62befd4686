/*
 * Renders the BPMN example pages with bUnit and checks what they draw: label texts under the
 * diagram, the x, y, width and height of a node's figure, and connector path data. Controls are
 * found by their position among all select, number and button elements of a page, so each test
 * depends on the order of controls on that page. Many tests are a sequence in which an earlier
 * step, such as choosing a node or pressing Save, decides what later controls do. The assertions
 * hold exact numbers, so a change in layout, rounding or number formatting shows up as a failure.
 */
using System;
using System.Globalization;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using WasmNativeImplementation.Pages.BPMN_Shapes;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class BpmnTests
    {
        /// <summary>
        /// A page known only as a Type is opened inside a render fragment, so one helper serves
        /// every page in the theories; the result is typed as IComponent because the concrete type
        /// is not known at compile time.
        /// </summary>
        static IRenderedComponent<IComponent> Render(BunitContext ctx, Type page) =>
            ctx.Render<IComponent>(b => { b.OpenComponent(0, page); b.CloseComponent(); });

        /// <summary>
        /// Every SVG text inside the diagram, in document order; tests look for whole strings in
        /// it, so a kind must match a label exactly, not as part of one.
        /// </summary>
        static string[] Texts(IRenderedComponent<IComponent> cut) => cut.FindAll(".e-diagram text").Select(t => t.TextContent).ToArray();

        /// <summary>The box of the figure drawn for the node of that ID, as "x,y,width,height".</summary>
        static string Rect(IRenderedComponent<IComponent> cut, string id) =>
            string.Join(",", new[] { "x", "y", "width", "height" }.Select(a => Drawing.Attr(cut.Find($"#{id} .e-figure"), a)));

        /// <summary>
        /// The index counts every select on the whole page, so adding a select above another shifts
        /// the indexes every test uses.
        /// </summary>
        static void Select(IRenderedComponent<IComponent> cut, int index, object value) => cut.FindAll("select")[index].Change(value);

        /// <summary>
        /// The value goes in as a string so that an empty string can stand for a field the user
        /// cleared.
        /// </summary>
        static void Number(IRenderedComponent<IComponent> cut, int index, string value) => cut.FindAll("input[type=number]")[index].Change(value);

        /// <summary>A number field changed as the browser sends it, with a dot, while the culture writes a comma.</summary>
        static void NumberInCommaCulture(IRenderedComponent<IComponent> cut, int index, string value)
        {
            // de-DE writes decimals with a comma, so the assertions after this call pass only if
            // the page reads the browser's dot form whatever the current culture is.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The finally block puts the culture back even when Change throws, so later steps and
            // tests run in the culture they started with.
            try { Number(cut, index, value); }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        /// <summary>
        /// Matches input buttons by their value attribute and button elements by their text; First
        /// throws when nothing matches, so a missing button fails the test instead of being
        /// skipped.
        /// </summary>
        static void Button(IRenderedComponent<IComponent> cut, string text) =>
            cut.FindAll("input[type=button], button").First(b => b.GetAttribute("value") == text || b.TextContent == text).Click();

        /// <summary>
        /// Each row is a page followed by labels it must show; the remaining arguments of a row
        /// fill the params array.
        /// </summary>
        [Theory]
        [InlineData(typeof(BPMNEvents), "Event: Catching", "Event: NonInterruptingStart", "Event: Start, trigger ParallelMultiple")]
        [InlineData(typeof(BPMNData), "DataObject: Input, collection", "DataObject: Output", "DataStore", "Message")]
        [InlineData(typeof(BPMNGateway), "Gateway: ExclusiveDatabased", "Gateway: ComplexGateway", "Gateway: ExclusiveEventbasedInstantiate")]
        [InlineData(typeof(BPMNTask), "Task: BusinessRule", "Task: InstantiatingReceive", "Task: None")]
        [InlineData(typeof(BPMNSubProcess), "SubProcess: None, collapsed, adhoc", "SubProcess: None, collapsed, boundary Event", "Task: None, call")]
        [InlineData(typeof(BPMNConnectors), "Sequence: Conditional", "Association: BiDirectional", "Message: InitiatingMessage", "Message: NonInitiatingMessage")]
        [InlineData(typeof(BPMNTextAnnotation), "Event: None, trigger Compensation", "left", "bottom")]
        [InlineData(typeof(BPMNPropertychange), "Event: NonInterruptingIntermediate", "Event: Intermediate, trigger Parallel", "Sequence: Normal")]
        // the nodes are handed to the diagram: the sub-process and its three events
        [InlineData(typeof(BPMNsequncecheck), "SubProcess: Transaction, collapsed", "Event: Intermediate, trigger Error", "Sequence: Normal")]
        public void PagesDrawTheirShapesWithTheirKinds(Type page, params string[] kinds)
        {
            using var ctx = new BunitContext();
            var texts = Texts(Render(ctx, page));
            // Every listed kind must be among the texts; extra texts on the page do not fail the
            // test.
            Assert.All(kinds, kind => Assert.Contains(kind, texts));
        }

        [Fact]
        public void ConnectorPropertyControlsMoveAndResizeTheNodesAndChangeTheFlow()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNConnectorPropertychange));
            // Saving first gives the Load at the end a state from before any control was touched.
            Button(cut, "Save");
            // The first select picks the node the number fields act on; without it the fields
            // change nothing.
            Select(cut, 0, "1");
            Number(cut, 0, "400");
            Number(cut, 3, "200");
            // x 365 is the offset 400 less half the width 70; y 200 is the unchanged vertical
            // centre 300 less half the new height 200.
            Assert.Equal("365,200,70,200", Rect(cut, "node2"));
            // the flow follows its target node to its circle's edge facing the source
            Assert.EndsWith("L366.00725215213987 277.3381681014266", cut.Find("#connector1 path").GetAttribute("d"));
            // a cleared field leaves the node as it is, and a dot decimal keeps its dot in a comma culture
            Number(cut, 0, "");
            NumberInCommaCulture(cut, 3, "250.5");
            // The centre stays at 300: 300 less half of 250.5 gives 174.75, and x stays 365
            // because the cleared field changed nothing.
            Assert.Equal("365,174.75,70,250.5", Rect(cut, "node2"));
            // The flow kind is set before its sub-kind, and the label checked afterwards names
            // both, as in Message: NonInitiatingMessage.
            Select(cut, 1, "Message");
            Select(cut, 4, "NonInitiatingMessage");
            Assert.Contains("Message: NonInitiatingMessage", Texts(cut));
            Select(cut, 1, "Association");
            Select(cut, 3, "Directional");
            Assert.Contains("Association: Directional", Texts(cut));
            Button(cut, "Load");
            Assert.Contains("Sequence: Default", Texts(cut));
            // Load brings back the state saved at the start: a 70 square centred on 300,300 and
            // the flow label Sequence: Default.
            Assert.Equal("265,265,70,70", Rect(cut, "node2"));
        }

        [Fact]
        public void PropertyControlsChangeTheKindOfTheChosenNodeAndItsAnnotations()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNPropertychange));
            Select(cut, 0, "3"); // "Node 4": there is none, so nothing is chosen
            // Value 2 picks the third node; the kind select at index 1 has to come before the
            // selects for that kind's details.
            Select(cut, 0, "2");
            Select(cut, 1, "Activity");
            Select(cut, 4, "Task");
            Select(cut, 5, "Service");
            Select(cut, 6, "Standard");
            // Checking the first checkbox adds "call" to the task's label.
            cut.FindAll("input[type=checkbox]")[0].Change(true);
            Assert.Contains("Task: Service, loop Standard, call", Texts(cut));
            Select(cut, 4, "SubProcess");
            Select(cut, 9, "Transaction");
            Select(cut, 8, "Call");
            Assert.Contains("SubProcess: Transaction, collapsed, boundary Call", Texts(cut));
            Select(cut, 1, "Gateway");
            Select(cut, 10, "Inclusive");
            Assert.Contains("Gateway: Inclusive", Texts(cut));
            Select(cut, 1, "DataObject");
            Select(cut, 11, "Output");
            Assert.Contains("DataObject: Output", Texts(cut));
            // annotation "left" turned to 0 degrees and 100 long: from the right edge of the 70 wide node at 500
            Select(cut, 12, "0");
            Number(cut, 4, "0");
            Number(cut, 5, "100");
            var line = cut.Find("#left line");
            // 535 is the centre 500 plus half of 70; at 0 degrees the line runs level, so x2 is
            // 535 plus the length 100 and both ends keep y 500.
            Assert.Equal(new[] { "535", "500", "635", "500" }, new[] { "x1", "y1", "x2", "y2" }.Select(a => line.GetAttribute(a)));
        }

        [Fact]
        public void AddAndRemoveMoveNode5InAndOutOfTheSubProcess()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNGroupPropertyChange));
            // "new" sits 200,200 from the sub-process's corner, which grows to take it in
            Assert.Equal("450,450,30,30", Rect(cut, "new"));
            // The width 230 runs from the sub-process's corner at 250 to the far edge of "new",
            // 450 plus its 30.
            Assert.Equal("250,250,230,230", Rect(cut, "node2"));
            // with no node chosen the controls change nothing
            Number(cut, 0, "200");
            Button(cut, "Add Node into Group");
            Button(cut, "Remove Node from Group");
            // node5 and the sub-process keep their first boxes, so neither the field nor the two
            // buttons acted.
            Assert.Equal("85,85,30,30", Rect(cut, "node5"));
            Assert.Equal("250,250,230,230", Rect(cut, "node2"));
            Select(cut, 0, "0");
            Button(cut, "Add Node into Group");
            Assert.Equal("650,500,30,30", Rect(cut, "node5"));
            // The sub-process grows to reach node5's far corner: 250 + 430 = 650 + 30 and 250 +
            // 280 = 500 + 30.
            Assert.Equal("250,250,430,280", Rect(cut, "node2"));
            // its children move with it
            Number(cut, 0, "400");
            // Both children shift right by the same 100 as their parent.
            Assert.Equal("750,500,30,30", Rect(cut, "node5"));
            Assert.Equal("550,450,30,30", Rect(cut, "new"));
            Button(cut, "Remove Node from Group");
            // Once node5 is removed the sub-process goes back to its 230 square, and node5 stays
            // where it was moved.
            Assert.Equal("350,250,230,230", Rect(cut, "node2"));
            Assert.Equal("750,500,30,30", Rect(cut, "node5"));
            // a cleared field leaves the sub-process where it is, and a dot decimal keeps its dot in a comma culture
            Number(cut, 1, "");
            NumberInCommaCulture(cut, 1, "350.5");
            Assert.Equal("350,300.5,230,230", Rect(cut, "node2"));
        }

        [Fact]
        public void SequenceCheckControlsMoveAndResizeItsNodes()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNsequncecheck));
            // with no node chosen the fields change nothing
            Number(cut, 2, "200");
            // 90,225,520,250 is node1's first box; the change to field 2 left it untouched.
            Assert.Equal("90,225,520,250", Rect(cut, "node1"));
            // the start event at its margin 40,80 inside the sub-process spanning x 90 to 610 and y 225 to 475
            Assert.Equal("130,305,30,30", Rect(cut, "processesStart"));
            Select(cut, 0, "1");
            Number(cut, 0, "200");
            Number(cut, 2, "50");
            // Width 50 about the centre x 200 gives x 175; height and y are unchanged.
            Assert.Equal("175,305,50,30", Rect(cut, "processesStart"));
            Select(cut, 0, "0");
            Number(cut, 1, "450");
            Number(cut, 3, "300");
            // y 300 is the new centre 450 less half the new height 300; x 90 is the unchanged
            // centre 350 less half of 520.
            Assert.Equal("90,300,520,300", Rect(cut, "node1"));
            // The start event moves down with its parent while keeping its own size.
            Assert.Equal("175,405,50,30", Rect(cut, "processesStart"));
            // a cleared field leaves the node as it is, and a dot decimal keeps its dot in a comma culture
            Number(cut, 0, "");
            NumberInCommaCulture(cut, 0, "350.5");
            // 350.5 less half the width 520 gives 90.5.
            Assert.Equal("90.5,300,520,300", Rect(cut, "node1"));
        }

        [Fact]
        public void AddAnnotationNotesTheClickedNode()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNTextAnnotation));
            // with no node selected it adds nothing
            Button(cut, "AddAnnotation");
            // Clicking a node selects it; AddAnnotation acts only on the selected node.
            cut.Find("#node1").Click();
            Button(cut, "AddAnnotation");
            Assert.Contains("New", Texts(cut));
            // The page starts with four annotation lines (left, right, top and bottom), so five
            // proves exactly one was added.
            Assert.Equal(5, cut.FindAll(".e-bpmn-annotation line").Count);
        }

        [Fact]
        public void RemoveAnnotationTakesTheLastNoteOfTheClickedNode()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNTextAnnotation));
            cut.Find("#node1").Click();
            Button(cut, "RemoveAnnotation");
            // The full text list in order shows that only "bottom", the last annotation, is gone
            // and the node's label stays.
            Assert.Equal(new[] { "Event: None, trigger Compensation", "left", "right", "top" }, Texts(cut));
        }

        [Fact]
        public void ClickRemovesTheNodeAndThenNothing()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNTextAnnotation));
            Button(cut, "Click");
            // The second press finds nothing to remove and must not throw; the empty node list
            // shows the page ends with no node at all.
            Button(cut, "Click");
            Assert.Empty(cut.FindAll(".e-node"));
        }

        [Theory]
        [InlineData(typeof(BPMNData))]
        [InlineData(typeof(BPMNGateway))]
        [InlineData(typeof(BPMNTask))]
        [InlineData(typeof(BPMNTextAnnotation))]
        [InlineData(typeof(BPMNEvents))]
        public void SaveThenLoadRestoresThePage(Type page)
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, page);
            // Texts and figure boxes are joined into one string, so a change in either a label or
            // a box breaks equality.
            Func<string> drawing = () => string.Join("|", Texts(cut).Concat(Drawing.Rects(cut)));
            var drawn = drawing();
            Button(cut, "Save");
            cut.Find(".e-node").Click();
            Button(cut, "Cut");
            // The cut has to change the drawing, otherwise the equality after Load would prove
            // nothing.
            Assert.NotEqual(drawn, drawing());
            Button(cut, "Load");
            Assert.Equal(drawn, drawing());
        }

        [Fact]
        public void LoadRestoresTheSubProcessAndItsChildren()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNGroupPropertyChange));
            Button(cut, "Save");
            Select(cut, 0, "0");
            Button(cut, "Add Node into Group");
            Number(cut, 0, "400");
            Button(cut, "Load");
            // The three boxes are the ones the page first draws, so Load undid the add and the
            // move of the sub-process together.
            Assert.Equal("85,85,30,30", Rect(cut, "node5"));
            Assert.Equal("450,450,30,30", Rect(cut, "new"));
            Assert.Equal("250,250,230,230", Rect(cut, "node2"));
        }

        [Fact]
        public void CutOfTheSubProcessLeavesItsConnectorWhereItWasDrawn()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNGroupPropertyChange));
            var drawn = cut.Find("#connector1 path").GetAttribute("d");
            cut.Find("#node2").Click();
            Button(cut, "Cut");
            // Cutting the sub-process takes its child "new" with it.
            Assert.Empty(cut.FindAll("#node2, #new"));
            // The connector's path data is the same before and after, so its ends stay where they
            // were first drawn.
            Assert.Equal(drawn, cut.Find("#connector1 path").GetAttribute("d"));
        }

        [Fact]
        public void ClipboardPastesACopyOfTheClickedShape()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(BPMNGateway));
            cut.Find("#node1").Click();
            Button(cut, "Copy");
            Button(cut, "Paste");
            // Two texts with the same label show the paste added a second gateway next to the
            // first.
            Assert.Equal(2, Texts(cut).Count(t => t == "Gateway: ExclusiveDatabased"));
        }
    }
}
