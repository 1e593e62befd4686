/*
 * A routable Blazor page, built by hand with a RenderTreeBuilder, that shows a diagram and lets
 * the user change how its selection box behaves. OnInitialized fills the node, connector and
 * user-handle collections before the first render. BuildRenderTree then passes them, the shared
 * Selector and two callbacks to the diagram component, and stores that component in a static
 * field. The checkbox handlers flip SelectorConstraints flags on the stored diagram, and the
 * handle editors change the user handle held in hand. The diagram asks cursor and tools about each
 * handle; for handle1 it gets CloneAndTool, which copies the first selected node 10 units down and
 * right and selects the copy.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.Nodes
{
    /// <summary>
    /// The Route attribute makes this component a page at /SelectedItems, and the overridden
    /// BuildRenderTree below produces all of its output.
    /// </summary>
    [Route("/SelectedItems")]
    public class SelectedItem : ComponentBase
    {
        /// <summary>
        /// OnInitialized appends connectors to this same instance, so this initializer is the
        /// collection the diagram receives. By contrast, OnInitialized replaces nodes and handle
        /// with new collections.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Inside cursor, a string parameter with the same name hides this field.
        /// </summary>
        private DiagramObjectCollection<UserHandle> handle = new DiagramObjectCollection<UserHandle>();
        /// <summary>
        /// Handed to the diagram as SelectedItems. It starts with every selector constraint on,
        /// which is also the value the None checkbox restores when unchecked. OnInitialized sets
        /// its UserHandles to the handle collection.
        /// </summary>
        private Selector select = new Selector()
        {
            Constraints = SelectorConstraints.All,
            Width = 100,
            Height = 150,
        };
        /// <summary>
        /// Static so the nested CloneAndTool can reach the diagram without a page instance. The
        /// reference capture in BuildRenderTree sets it, so it is null until the first render has
        /// created the component. Every page instance writes the same field.
        /// </summary>
        private static SfDiagramWasm diagram;
        /// <summary>
        /// node and hand are set by OnSelectNode and OnSelectUserHandle. Every handle editor below
        /// reads hand, so hand must be set before they run, or they dereference null.
        /// </summary>
        private Node node;
        private UserHandle hand;
        /// <summary>
        /// Holds the string from the most recent Save. Load passes it back, so it is null until
        /// Save has run once.
        /// </summary>
        private string data;

        /// <summary>
        /// Sequence numbers are fixed constants at each call site so the renderer can match frames
        /// between renders. The outer tree uses 0 to 37, and each nested fragment or region starts
        /// its own numbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Floats the property panel right at 25% width and the diagram left at 70%. The rules
            // match the id attributes set below.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
            //Property panel
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "<br><br>");
            // Each checkbox takes one outer sequence number, 4 to 17. The last argument only
            // decides whether a line break follows the label, so None is the one checkbox without
            // a break after it.
            AddCheckBox(builder, 4, ConstraintsUserHandle, "Constraints UserHandle", true);
            AddCheckBox(builder, 5, ConstraintsRotate, "Constraints Rotate", true);
            AddCheckBox(builder, 6, ConstraintsResizeAll, "Constraints ResizeAll", true);
            AddCheckBox(builder, 7, ResizeNorthWest, "ResizeNorthWest", true);
            AddCheckBox(builder, 8, ResizeNorthEast, "ResizeNorthEast", true);
            AddCheckBox(builder, 9, ResizeSouthWest, "ResizeSouthWest", true);
            AddCheckBox(builder, 10, ResizeSouthEast, "ResizeSouthEast", true);
            AddCheckBox(builder, 11, ResizeNorth, "ResizeNorth", true);
            AddCheckBox(builder, 12, ResizeSouth, "ResizeSouth", true);
            AddCheckBox(builder, 13, ResizeWest, "ResizeWest", true);
            AddCheckBox(builder, 14, ResizeEast, "ResizeEast", true);
            AddCheckBox(builder, 15, ConnectorTargetThumb, "ConnectorTargetThumb", true);
            AddCheckBox(builder, 16, ConnectorSourceThumb, "ConnectorSourceThumb", true);
            AddCheckBox(builder, 17, none, "None", false);
            builder.OpenElement(18, "input");
            builder.AddAttribute(19, "type", "button");
            builder.AddAttribute(20, "value", "Save");
            // Save takes no arguments. EventCallback.Factory accepts a parameterless delegate for
            // a MouseEventArgs callback and drops the event args; Load is handled the same way as
            // a Task-returning delegate.
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.OpenElement(22, "input");
            builder.AddAttribute(23, "type", "button");
            builder.AddAttribute(24, "value", "Load");
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.CloseElement();
            //Diagram area
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(28);
            builder.AddAttribute(29, "Width", "1000px");
            builder.AddAttribute(30, "Height", "1000px");
            // These are the collections OnInitialized built, because it runs before the first
            // render.
            builder.AddAttribute(31, "Nodes", nodes);
            builder.AddAttribute(32, "Connectors", connectors);
            // AddAttribute takes the value as object, so the method groups are wrapped in explicit
            // Func types. The diagram passes the action plus a handle name or id to each.
            builder.AddAttribute(33, "GetCustomCursor", new Func<Actions, bool, string, string>(cursor));
            builder.AddAttribute(34, "SelectedItems", select);
            builder.AddAttribute(35, "GetCustomTool", new Func<Actions, string, ToolBase>(tools));
            // ChildContent is a fragment that renders DiagramTemplates. Its builder, templates,
            // numbers its frames from 0 again.
            builder.AddAttribute(36, "ChildContent", (RenderFragment)(templates =>
            {
                templates.OpenComponent<DiagramTemplates>(0);
                // Renders content for a user handle only when its Template flag is set; among the
                // handles built in OnInitialized, that is handle4. The content is an orange box
                // filling the handle, with a button that calls OnClick.
                templates.AddAttribute(1, "UserHandleTemplate", (RenderFragment<UserHandle>)(context => content =>
                {
                    if (context.Template)
                    {
                        content.OpenElement(0, "div");
                        content.AddAttribute(1, "style", "height: 100%; width: 100%; background:orange");
                        content.OpenElement(2, "input");
                        content.AddAttribute(3, "type", "button");
                        content.AddAttribute(4, "value", "Button2");
                        content.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
                        content.CloseElement();
                        content.CloseElement();
                    }
                }));
                templates.CloseComponent();
            }));
            // Runs once the diagram component exists and stores it in the static diagram field.
            // Every handler and CloneAndTool depend on that field.
            builder.AddComponentReferenceCapture(37, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
            builder.CloseElement();
        }
        //Checkbox with label for the property panel
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, Action<ChangeEventArgs> onChange, string label, bool lineBreak)
        {
            // The region gives these frames their own sequence scope, so the inner numbers 0 to 3
            // do not clash across the fourteen calls that share them.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            // For example, label None with lineBreak false emits a space followed by None; the
            // other labels also get a line break element.
            builder.AddMarkupContent(3, " " + label + (lineBreak ? "<br>" : ""));
            builder.CloseRegion();
        }
        /// <summary>
        /// Runs before the first render, so the node and handle collections replaced here are the
        /// ones BuildRenderTree hands to the diagram.
        /// </summary>
        protected override void OnInitialized()
        {
            //Initializes nodes
            nodes = new DiagramObjectCollection<Node>()
            {
                new Node()
                {
                    Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Data }
                },
                new Node()
                {
                    Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Card }
                },
                new Node()
                {
                    Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Collate }
                }

            };
            // OffsetX is count times x, and count grows by 1.5 per node. So node1, node2 and node3
            // land at X 100, 250 and 400, all at Y 100, each 50 by 50.
            int x = 100;
            int y = 100;
            int width = 50;
            int height = 50;
            double count = 1;
            for (int i = 1; i <= nodes.Count; i++)
            {
                nodes[i - 1].ID = "node" + i;
                nodes[i - 1].Width = width;
                nodes[i - 1].Height = height;
                nodes[i - 1].OffsetX = count * x;
                nodes[i - 1].OffsetY = y;
                count += 1.5;
                // Every sixth node would start a new row 200 lower at X 100. With three nodes this
                // branch is never reached.
                if (i % 6 == 0)
                {
                    count = 1;
                    x = 100;
                    y += 200;
                }
            }

            // Connector i targets targetName[i] and starts at point[i]. The loop reads only the
            // first three points, giving sources (200,200), (300,200) and (600,200).
            string[] targetName = new string[] { "node1", "node2", "node3" };
            Point[] point = new Point[]
            {
                new Point{ X= 200 , Y = 200},
                new Point{ X = 300, Y= 200},
                new Point{ X = 600, Y = 200},
                new Point{ X = 800, Y = 200},
                new Point{ X = 1000, Y = 200},
                new Point{ X = 1200, Y = 200},

                new Point{ X = 200, Y = 400},
                new Point{ X = 400 , Y = 400},
                new Point{ X = 600, Y = 400},
                new Point{ X = 800, Y = 400},
                new Point{ X = 1000, Y = 400},
                new Point{ X = 1200 , Y = 400},

                new Point{ X = 200, Y = 600},
                new Point{ X = 400, Y = 600},
                new Point{ X = 600, Y = 600},
                new Point{ X = 800, Y = 600},
                new Point{ X = 1000, Y = 600},
                new Point{ X = 1200 , Y = 600},

                new Point{ X = 200, Y = 800},
                new Point{ X = 400, Y = 800},
                new Point{ X = 600, Y = 800},
                new Point{ X = 800, Y = 800},
                new Point{ X = 1000, Y = 800},
                new Point{ X = 1200, Y = 800},

                new Point{ X = 200 , Y = 1000},
                new Point{ X = 400, Y = 1000},
                new Point{ X = 600, Y = 1000},
                new Point{ X = 800, Y = 1000},
                new Point{ X = 1000, Y = 1000},
                new Point{ X = 1200, Y = 1000}
            };
            //Connectors
            for (int i = 0; i < targetName.Length; i++)
            {
                // Connector IDs count from 0 while node IDs count from 1, so connector0 targets
                // node1 and connector2 targets node3.
                Connector connector = new Connector()
                {
                    ID = "connector" + i,
                    Type = Segments.Orthogonal,
                    TargetID = targetName[i],
                    SourcePoint = point[i]
                };
                connectors.Add(connector);
            }
            //UserHandleSettings
            handle = new DiagramObjectCollection<UserHandle>()
            {

                new UserHandle()
                {
                    // cursor and tools match on this name. handle1 gets a crosshair cursor and the
                    // CloneAndTool.
                    Name = "handle1",
                    PathData = "M10.13,0 L1.45,0 C0.66,0,0,0.55,0,1.26 L0,10 L1.45,10 L1.45,1.26 L10.1,1.26 L10.1,0 Z M12.3,2.49 L4.36,2.49 C3.57,2.49,2.91,3.04,2.91,3.75 L2.91,12.49 C2.91,13.18,3.54,13.75,4.36,13.75 L12.3,13.75 C13.09,13.75,13.75,13.2,13.75,12.49 L13.75,3.75 C13.72,3.07,13.09,2.49,12.3,2.49 Z M12.3,12.47 L4.36,12.47 L4.36,3.75 L12.3,3.75 L12.3,12.47 Z",
                    Visible = true,
                    BackgroundColor = "red",
                    Offset = 0,
                    Size = 30,
                    Side = Side.Bottom,
                    Margin = new Margin() { Top = 10, Bottom = 0, Left = 0, Right = 0 },
                    PathColor = "brown"
                },
                new UserHandle()
                {
                    Name = "handle2",
                    Size=30,
                    Source="https://www.w3schools.com/images/w3schools_green.jpg",
                    Visible = true,
                    BackgroundColor = "yellow",
                    Offset = 0,
                    Side = Side.Left,
                    Margin = new Margin() { Top = 0, Bottom = 0, Left = 0, Right = 20 },
                    PathColor = "brown"
                },
                new UserHandle()
                {
                    Name = "handle4",
                    Template = true,
                    Visible = true,
                    BackgroundColor = "blue",
                    Offset = 0,
                    Side = Side.Right,
                    Margin = new Margin() { Top = 10, Bottom = 10, Left = 20, Right = 0 },
                    PathColor = "brown"
                },
            };
            // Must come after handle is rebuilt above, so the selector holds the new collection.
            // AddNative later adds to this same collection.
            select.UserHandles = handle;
        }
        //UserHanlde checkbox method
        public void ConstraintsUserHandle(ChangeEventArgs args)
        {
            // Checkbox onchange delivers a bool. Checking the box clears the flag and unchecking
            // sets it again. If Value is not a bool, the as-cast yields null, null == true is
            // false, and the flag is set.
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.UserHandle;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.UserHandle;
        }
        //Constraints Rotate method
        public void ConstraintsRotate(ChangeEventArgs args)
        {
            // Same checked-clears, unchecked-sets pattern, here for the rotate flag.
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.Rotate;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.Rotate;
        }
        //Constraints Resize method
        public void ConstraintsResizeAll(ChangeEventArgs args)
        {
            // Clears or sets the ResizeAll bits as one value, using the same pattern.
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeAll;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeAll;

        }
        //ResizeNorthWest method
        public void ResizeNorthWest(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorthWest;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeNorthWest;
        }
        //ResizeNorthEast method
        public void ResizeNorthEast(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorthEast;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeNorthEast;
        }
        //ResizeSouthWest method
        public void ResizeSouthWest(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouthWest;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeSouthWest;
        }
        //ResizeSouthEast method
        public void ResizeSouthEast(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouthEast;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeSouthEast;
        }
        //ResizeNorth method
        public void ResizeNorth(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorth;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeNorth;
        }
        //ResizeSouth method
        public void ResizeSouth(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouth;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeSouth;
        }
        //ResizeWest method
        public void ResizeWest(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeWest;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeWest;
        }
        //ResizeEast method
        public void ResizeEast(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeEast;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ResizeEast;
        }
        //ConnectorSourceThumb method
        public void ConnectorSourceThumb(ChangeEventArgs args)
        {
            // Source and target thumb flags are toggled independently, so either end can be locked
            // on its own.
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ConnectorSourceThumb;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ConnectorSourceThumb;
        }
        //ConnectorTargetThumb method
        public void ConnectorTargetThumb(ChangeEventArgs args)
        {
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ConnectorTargetThumb;
            else
                diagram.SelectedItems.Constraints |= SelectorConstraints.ConnectorTargetThumb;
        }
        //None method
        public void none(ChangeEventArgs args)
        {
            // Unlike the other handlers, this replaces the whole flags value. Checked gives None
            // and unchecked gives All, which discards any choices made with the other boxes.
            if (args.Value as bool? == true)
                diagram.SelectedItems.Constraints = SelectorConstraints.None;
            else
                diagram.SelectedItems.Constraints = SelectorConstraints.All;
        }
        private void OnSelectNode(ChangeEventArgs args)
        {
            // Value arrives as text. int.Parse throws on non-numeric text, and the indexer throws
            // for an index outside nodes.
            int index = int.Parse(args.Value.ToString());
            node = nodes[index];
        }
        private void OnSelectUserHandle(ChangeEventArgs args)
        {
            int index = int.Parse(args.Value.ToString());
            // hand refers to the item held in handle, so the editors below change that handle in
            // place.
            hand = handle[index];
        }
        //VerticalAlignment for customization
        public void portVAlignment(ChangeEventArgs args)
        {
            string selectedValue = (string)args.Value;
            // A value that matches no case leaves VerticalAlignment as it was.
            switch (selectedValue)
            {
                case "Stretch":
                    hand.VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                case "Top":
                    hand.VerticalAlignment = VerticalAlignment.Top;
                    break;
                case "Bottom":
                    hand.VerticalAlignment = VerticalAlignment.Bottom;
                    break;
                case "Center":
                    hand.VerticalAlignment = VerticalAlignment.Center;
                    break;
                case "Auto":
                    hand.VerticalAlignment = VerticalAlignment.Auto;
                    break;
            }
        }
        //Side for user handle
        public void side(ChangeEventArgs args)
        {
            string selectedValue = (string)args.Value;
            switch (selectedValue)
            {
                // Only these four sides are handled; any other text leaves Side unchanged.
                case "Right":
                    hand.Side = Side.Right;
                    break;
                case "Top":
                    hand.Side = Side.Top;
                    break;
                case "Bottom":
                    hand.Side = Side.Bottom;
                    break;
                case "Left":
                    hand.Side = Side.Left;
                    break;
            }
        }
        //HorizontalAlignment for customization
        public void portHAlignment(ChangeEventArgs args)
        {
            string selectedValue = (string)args.Value;
            switch (selectedValue)
            {
                // Same shape as portVAlignment; unmatched text changes nothing.
                case "Stretch":
                    hand.HorizontalAlignment = HorizontalAlignment.Stretch;
                    break;
                case "Left":
                    hand.HorizontalAlignment = HorizontalAlignment.Left;
                    break;
                case "Right":
                    hand.HorizontalAlignment = HorizontalAlignment.Right;
                    break;
                case "Center":
                    hand.HorizontalAlignment = HorizontalAlignment.Center;
                    break;
                case "Auto":
                    hand.HorizontalAlignment = HorizontalAlignment.Auto;
                    break;
            }
        }
        private void Offset(ChangeEventArgs args)
        {
            // double.Parse reads the text with the current culture's decimal separator, and text
            // it cannot read throws FormatException.
            hand.Offset = double.Parse(args.Value.ToString());
        }
        private void Size(ChangeEventArgs args)
        {
            hand.Size = double.Parse(args.Value.ToString());
        }
        //PortFillColor for customization
        public void portFillColor(ChangeEventArgs args)
        {
            // Colour text is stored as given, with no check.
            string color = (string)args.Value;
            hand.BackgroundColor = color;
        }
        //PortStrokeColor for customization
        public void portStrokeColor(ChangeEventArgs args)
        {
            string color = (string)args.Value;
            hand.BorderColor = color;
        }
        //PathColor for customization
        public void pathColor(ChangeEventArgs args)
        {
            string color = (string)args.Value;
            hand.PathColor = color;
        }
        //StrokeWidth for customization
        public void portStrokeWidth(ChangeEventArgs args)
        {
            // Parsed the same way as Offset, so the same culture rule applies.
            hand.BorderWidth = double.Parse(args.Value.ToString());
        }
        //Change Visibility
        private void NodeVisibleChange(ChangeEventArgs args)
        {
            // This unboxing cast throws if Value is not a bool, unlike the as-cast in the checkbox
            // handlers.
            hand.Visible = (bool)args.Value;
        }
        //Changing Source
        private void OnPathShapeChange(ChangeEventArgs args)
        {
            string value = args.Value.ToString();
            hand.PathData = value;
        }
        private void AddNative()
        {
            // Builds handle5 on the top side with size 50. The handle collection is the selector's
            // UserHandles, so adding to it changes the selector's handle list.
            UserHandle handle1 = new UserHandle()
            {
                Name = "handle5",
                PathData = "M10,20 A 30,30 0 0 0 40,70 A 30,30 0 1 1 10,20",
                Visible = true,
                BackgroundColor = "red",
                Offset = 0,
                Size = 50,
                Side = Side.Top,
                Margin = new Margin() { Top = 10, Bottom = 0, Left = 0, Right = 0 },
                PathColor = "brown"
            };
            handle.Add(handle1);
            // Queues a re-render of this component after the collection change.
            StateHasChanged();
        }
        //Save and load
        private void Save()
        {
            // SaveDiagram returns the diagram as a string, which is kept in data until the next
            // Save overwrites it.
            data = diagram.SaveDiagram();
        }
        private async Task Load()
        {
            // Passing Load as a Task-returning callback makes Blazor re-render this component once
            // loading completes.
            await diagram.LoadDiagram(data);
        }
        //Button2 click method
        public void OnClick(System.EventArgs args)
        {
            // Each click of the template button widens the first node by 20, so node1 goes from 50
            // to 70, then 90.
            nodes[0].Width = nodes[0].Width + 20;
        }
        public string cursor(Actions action, bool active, string handle)
        {
            // In this method, handle is the string parameter, not the collection field. handle1
            // and handle2 get a crosshair for any action. Any other name gets the grabbing cursor
            // only while dragging, and every remaining case returns null.
            string cursor = null;
            switch (handle)
            {
                case "handle1":
                    cursor = "crosshair";
                    break;
                case "handle2":
                    cursor = "crosshair";
                    break;
                default:
                    if (action == Actions.Drag)
                    {
                        cursor = "-webkit-grabbing";
                    }
                    break;
            }

            return cursor;
        }
        public ToolBase tools(Actions action, string id)
        {
            // Only handle1 maps to a tool. The action is not read, and any other id returns null.
            ToolBase tool = null;
            switch (id)
            {
                case "handle1":
                    tool = new CloneAndTool(diagram.CommandHandler);
                    break;
            }
            return tool;
        }
        /// <summary>
        /// Nested inside the page, so it uses the page's static diagram field directly rather than
        /// receiving the diagram.
        /// </summary>
        public class CloneAndTool : ToolBase
        {
            public CloneAndTool(CommandHandler commandHandler) : base(commandHandler)
            {
            }

            public override void OnMouseDown(DiagramMouseEventArgs args)
            {
                // Source and SourceWrapper are set before base.OnMouseDown runs, so the base tool
                // receives the first selected node and the selector's wrapper.
                if (diagram.SelectedItems.Nodes.Count > 0) args.Source = diagram.SelectedItems.Nodes[0];
                args.SourceWrapper = diagram.SelectedItems.Wrapper;
                base.OnMouseDown(args);
                // With no node selected, the clone keeps its default values and gets only the
                // 10-unit shift below.
                Node clone = new Node();
                if (diagram.SelectedItems.Nodes.Count > 0)
                {
                    Node original = diagram.SelectedItems.Nodes[0];
                    // Copies position, size, size limits and Shape from the first selected node.
                    // No other property of the original is copied.
                    clone.OffsetX = original.OffsetX;
                    clone.OffsetY = original.OffsetY;
                    clone.Width = original.Width;
                    clone.Height = original.Height;
                    clone.MinWidth = original.MinWidth;
                    clone.MinHeight = original.MinHeight;
                    clone.MaxWidth = original.MaxWidth;
                    clone.MaxHeight = original.MaxHeight;
                    clone.Shape = original.Shape;
                }
                // Shifts the copy so it does not sit on the original; a node at (100, 100) yields
                // a clone at (110, 110).
                clone.OffsetX += 10;
                clone.OffsetY += 10;
                diagram.Nodes.Add(clone);
                // After the add, the clone is looked up by its ID. It becomes both this event's
                // source and the diagram's selection.
                args.Source = diagram.GetObject(clone.ID);
                diagram.Select(new ObservableCollection<IDiagramObject>() { diagram.GetObject(clone.ID) }, false);
            }
        }
    }
}
