/*
 * Renders a page that puts a diagram of three flow nodes and three connectors next to a panel of
 * checkboxes. Each checkbox adds or removes one flag of the selector's constraints. The selector
 * shown around selected items carries three user handles. The diagram calls back into the class:
 * for a custom cursor over handles or while dragging, and for a custom tool when "handle1" is
 * used. That tool clones the first selected node and selects the copy. The nested tool reaches the
 * diagram through a static field, so it only works after the diagram component has rendered and
 * its reference has been captured.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.Interaction
{
    public class SelectedItem : ComponentBase
    {
        /// <summary>
        /// Raw CSS emitted first as markup: the checkbox panel floats right at 25% width and the
        /// diagram floats left at 70%, so both sit side by side.
        /// </summary>
        private const string PageStyle = "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n";

        /// <summary>
        /// Connectors are appended in OnInitialized; nodes and handle are replaced there by new
        /// collections before the first render uses them.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        private DiagramObjectCollection<UserHandle> handle = new DiagramObjectCollection<UserHandle>();

        /// <summary>
        /// Selector passed to the diagram as SelectedItems; its UserHandles are set in
        /// OnInitialized, and every constraint handler below changes the Constraints of the
        /// diagram's SelectedItems.
        /// </summary>
        private Selector select = new Selector { Constraints = SelectorConstraints.Default, Width = 100, Height = 150 };
        /// <summary>
        /// Static, so all instances of this page and the nested CloneAndTool share the reference
        /// last captured at render time; it stays null until the diagram component has rendered
        /// once.
        /// </summary>
        private static SfDiagramWasm diagram;
        private Node node;
        private UserHandle hand;

        /// <summary>
        /// The render tree is built by hand, so each sequence number must stay fixed for its
        /// position in the code; Blazor's diffing matches elements across renders by these numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, PageStyle);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\r\n    <br><br>\r\n    ");
            // Each checkbox passes its own handler, which turns one SelectorConstraints flag on or
            // off; the label text carries its own line break markup.
            AddCheckBox(builder, 4, ConstraintsUserHandle, " Constraints UserHandle\r\n    <br>\r\n    ");
            AddCheckBox(builder, 5, ConstraintsRotate, " Constraints Rotate\r\n    <br>\r\n    ");
            AddCheckBox(builder, 6, ConstraintsResizeAll, " Constraints ResizeAll\r\n    <br>\r\n    ");
            AddCheckBox(builder, 7, ResizeNorthWest, " ResizeNorthWest\r\n    <br>\r\n    ");
            AddCheckBox(builder, 8, ResizeNorthEast, " ResizeNorthEast\r\n    <br>\r\n    ");
            AddCheckBox(builder, 9, ResizeSouthWest, " ResizeSouthWest\r\n    <br>\r\n    ");
            AddCheckBox(builder, 10, ResizeSouthEast, " ResizeSouthEast\r\n    <br>\r\n    ");
            AddCheckBox(builder, 11, ResizeNorth, " ResizeNorth\r\n    <br>\r\n    ");
            AddCheckBox(builder, 12, ResizeSouth, " ResizeSouth\r\n     <br>\r\n    ");
            AddCheckBox(builder, 13, ResizeWest, " ResizeWest\r\n    <br>\r\n    ");
            AddCheckBox(builder, 14, ResizeEast, " ResizeEast\r\n     <br>\r\n    ");
            AddCheckBox(builder, 15, ConnectorTargetThumb, " ConnectorTargetThumb\r\n    <br>\r\n    ");
            AddCheckBox(builder, 16, ConnectorSourceThumb, " ConnectorSourceThumb\r\n    <br>\r\n    ");
            // The "None" box overwrites the whole constraint set, so it undoes any single flags
            // set by the boxes above.
            AddCheckBox(builder, 17, none, " None\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n\r\n");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(21);
            builder.AddAttribute(22, "ID", "diagram");
            builder.AddAttribute(23, "Width", "1000px");
            builder.AddAttribute(24, "Height", "1000px");
            builder.AddAttribute(25, "Nodes", nodes);
            builder.AddAttribute(26, "Connectors", connectors);
            // Called by the diagram to pick a cursor; the three parameters are the action, an
            // active flag and the name of the handle under the pointer.
            builder.AddAttribute(27, "GetCustomCursor", new Func<Actions, bool, string, string>(cursor));
            builder.AddAttribute(28, "SelectedItems", select);
            // Called by the diagram to choose a tool for an action on a handle id; a null return
            // from tools leaves no custom tool.
            builder.AddAttribute(29, "GetCustomTool", new Func<Actions, string, ToolBase>(tools));
            builder.AddAttribute(30, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<DiagramTemplates>(0);
                // The template fragment is rendered for each user handle; only handles with
                // Template set produce content, so "handle4" is the only one that shows the orange
                // button.
                childBuilder.AddAttribute(1, "UserHandleTemplate", (RenderFragment<UserHandle>)(personInfo => templateBuilder =>
                {
                    if (personInfo.Template == true)
                    {
                        templateBuilder.OpenElement(0, "div");
                        templateBuilder.AddAttribute(1, "style", "height: 100%; width: 100%; background:orange");
                        templateBuilder.OpenElement(2, "input");
                        templateBuilder.AddAttribute(3, "type", "button");
                        templateBuilder.AddAttribute(4, "value", "Button2");
                        // The button's click calls OnClick, which widens the first node.
                        templateBuilder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action<MouseEventArgs>(OnClick)));
                        templateBuilder.CloseElement();
                        templateBuilder.CloseElement();
                    }
                }));
                childBuilder.CloseComponent();
            }));
            // Stores the rendered diagram in the static field; the constraint handlers, tools and
            // CloneAndTool all read the diagram through it.
            builder.AddComponentReferenceCapture(31, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one checkbox followed by its label text. The caller's sequence number wraps the
        /// block in a region, so the inner numbers 0 to 3 can repeat for every checkbox without
        /// clashing.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, Action<ChangeEventArgs> handler, string label)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, handler));
            builder.CloseElement();
            builder.AddMarkupContent(3, label);
            builder.CloseRegion();
        }

        /// <summary>
        /// Represents the tool for cloning selected objects.
        /// </summary>
        public class CloneAndTool : ToolBase
        {
            public CloneAndTool(CommandHandler commandHandler) : base(commandHandler)
            {
            }

            /// <summary>
            /// Runs when the pointer goes down on "handle1". It copies the size limits, offset and
            /// shape of the first selected node into a new node. When nothing is selected, the new
            /// node keeps default values. The copy is moved by 10 in each direction, added to the
            /// diagram, and then made the only selection, so the following drag acts on the copy.
            /// </summary>
            public override void OnMouseDown(DiagramMouseEventArgs args)
            {
                // Source and SourceWrapper are set before base.OnMouseDown so the base tool starts
                // from the first selected node, when a node is selected.
                if (SelectedItem.diagram.SelectedItems.Nodes.Count > 0) args.Source = SelectedItem.diagram.SelectedItems.Nodes[0];
                args.SourceWrapper = SelectedItem.diagram.SelectedItems.Wrapper;
                // Runs after Source and SourceWrapper are set, so the base tool starts from the
                // first selected node and the selector wrapper.
                base.OnMouseDown(args);
                Node cloneNode = new Node();
                if (SelectedItem.diagram.SelectedItems.Nodes.Count > 0)
                {
                    var node = SelectedItem.diagram.SelectedItems.Nodes[0];
                    cloneNode.OffsetX = node.OffsetX;
                    cloneNode.OffsetY = node.OffsetY;
                    cloneNode.Width = node.Width;
                    cloneNode.Height = node.Height;
                    cloneNode.MinWidth = node.MinWidth;
                    cloneNode.MinHeight = node.MinHeight;
                    cloneNode.MaxWidth = node.MaxWidth;
                    cloneNode.MaxHeight = node.MaxHeight;
                    cloneNode.Shape = node.Shape;
                }
                // The shift is applied in both cases; for example, a node at (100, 100) gives a
                // copy at (110, 110).
                cloneNode.OffsetX += 10;
                cloneNode.OffsetY += 10;
                // The node is added before it is looked up by ID, so GetObject can find it in the
                // diagram.
                SelectedItem.diagram.Nodes.Add(cloneNode);
                // Source is switched from the original node to the object found under the copy's
                // ID.
                args.Source = SelectedItem.diagram.GetObject(cloneNode.ID);
                SelectedItem.diagram.Select(new ObservableCollection<IDiagramObject>() { SelectedItem.diagram.GetObject(cloneNode.ID) }, false);
            }
        }

        /// <summary>
        /// The OnClick function of Button
        /// </summary>
        public void OnClick(EventArgs args)
        {
            // Reads the first node of the page's collection; starting from the initial width of
            // 50, each click makes it 70, then 90, and so on.
            var Node1 = nodes[0];
            Node1.Width = Node1.Width + 20;
        }

        /// <summary>
        /// The event handler for the getCustomCursor
        /// </summary>
        public string cursor(Actions action, bool active, string handle)
        {
            // "handle1" and "handle2" both give a crosshair. Any other drag gives the grabbing
            // cursor, and every other case returns null.
            string customCursor = null;
            if (handle == "handle1")
            {
                customCursor = "crosshair";
            }
            else if (handle == "handle2")
            {
                customCursor = "crosshair";
            }
            else if (action == Actions.Drag)
            {
                customCursor = "-webkit-grabbing";
            }
            return customCursor;
        }
        /// <summary>
        /// The event handler for the getCustomTool
        /// </summary>
        public ToolBase tools(Actions action, string id)
        {
            // Only "handle1" gets the cloning tool, built from the diagram's command handler;
            // every other id and action returns null.
            ToolBase tool = null;
            if ((id == "handle1"))
            {
                tool = new CloneAndTool(diagram.CommandHandler);
            }
            return tool;
        }

        protected override void OnInitialized()
        {
            // Replaces the collection from the field initializer with three flow shapes:
            // terminator, process and decision. Their IDs, sizes and positions are set in the loop
            // below.
            nodes = new DiagramObjectCollection<Node>() {

                new Node()
                {
                    Shape = new FlowShape()
                    {
                        Type = Shapes.Flow, Shape = FlowShapes.Terminator
                    },
                },
                new Node()
                {
                    Shape = new FlowShape()
                    {
                        Type = Shapes.Flow, Shape = FlowShapes.Process
                    },
                },
                new Node()
                {
                    Shape = new FlowShape()
                    {
                        Type = Shapes.Flow, Shape = FlowShapes.Decision
                    },
                }
            };
            int horizontal = 100;
            int vertical = 100;
            int width = 50;
            int height = 50;
            var j = 1.00;
            // The loop counts from 1 so that IDs become node1 to node3, and each node is 50 by 50.
            // j starts at 1.0 and grows by 1.5 per node, so the X offsets are 100, 250 and 400,
            // all at Y 100.
            for (int i = 1; i <= nodes.Count; i++)
            {
                nodes[i - 1].ID = "node" + i.ToString();
                nodes[i - 1].Width = width;
                nodes[i - 1].Height = height;
                nodes[i - 1].OffsetX = j * horizontal;
                nodes[i - 1].OffsetY = vertical;
                j += 1.50;
                // Every sixth node would start a new row 200 lower with j reset to 1.0; with three
                // nodes, this branch is not reached.
                if (i % 6 == 0)
                {
                    j = 1.00;
                    horizontal = 100;
                    vertical += 200;
                }
            }
            //Initialize the connector
            var nodeId = new[] { "node1", "node2", "node3" };
            var sourcePoints = new[] { new Point() { X = 200, Y = 200 }, new Point() { X = 300, Y = 200 }, new Point() { X = 600, Y = 200 }, new Point() { X = 800, Y = 200 }, new Point() { X = 1000, Y = 200 }, new Point() { X = 1200, Y = 200 },
            new Point() { X = 200, Y = 400 },new Point() { X = 400, Y = 400 }, new Point() { X = 600, Y = 400 }, new Point() { X = 800, Y = 400 }, new Point() { X = 1000, Y = 400 },new Point() { X = 1200, Y = 400 },
            new Point() { X = 200, Y = 600 }, new Point() { X = 400, Y = 600 }, new Point() { X = 600, Y = 600 }, new Point() { X = 800, Y = 600 }, new Point() { X = 1000, Y = 600 }, new Point() { X = 1200, Y = 600 },
            new Point() { X = 200, Y = 800 }, new Point() { X = 400, Y = 800 }, new Point() { X = 600, Y = 800 }, new Point() { X = 800, Y = 800 }, new Point() { X = 1000, Y = 800 }, new Point() { X = 1200, Y = 800 },
            new Point() { X = 200, Y = 1000 }, new Point() { X = 400, Y = 1000 }, new Point() { X = 600, Y = 1000 }, new Point() { X = 800, Y = 1000 }, new Point() { X = 1000, Y = 1000 }, new Point() { X = 1200, Y = 1000},};
            
            // One straight connector for each node ID. Connector i starts at sourcePoints[i] and
            // ends on node i+1; for example, connector1 runs from (300, 200) to node2.
            for (int i = 0; i < nodeId.Length; i++)
            {
                var connector = new Connector()
                {
                    ID = "connector" + i.ToString(),
                    Type = Segments.Straight,
                    TargetID = nodeId[i],
                    SourcePoint = sourcePoints[i],
                };
                connectors.Add(connector);
                j++;
            }
            // Three handles on different sides of the selector. "handle1" draws path data at the
            // bottom, and its name is the one that tools and cursor match. "handle2" shows an
            // image on the left. "handle4" sets Template, so its content comes from the
            // UserHandleTemplate fragment.
            handle = new DiagramObjectCollection<UserHandle>() {
                new UserHandle()
                {
                    Name="handle1",PathData="M10.13,0 L1.45,0 C0.66,0,0,0.55,0,1.26 L0,10 L1.45,10 L1.45,1.26 L10.1,1.26 L10.1,0 Z M12.3,2.49 L4.36,2.49 C3.57,2.49,2.91,3.04,2.91,3.75 L2.91,12.49 C2.91,13.18,3.54,13.75,4.36,13.75 L12.3,13.75 C13.09,13.75,13.75,13.2,13.75,12.49 L13.75,3.75 C13.72,3.07,13.09,2.49,12.3,2.49 Z M12.3,12.47 L4.36,12.47 L4.36,3.75 L12.3,3.75 L12.3,12.47 Z",
                    Visible=true,BackgroundColor="red",Offset=0,Size=30,Side=Side.Bottom,
                    Margin=new Margin(){Top=10,Bottom=0,Left=0,Right=0},PathColor="brown"
                },
                new UserHandle()
                {
                    Name="handle2",Size=30,
                    Source="https://www.w3schools.com/images/w3schools_green.jpg",
                    Visible=true,BackgroundColor="yellow",Offset=0,Side=Side.Left,
                    Margin=new Margin(){Top=0,Bottom=0,Left=0,Right=20},PathColor="brown"
                },
                new UserHandle()
                {
                    Name="handle4",Template=true,
                    Visible=true,BackgroundColor="blue",Offset=0,Side=Side.Right,
                    Margin=new Margin(){Top=10,Bottom=10,Left=20,Right=0},PathColor="brown"
                },
            };
            // Attaching the handles to the selector is what makes them appear around selected
            // items.
            select.UserHandles = handle;
        }
        /// <summary>
        /// Checking the box removes the UserHandle flag and unchecking adds it back; the ten
        /// handlers that follow use the same pattern for one flag each.
        /// </summary>
        public void ConstraintsUserHandle(ChangeEventArgs args)
        {
            // The checkbox change event carries a bool; a value of any other type would make the
            // cast throw.
            if ((bool)args.Value!)
            {
                // Clearing with AND NOT touches only this bit; for example, Default minus
                // UserHandle keeps rotate and resize active.
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.UserHandle;
            }
            else
            {
                // OR sets the bit again whether or not it is already present, so repeated unchecks
                // have no further effect.
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.UserHandle;
            }
        }
        public void ConstraintsRotate(ChangeEventArgs args)
        {
            if ((bool)args.Value!)
            {
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.Rotate;
            }
            else
            {
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.Rotate;
            }
        }
        /// <summary>
        /// ResizeAll is changed as one value, so it sets or clears every resize flag it contains at
        /// once; it can also undo changes made by the single-direction boxes.
        /// </summary>
        public void ConstraintsResizeAll(ChangeEventArgs args)
        {
            if ((bool)args.Value!)
            {
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeAll;
            }
            else
            {
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeAll;
            }
        }
        public void ResizeNorthWest(ChangeEventArgs args)
        {
            if ((bool)args.Value!)
            {
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorthWest;
            }
            else
            {
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeNorthWest;
            }
        }
        public void ResizeNorthEast(ChangeEventArgs args)
        {
            if ((bool)args.Value!)
            {
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorthEast;
            }
            else
            {
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeNorthEast;
            }
        }
        public void ResizeSouthWest(ChangeEventArgs args)
        {
            if ((bool)args.Value!)
            {
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouthWest;
            }
            else
            {
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeSouthWest;
            }
        }
        public void ResizeSouthEast(ChangeEventArgs args)
        {
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouthEast;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeSouthEast;
            }
        }
        public void ResizeNorth(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeNorth;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeNorth;
            }
}
        public void ResizeSouth(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeSouth;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeSouth;
            }
}
        public void ResizeWest(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeWest;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeWest;
            }
}
        public void ResizeEast(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ResizeEast;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ResizeEast;
            }
}
        public void ConnectorSourceThumb(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ConnectorSourceThumb;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ConnectorSourceThumb;
            }
}
        public void ConnectorTargetThumb(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints &= ~SelectorConstraints.ConnectorTargetThumb;
            }
            else
{
                diagram.SelectedItems.Constraints = diagram.SelectedItems.Constraints | SelectorConstraints.ConnectorTargetThumb;
            }
}
        /// <summary>
        /// Checking replaces every flag with None. Unchecking restores Default rather than the
        /// flags set before, so earlier single toggles are lost.
        /// </summary>
        public void none(ChangeEventArgs args)
{
            if ((bool)args.Value!)
{
                diagram.SelectedItems.Constraints = SelectorConstraints.None;
            }
            else
{
                diagram.SelectedItems.Constraints = SelectorConstraints.Default;
            }
}
        private void OnSelectNode(ChangeEventArgs args)
{
            var index = int.Parse(args.Value.ToString());
            node = nodes[index];
        }
        private void OnSelectUserHandle(ChangeEventArgs args)
{
            var index = int.Parse(args.Value.ToString());
            hand = handle[index];
        }
        /// <summary>
        /// Applies the chosen vertical alignment to the handle held in hand; any string other than
        /// the five names leaves it unchanged.
        /// </summary>
        public void handleVAlignment(ChangeEventArgs args)
        {

            string selectedValue = (string)args.Value;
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
                default:
                    break;
            }
        }
        /// <summary>
        /// Moves the handle held in hand to one of four sides; an unmatched value does nothing.
        /// </summary>
        public void side(ChangeEventArgs args)
        {

            string selectedValue = (string)args.Value;
            switch (selectedValue)
            {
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
                default:
                    break;
            }
        }
        /// <summary>
        /// Same mapping as the vertical case, but with Left and Right in place of Top and Bottom.
        /// </summary>
        public void handleHAlignment(ChangeEventArgs args)
        {

            string selectedValue = (string)args.Value;
            switch (selectedValue)
            {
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
                default:
                    break;
            }
        }
        private void Offset(ChangeEventArgs args)
        {
            Double offset = double.Parse(args.Value.ToString());
            hand.Offset = offset;
        }
        private void Size(ChangeEventArgs args)
        {
            Double width = double.Parse(args.Value.ToString());
            hand.Size = width;
        }
        /// <summary>
        /// Casts the event value straight to a string, so a non-string value throws instead of
        /// being converted.
        /// </summary>
        public void handleFillColor(ChangeEventArgs args)
        {
            string color = (string)args.Value;
            hand.BackgroundColor = color;
        }
        public void handleStrokeColor(ChangeEventArgs args)
        {
            string color = (string)args.Value;
            hand.BorderColor = color;
        }
        public void pathColor(ChangeEventArgs args)
        {
            string color = (string)args.Value;
            hand.PathColor = color;
        }
        public void handleStrokeWidth(ChangeEventArgs args)
        {

            // double.Parse uses the current culture and throws on text that is not a number, so an
            // empty field fails before the border width changes.
            Double width = double.Parse(args.Value.ToString());
            hand.BorderWidth = width;
        }
        private void HandleVisibleChange(ChangeEventArgs args)
{
            hand.Visible = (bool)args.Value;
        }
        private void OnPathShapeChange(ChangeEventArgs args)
{
            var shape = args.Value.ToString();
            hand.PathData = shape;
        }
        private void AddNative()
        {
            var newHandle = new UserHandle(){Name="handle5",PathData= "M10,20 A 30,30 0 0 0 40,70 A 30,30 0 1 1 10,20",
                    Visible=true,BackgroundColor="red",Offset=0,Size=50,Side=Side.Top,
                    Margin=new Margin(){Top=10,Bottom=0,Left=0,Right=0},PathColor="brown"};
            handle.Add(newHandle);
            StateHasChanged();
        }
    }
}
