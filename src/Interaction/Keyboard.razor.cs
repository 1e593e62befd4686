/*
 * A Blazor page at /Keyboard shows a diagram seeded with three nodes and three connectors, next to
 * a panel with buttons and a key-event log. Key presses on the diagram are appended to EventValue,
 * which the log div renders, and the Clear button empties it. The CommandManager gets the command
 * collection, and exe runs a diagram action chosen by each command's Name. AddCommand and
 * RemoveCommand change that same collection, so the set of gestures changes while the page runs.
 * exe calls methods on the diagram reference, which is set only by the reference capture during
 * rendering.
 */
using System;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace WasmNativeImplementation.Pages.Interaction
{
    [Route("/Keyboard")]
    public class Keyboard : ComponentBase
    {

        /// <summary>
        /// Bound two-way to SnapSettings: it is passed in as Constraints, and the
        /// ConstraintsChanged callback writes any new value back here.
        /// </summary>
        private SnapConstraints Constraints = SnapConstraints.ShowLines;

        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

        /// <summary>
        /// Two entries share the name "copy" (Ctrl+C and Ctrl+D), and exe dispatches by name, so
        /// both gestures run the same action. Order matters: RemoveCommand only looks at index 0.
        /// </summary>
        private DiagramObjectCollection<Command> command = new DiagramObjectCollection<Command>() {
            new Command() { Name= "customGroup", Gesture = new KeyGesture() { Key = Keys.G, KeyModifiers = KeyModifiers.Control } },
            new Command() { Name= "customUnGroup", Gesture = new KeyGesture() { Key = Keys.U, KeyModifiers = KeyModifiers.Control } },
            new Command() { Name= "copy", Gesture = new KeyGesture() { Key = Keys.C, KeyModifiers = KeyModifiers.Control } },
            new Command() { Name= "copy", Gesture = new KeyGesture() { Key = Keys.D, KeyModifiers = KeyModifiers.Control } },
        };

        /// <summary>
        /// Grows by one entry per key press and is emptied only by OnClearEventTracker.
        /// </summary>
        string EventValue = string.Empty;
        bool IsCancelEvent = false;
        /// <summary>
        /// Null until the component reference capture in BuildRenderTree runs.
        /// </summary>
        SfDiagramWasm diagram;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");

            builder.OpenComponent<SfDiagramWasm>(3);
            builder.AddAttribute(4, "Width", "100%");
            builder.AddAttribute(5, "Height", "500px");
            builder.AddAttribute(6, "Nodes", nodes);
            builder.AddAttribute(7, "Connectors", connectors);
            // The callback is created with this component as receiver, so the page re-renders
            // after each key press and the log shows the new text.
            builder.AddAttribute(8, "KeyDown", EventCallback.Factory.Create<KeyEventArgs>(this, OnKeysChange));
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(diagramContent =>
            {
                diagramContent.OpenComponent<SnapSettings>(10);
                diagramContent.AddAttribute(11, "Constraints", Constraints);
                diagramContent.AddAttribute(12, "ConstraintsChanged", EventCallback.Factory.Create<SnapConstraints>(this, (SnapConstraints value) => { Constraints = value; }));
                diagramContent.AddAttribute(13, "ChildContent", (RenderFragment)(snapContent =>
                {
                    // CommandManager is nested inside SnapSettings' child content. It receives the
                    // same command collection instance that AddCommand and RemoveCommand change at
                    // runtime.
                    snapContent.OpenComponent<CommandManager>(14);
                    snapContent.AddAttribute(15, "Commands", command);
                    snapContent.AddAttribute(16, "Execute", EventCallback.Factory.Create<CommandKeyArgs>(this, exe));
                    snapContent.AddAttribute(17, "CanExecute", EventCallback.Factory.Create<CommandKeyArgs>(this, canexe));
                    snapContent.CloseComponent();
                }));
                diagramContent.CloseComponent();
            }));
            // Stores the rendered SfDiagramWasm instance so exe and OnClearSelection can call its
            // methods.
            builder.AddComponentReferenceCapture(18, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "id", "properties");

            builder.OpenElement(21, "table");
            builder.OpenElement(22, "tr");

            builder.OpenElement(23, "td");
            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddCommand));
            // The label names Ctrl+Q because that is the gesture AddCommand registers.
            builder.AddContent(26, "AddCommandCTRL+Q");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(27, "td");
            builder.OpenElement(28, "button");
            builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveCommand));
            builder.AddContent(30, "RemoveGroupCommand");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(31, "\r\n     <br>  \r\n    ");
            builder.OpenElement(32, "input");
            builder.AddAttribute(33, "type", "button");
            builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClearEventTracker));
            builder.AddAttribute(35, "value", "Clear");
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n    <br>  \r\n    ");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "id", "eventtracker");
            builder.AddAttribute(39, "style", "overflow: scroll;height:400px;width:249px;border: 1px solid gray");
            // Rendered as plain text, so the "\n" separators added by OnKeysChange collapse to
            // spaces under default HTML whitespace handling.
            builder.AddContent(40, EventValue);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Marks every command as runnable without looking at its name or gesture.
        /// </summary>
        public void canexe(CommandKeyArgs args)
        {
            args.CanExecute = true;
        }
        /// <summary>
        /// Each check is independent and compares the exact Name. A name that matches none of them,
        /// such as a command added under another name, does nothing.
        /// </summary>
        public void exe(CommandKeyArgs args)
        {
            if (args.Name == "customGroup")
            {
            diagram.Group();
            }
            if (args.Name == "customUnGroup")
            {
            diagram.UnGroup();
            }
            // Both "copy" gestures from the initial collection reach this branch.
            if (args.Name == "copy")
            {
            diagram.SelectAll();

            }
            // No command has this name until AddCommand has run at least once.
            if (args.Name == "new")
            {
            diagram.SelectAll();
            }
        }

        /// <summary>
        /// Fills the collections before the first render, so the diagram gets all six objects when
        /// its parameters are first set.
        /// </summary>
        protected override void OnInitialized()
        {
            nodes.Add(new Node()
            {
                ID = "node1",
                Width = 100,
                Height = 100,
                OffsetX = 50,
                OffsetY = 50,
            });

            nodes.Add(new Node()
            {
                ID = "node2",
                OffsetX = 200,
                OffsetY = 400,
                Width = 80,
                Height = 130,

            });
            nodes.Add(new Node()
            {
                ID = "node3",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75,

            });
            // Goes from (200,100) to (340,150) through a straight segment that ends at (300,200),
            // so the line bends at that point.
            connectors.Add(new Connector()
            {
                SourcePoint = new Point() { X = 200, Y = 100 },
                TargetPoint = new Point() { X = 340, Y = 150 },
                Segments = new DiagramObjectCollection<ConnectorSegment>() {
                    new StraightSegment()
                    {
                        Type = Segments.Straight,
                        Point = new Point()
                        {
                            X = 300,
                            Y = 200
                        },
                      },
                },
            });

            connectors.Add(new Connector()
            {
                Type = Segments.Orthogonal,
                SourcePoint = new Point() { X = 400, Y = 100 },
                TargetPoint = new Point() { X = 500, Y = 200 }
            });

            connectors.Add(new Connector()
            {
                Type = Segments.Bezier,
                SourcePoint = new Point() { X = 100, Y = 200 },
                TargetPoint = new Point() { X = 200, Y = 300 }
            });
        }
        /// <summary>
        /// Each press adds three labelled values: key, key code and modifiers. For example, Ctrl+G
        /// adds one more "args.Key:…" block after the existing text.
        /// </summary>
        private void OnKeysChange(KeyEventArgs args)
        {
            EventValue =
                EventValue +
                "args.Key:" + args.Key + "\n" +
                " args.KeyCode:" + args.KeyCode.ToString() + "\n" +
                " args.keyModifiers:" + args.keyModifiers.ToString() + "\n";
        }

        private void OnClearSelection()
        {
            diagram.ClearSelection();
        }
         /// <summary>
         /// Each click appends another "new" command bound to Ctrl+Q. The name is not checked
         /// first, so repeated clicks leave several identical entries.
         /// </summary>
         async Task AddCommand()
        {
            command.Add(new Command()
            {
                Name = "new",
                Gesture = new KeyGesture()
                {
                    Key = Keys.Q,
                    KeyModifiers = KeyModifiers.Control
                },
            });

        }
        /// <summary>
        /// The Count check protects the index on an empty collection. After the first removal,
        /// index 0 holds "customUnGroup", so later clicks leave the collection as it is.
        /// </summary>
        async Task RemoveCommand()
        {
            // Only the entry at index 0 is checked. A "customGroup" entry at any other index is
            // not removed.
            if (command.Count > 0 && command[0].Name == "customGroup")
            {
                command.RemoveAt(0);
            }
        }


        /// <summary>
        /// Called through an EventCallback, so the component re-renders and the log div shows as
        /// empty.
        /// </summary>
        private void OnClearEventTracker()
        {
            EventValue = "";
        }

    }
}
