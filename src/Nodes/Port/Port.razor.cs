#pragma warning disable BL0005
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Buttons;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Shared;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;
namespace WasmNativeImplementation.Pages.Nodes.Port
{
	/// <summary>
	/// Routable at /Port; the whole user interface comes from the BuildRenderTree override below.
	/// </summary>
	[Route("/Port")]
	public class Port: ComponentBase
	{
		public string ID = "diagram";

        [Inject]
		IJSRuntime js { get; set; }
        public string Height { get; set; } = "700px";
        /// <summary>
        /// Bound to the diagram's Connectors parameter. It is replaced whenever the diagram raises
        /// ConnectorsChanged.
        /// </summary>
        public DiagramObjectCollection<Connector> Connectors = new DiagramObjectCollection<Connector>();
		private double offsetX;
        private double offsetY;
        private double opacity;
        public DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
        /// <summary>
        /// Set by the reference capture during rendering, so it is null until the first render has
        /// finished. Every handler that reads it runs from a UI event, which can only fire after
        /// that render.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Captured the same way as diagram, and given the diagram in OnAfterRenderAsync.
        /// </summary>
        private Clipboard clipboard;

        /// <summary>
        /// Each helper call gets a base sequence number, and the helper adds fixed offsets to it:
        /// AddButton uses base to base+4, AddSelect uses base to base+11 and AddCheckBox uses base
        /// to base+6. The bases are spaced so these ranges never overlap. For example, the select
        /// at 20 uses 20 to 31 and the next one starts at 40.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Lays the page out in two floated columns, with the diagram taking 70% on the left
            // and the panel 25% on the right.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.OpenComponent<Clipboard>(3);
            builder.AddComponentReferenceCapture(4, value => clipboard = (Clipboard)value);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "<br>");
            // The two buttons use 6 to 10 and 12 to 16, which leaves 20 free for the first select.
            AddButton(builder, 6, "add", "Add-Port", EventCallback.Factory.Create<MouseEventArgs>(this, AddPort));
            AddButton(builder, 12, "remove", "Remove-Port", EventCallback.Factory.Create<MouseEventArgs>(this, RemovePort));

            // The option strings reach the handlers unchanged and are parsed there with the
            // invariant culture. For example, "0.5" becomes 0.5.
            AddSelect(builder, 20, " OffsetX", "poffsetx", PortOffsetXChange, "offsetx", new[] { "0", "0.5", "1" }, "<br><br>");
            AddSelect(builder, 40, " OffsetY", "poffsety", PortOffsetYChange, "offsetx", new[] { "0", "0.5", "1" }, "<br><br>");
            // The option texts must match the exact strings compared in portVAlignment and
            // portHAlignment. Any text that does not match leaves the alignment as it is.
            AddSelect(builder, 60, " Vertical Alignment", "valignment", portVAlignment, "Alignment", new[] { "Stretch", "Top", "Bottom", "Center", "Auto" }, "<br>");
            AddSelect(builder, 80, " Horzontal Alignment", "halignment", portHAlignment, "Alignment", new[] { "Stretch", "Left", "Right", "Center", "Auto" }, "<br>");
            AddSelect(builder, 100, "Port-FillColor", "pfillColor", portFillColor, "White", new[] { "Blue", "Yellow", "Green", "Brown" }, "<br>");
            AddSelect(builder, 120, "Port-StrokeColor", "pstrokecolor", portStrokeColor, "White", new[] { "Blue", "Yellow", "Green", "Brown" }, "<br>");
            AddSelect(builder, 140, "Port-StrokeWidth", "pstrokewidth", portStrokeWidth, "1", new[] { "2", "3", "4", "5" }, "<br>");
            AddSelect(builder, 160, "Port-Width", "pwidth", portWidth, "12", new[] { "15", "20", "25", "30" }, "<br>");
            AddSelect(builder, 180, "Port-Height", "alignment", portHeight, "12", new[] { "15", "20", "25", "30" }, "<br>");
            // "Custom" is turned into a path-shaped port with fixed path data in portShapes.
            AddSelect(builder, 200, "Port-Shapes", "shapes", portShapes, "Style", new[] { "Circle", "X", "Custom", "Square" }, "<br>");

            builder.AddMarkupContent(215, "<b>Port-Visibility</b><br>");
            // Only Visible starts checked, which matches the Visible setting given to each port
            // created in OnInitialized and AddPort. Passing null as the name skips the name
            // attribute.
            AddCheckBox(builder, 220, "Visible", "Visible", true, portvisibility);
            AddCheckBox(builder, 230, "Hidden", "Hidden", false, portvisibilityHidden);
            AddCheckBox(builder, 240, null, "Hover", false, portvisibilityHover);
            AddCheckBox(builder, 250, null, "Connect", false, portvisibilityConnect);

            // Offers 0 to 1 in steps of 0.1, which portOpacity parses with the invariant culture.
            AddSelect(builder, 260, " Opacity", "poffsety", portOpacity, "offsetx", new[] { "0", "0.1", "0.2", "0.3", "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1" }, "<br>");
            // A null label skips the bold heading, so this list has no caption of its own.
            AddSelect(builder, 280, null, "pdasharray", portDashArray, "Style", new[] { "1,1", "1,2", "2,2", "2,3", "3,3", "3,4", "4,4" }, "<br>");

            // Load sends whatever Save stored most recently, so Save has to run first for Load to
            // receive a saved diagram.
            AddButton(builder, 300, null, "Save", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            AddButton(builder, 306, null, "Load", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();

            builder.OpenElement(320, "div");
            builder.AddAttribute(321, "class", "control-section");
            builder.OpenElement(323, "div");
            builder.AddAttribute(324, "id", "diagram-space");
            builder.AddAttribute(325, "class", "sb-mobile-diagram");
            builder.OpenComponent<SfDiagramWasm>(326);
            builder.AddAttribute(327, "Width", "100%");
            builder.AddAttribute(328, "Height", "500px");
            builder.AddAttribute(329, "Connectors", Connectors);
            // With this two-way binding, the field is replaced by the collection the diagram
            // reports. After that, NodeCollection[0] in the handlers reads from the reported
            // collection.
            builder.AddAttribute(330, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => Connectors = value));
            builder.AddAttribute(331, "Nodes", NodeCollection);
            builder.AddAttribute(332, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => NodeCollection = value));
            builder.AddComponentReferenceCapture(333, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each attribute keeps a fixed offset even when the optional id is left out. The sequence
        /// numbers of the later attributes therefore stay the same in both cases.
        /// </summary>
        private void AddButton(RenderTreeBuilder builder, int sequence, string id, string value, EventCallback<MouseEventArgs> onClick)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "type", "button");
            if (id != null)
            {
                builder.AddAttribute(sequence + 2, "id", id);
            }
            builder.AddAttribute(sequence + 3, "value", value);
            builder.AddAttribute(sequence + 4, "onclick", onClick);
            builder.CloseElement();
        }

        /// <summary>
        /// A disabled, preselected placeholder option comes first. Choosing any real option,
        /// including the first one, is therefore a change and fires onchange, and the placeholder
        /// itself can never be sent to a handler.
        /// </summary>
        private void AddSelect(RenderTreeBuilder builder, int sequence, string label, string id, Action<ChangeEventArgs> handler, string placeholder, string[] options, string breaks)
        {
            if (label != null)
            {
                builder.AddMarkupContent(sequence, "<b>" + label + "</b>");
            }
            builder.OpenElement(sequence + 1, "select");
            builder.AddAttribute(sequence + 2, "id", id);
            builder.AddAttribute(sequence + 3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, handler));
            builder.OpenElement(sequence + 4, "option");
            builder.AddAttribute(sequence + 5, "disabled", true);
            builder.AddAttribute(sequence + 6, "selected", true);
            builder.AddContent(sequence + 7, placeholder);
            builder.CloseElement();
            // Every option reuses the offsets +8 to +10. Blazor accepts repeated sequence numbers
            // for frames that are produced inside a loop.
            foreach (string option in options)
            {
                builder.OpenElement(sequence + 8, "option");
                builder.AddAttribute(sequence + 9, "value", option);
                builder.AddContent(sequence + 10, option);
                builder.CloseElement();
            }
            builder.CloseElement();
            // The breaks string is added as raw markup, so it can contain tags such as <br>.
            builder.AddMarkupContent(sequence + 11, breaks);
        }

        /// <summary>
        /// The value string is used both as the input's value attribute and as the visible text
        /// after the box.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string name, string value, bool isChecked, Action<ChangeEventArgs> handler)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "type", "checkbox");
            if (name != null)
            {
                builder.AddAttribute(sequence + 2, "name", name);
            }
            builder.AddAttribute(sequence + 3, "value", value);
            builder.AddAttribute(sequence + 4, "checked", isChecked);
            builder.AddAttribute(sequence + 5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, handler));
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 6, value + "<br>");
        }

        /// <summary>
        /// Runs after every render. By then the reference captures are set, so the clipboard always
        /// holds the diagram instance from the latest render.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Created in OnInitialized and passed to the diagram. Index 0 is node1 because node1 is
        /// added first, and the panel handlers assume this collection is not empty.
        /// </summary>
        public DiagramObjectCollection<Node> NodeCollection { get; set; }
      

		/// <summary>
		/// Runs before the first render, so both collections already hold their items when
		/// BuildRenderTree first passes them to the diagram.
		/// </summary>
		protected override void OnInitialized()
		{
            //Ports with different constraints.
            NodePorts2 = new DiagramObjectCollection<PointPort>();
            // Offsets run from 0 to 1 across the node, so these three ports sit at the top-left
            // corner, the centre and the middle of the right edge. point2 sets no Constraints.
            PointPort point1 = new PointPort()
            {
                ID = "port21",
                Constraints = PortConstraints.Default,
                Offset = new Point { X = 0.0, Y = 0.0 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            NodePorts2.Add(point1);
            PointPort point2 = new PointPort()
            {
                ID = "port22",
                Offset = new Point { X = 0.5, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            NodePorts2.Add(point2);
            PointPort point3 = new PointPort()
            {
                ID = "port23",
                Constraints = PortConstraints.Default,
                Offset = new Point { X = 1, Y = 0.5 },
                Height = 10,
                Width = 10,
                Visibility = PortVisibility.Visible,
                Style = new ShapeStyle { Fill = "yellow", StrokeColor = "blue" }
            };
            NodePorts2.Add(point3);

            NodeCollection = new DiagramObjectCollection<Node>();
            // A free connector attached to no node, running from (100,10) to (200,100).
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourcePoint = new Point { X = 100, Y = 10 },
                TargetPoint = new Point { X = 200, Y = 100 },
                Type = Segments.Straight
            };
            this.Connectors.Add(connector1);



            // node1 has exactly one port at the start, so the handlers that change Ports[0] work
            // until Remove-Port empties it. After that, those handlers do nothing.
            Node node1 = new Node()
            {
                OffsetX = 300,
                OffsetY = 100,

                Height = 100,
                Width = 100,
                ID = "node1",
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    {new PointPort() { ID = "Default", Visibility = PortVisibility.Visible,Constraints= PortConstraints.Default | PortConstraints.Draw,Offset = new Point { X = 1, Y = 0.5},Height= 20,Width= 20}}
                }
            };
            NodeCollection.Add(node1);
            // Carries a path-shaped port drawn from its PathData, and uses a database flow shape.
            Node node6 = new Node()
            {
                ID = "node6",
                OffsetX = 100,
                OffsetY = 200,
                Height = 100,
                Width = 100,
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        {new ShapeAnnotation(){Content="node6" } }
                    },
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    {new PointPort() { ID = "Default", Visibility = PortVisibility.Visible ,Offset = new Point { X = 1, Y = 0.5 },Height = 20,Width = 20,Shape=PortShapes.Path, PathData= "M100,200 C100,100 250,100 250,200 S400,300 400,200" } }
                },
                Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Database }
            };
            NodeCollection.Add(node6);
            // Has the same offset (100,200) as node6, and is also listed as a child of group1.
            Node node4 = new Node()
            {
                ID = "node4",
                OffsetX = 100,
                OffsetY = 200,

                Height = 100,
                Width = 100,
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    {new PointPort() { ID = "Default", Visibility = PortVisibility.Visible , Offset = new Point { X = 1, Y = 0.5 },Height = 20,Width = 20, Shape=PortShapes.Path, PathData= "M100,200 C100,100 250,100 250,200 S400,300 400,200"} }
                },
            };
            NodeCollection.Add(node4);
            Node node5 = new Node()
            {
                ID = "node5",
                OffsetX = 400,
                OffsetY = 300,
                Height = 100,
                Width = 100,
                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        {new ShapeAnnotation(){Content="node5" } }
                    },
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    {new PointPort() { ID = "Default", Visibility = PortVisibility.Visible , Offset = new Point { X = 1, Y = 0.5 },Height = 20,Width = 20, Shape=PortShapes.Path,PathData= "M100,200 C100,100 250,100 250,200 S400,300 400,200"}}
                }
            };
            NodeCollection.Add(node5);
            // Refers to its children by ID, and both node4 and node5 were added to the collection
            // above. No Width or Height is set on the group here.
            Group group1 = new Group()
            {
                ID = "group1",
                OffsetX = 300,
                OffsetY = 300,
                Children = new string[] { "node4", "node5" },

                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
                    {
                        {new ShapeAnnotation(){Content="Group1" } }
                    },
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    {new PointPort() { ID = "Default", Visibility = PortVisibility.Visible , Offset = new Point { X = 1, Y = 0.5 },Height = 20,Width = 20} }
                }
            };
            NodeCollection.Add(group1);
		}
		public void SelectNode(ChangeEventArgs args)
        {
        }
        public void onInteraction(ChangeEventArgs args)
        {
        }
        public void SelectConnector(ChangeEventArgs args)
        {
        }
        public void dragPort()
        {
        }
        public void HoverConnector() 
        {
        }
		public void DragTargetEnd()
        {
        }
		public void DragSourceEnd()
        {
        }	
		
		/// <summary>
		/// Matches the value exactly and case-sensitively. Any other string, or a node with no
		/// ports, leaves everything as it is.
		/// </summary>
		public void portVAlignment(ChangeEventArgs args)
		{
			var value = (string)args.Value;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count > 0)
			{
				if (value == "Stretch")
				{
					node.Ports[0].VerticalAlignment = VerticalAlignment.Stretch;
				}
				else if (value == "Top")
				{
					node.Ports[0].VerticalAlignment = VerticalAlignment.Top;
				}
				else if (value == "Bottom")
				{
					node.Ports[0].VerticalAlignment = VerticalAlignment.Bottom;
				}
				else if (value == "Center")
				{
					node.Ports[0].VerticalAlignment = VerticalAlignment.Center;
				}
				else if (value == "Auto")
				{
					node.Ports[0].VerticalAlignment = VerticalAlignment.Auto;
				}
			}
		}
		
		/// <summary>
		/// Passes the option text straight through as the colour, for example "Blue".
		/// </summary>
		public void portFillColor(ChangeEventArgs args)
		{
			var value = (string)args.Value;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;
			node.Ports[0].Style.Fill = value;
		}
		
		public void portStrokeColor(ChangeEventArgs args)
		{
			var value = (string)args.Value;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;

			node.Ports[0].Style.StrokeColor = value;
		}
		
		/// <summary>
		/// Parses with the current culture. The offered values are whole numbers, so "3" gives 3.0.
		/// </summary>
		public void portStrokeWidth(ChangeEventArgs args)
		{
			double value = double.Parse(args.Value.ToString());
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;
			node.Ports[0].Style.StrokeWidth = value;
		}
		
		/// <summary>
		/// For example, choosing "25" replaces the width of 20 that node1's port starts with.
		/// </summary>
		public void portWidth(ChangeEventArgs args)
		{
			double value = double.Parse(args.Value.ToString());
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;
			node.Ports[0].Width = value;
		}
		/// <summary>
		/// A value that does not parse returns before the node is touched. A valid value is also
		/// kept in the opacity field.
		/// </summary>
		public void portOpacity(ChangeEventArgs args)
		{
			if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;
			node.Ports[0].Style.Opacity = value;
			this.opacity = value;
		}
		public void portDashArray(ChangeEventArgs args)
		{
			var value = (string)args.Value;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;

			node.Ports[0].Style.StrokeDashArray = value;
		}
		
		/// <summary>
		/// Same pattern as portWidth, applied to Height. For example, "30" replaces the starting
		/// 20.
		/// </summary>
		public void portHeight(ChangeEventArgs args)
		{
			double value = double.Parse(args.Value.ToString());
			Node node = this.NodeCollection[0];
			if (node.Ports.Count == 0) return;

			node.Ports[0].Height = value;
		}
		public void portHAlignment(ChangeEventArgs args)
		{
			var value = (string)args.Value;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count > 0)
			{
				if (value == "Stretch")
				{
					node.Ports[0].HorizontalAlignment = HorizontalAlignment.Stretch;
				}
				else if (value == "Left")
				{
					node.Ports[0].HorizontalAlignment = HorizontalAlignment.Left;
				}
				else if (value == "Right")
				{
					node.Ports[0].HorizontalAlignment = HorizontalAlignment.Right;
				}
				else if (value == "Center")
				{
					node.Ports[0].HorizontalAlignment = HorizontalAlignment.Center;
				}
				else if (value == "Auto")
				{
					node.Ports[0].HorizontalAlignment = HorizontalAlignment.Auto;
				}
			}
		}
		/// <summary>
		/// Circle, X and Square only set the shape. Custom also needs path data.
		/// </summary>
		public void portShapes(ChangeEventArgs args)
		{
			var value = (string)args.Value;
			Node node = this.NodeCollection[0];
			if (node.Ports.Count > 0)
			{
				if (value == "Circle")
				{
					node.Ports[0].Shape = PortShapes.Circle;
				}
				else if (value == "X")
				{
					node.Ports[0].Shape = PortShapes.X;
				}
				else if (value == "Custom")//Custom
				{
					// BeginUpdate and EndUpdate bracket both assignments, so the diagram gets the
					// new shape and its path data as one update.
					diagram.BeginUpdate();
					node.Ports[0].Shape = PortShapes.Path;
					node.Ports[0].PathData = "M10,19.707L0.293,10L10,0.293L19.707,10L10,19.707Z";
					diagram.EndUpdate();

				}
				else if (value == "Square")
				{
					node.Ports[0].Shape = PortShapes.Square;
				}
			}
		}
		
		/// <summary>
		/// The visibility checkboxes act on the first selected node, not on NodeCollection[0], so a
		/// node must be selected first; with none selected they do nothing. Each checkbox sets or
		/// clears only its own flag with | or &amp; ~, and leaves the other visibility flags as they
		/// are. For example, Visible | Hover with Hover cleared becomes Visible.
		/// </summary>
		public void portvisibility(ChangeEventArgs args)
		{
			// Casts Value to bool directly. The other three visibility handlers compare
			// Value.ToString() to "True", which is how bool.ToString writes true.
			var visibilty = (bool)args.Value;
			if (diagram.SelectedItems.Nodes.Count == 0) return;
			Node node = diagram.SelectedItems.Nodes[0];
			if (node.Ports.Count > 0)
			{
				if (visibilty == true)
				{
					node.Ports[0].Visibility = node.Ports[0].Visibility | PortVisibility.Visible;
				}
				else
				{
					node.Ports[0].Visibility = node.Ports[0].Visibility & ~PortVisibility.Visible;
				}
			}
		}
		public void portvisibilityHidden(ChangeEventArgs args)
		{
			var visibilty = args.Value.ToString();
			if (diagram.SelectedItems.Nodes.Count == 0) return;
			Node node = diagram.SelectedItems.Nodes[0];
			if (node.Ports.Count > 0)
			{
				if (visibilty == "True")
				{
					node.Ports[0].Visibility = node.Ports[0].Visibility | PortVisibility.Hidden;
				}
				else
				{
					node.Ports[0].Visibility = node.Ports[0].Visibility & ~PortVisibility.Hidden;
				}
			}
		}
		public void portvisibilityHover(ChangeEventArgs args)
		{
			var visibilty = args.Value.ToString();
			if (diagram.SelectedItems.Nodes.Count == 0) return;
			Node node = diagram.SelectedItems.Nodes[0];
			if (node.Ports.Count > 0)
			{
				if (visibilty == "True")
				{
					node.Ports[0].Visibility = node.Ports[0].Visibility | PortVisibility.Hover;
				}
				else
				{	
					node.Ports[0].Visibility = node.Ports[0].Visibility & ~PortVisibility.Hover;
				}
			}
		}
		public void portvisibilityConnect(ChangeEventArgs args)
		{
			var visibilty = args.Value.ToString();
			if (diagram.SelectedItems.Nodes.Count == 0) return;
			Node node = diagram.SelectedItems.Nodes[0];
			if (node.Ports.Count > 0)
			{
				if (visibilty == "True")
				{
					node.Ports[0].Visibility = node.Ports[0].Visibility | PortVisibility.Connect;

				}
				else
				{	
					node.Ports[0].Visibility = node.Ports[0].Visibility & ~PortVisibility.Connect;
				}
			}
		}
		
		/// <summary>
		/// Builds a new Point and keeps the current Y. For example, node1's port at (1, 0.5) with
		/// "0" chosen moves to (0, 0.5). The value is also kept in offsetX.
		/// </summary>
		public void PortOffsetXChange(ChangeEventArgs args)
		{
			if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return;
			Node node = NodeCollection[0];
			if (node.Ports.Count == 0) return;
			node.Ports[0].Offset = new Point { X = value, Y = node.Ports[0].Offset.Y };
			this.offsetX = value;
		}

        /// <summary>
        /// Keeps the current X. For example, a port at (1, 0.5) with "1" chosen moves to (1, 1).
        /// </summary>
        public void PortOffsetYChange(ChangeEventArgs args)
        {
            if (!double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return;
            Node node = NodeCollection[0];
            if (node.Ports.Count == 0) return;
            node.Ports[0].Offset = new Point { X = node.Ports[0].Offset.X, Y = value };
            this.offsetY = value;
        }
		
		 /*Constraints*/
		
        public void ConstraintsNone(ChangeEventArgs<bool> args)
        {
            // These constraint handlers read diagram.Nodes[0], the diagram's own collection, not
            // NodeCollection. Here, checked sets None and unchecked restores Default.
            Node node = this.diagram.Nodes[0];
            if (node.Ports.Count > 0)
            {
                if (args.Checked)
                {
                    node.Ports[0].Constraints = PortConstraints.None;
                }
                else
                {
                    node.Ports[0].Constraints = PortConstraints.Default;
                }
            }
        }
        public void ConstraintsDrag(ChangeEventArgs<bool> args)
        {
            Node node = this.diagram.Nodes[0];
            if (node.Ports.Count > 0)
            {
            }
        }
        public void ConstraintsDraw(ChangeEventArgs<bool> args)
        {
            // When checked, this replaces the whole flag set with Draw alone. When unchecked, it
            // clears only Draw. For example, node1's port starts as Default | Draw, so unchecking
            // leaves Default, while checking leaves only Draw.
            Node node = this.diagram.Nodes[0];
            if (node.Ports.Count > 0)
            {
                if (args.Checked)
                {
                    node.Ports[0].Constraints = PortConstraints.Draw;
                }
                else
                {
                    node.Ports[0].Constraints &= ~PortConstraints.Draw;
                }
            }
        }
		
        public void ConstraintsInconnect(ChangeEventArgs<bool> args)
        {
            // Same pattern as ConstraintsDraw: checked leaves InConnect as the only flag, and
            // unchecked removes just InConnect.
            Node node = this.diagram.Nodes[0];
            if (node.Ports.Count > 0)
            {
                if (args.Checked)
                {
                    node.Ports[0].Constraints = PortConstraints.InConnect;
                }
                else
                {
                    node.Ports[0].Constraints &= ~PortConstraints.InConnect;
                }
            }
        }
        public void ConstraintsOutConnect(ChangeEventArgs<bool> args)
        {
            // Same pattern: checked leaves OutConnect as the only flag, and unchecked removes just
            // OutConnect.
            Node node = this.diagram.Nodes[0];
            if (node.Ports.Count > 0)
            {
                if (args.Checked)
                {
                    node.Ports[0].Constraints = PortConstraints.OutConnect;
                }
                else
                {
                    node.Ports[0].Constraints &= ~PortConstraints.OutConnect;
                }
            }
        }
        public void ConstraintsDefault(ChangeEventArgs<bool> args)
        {
            // The reverse of ConstraintsNone: checked sets Default and unchecked sets None.
            Node node = this.diagram.Nodes[0];
            if (node.Ports.Count > 0)
            {
                if (args.Checked)
                {
                    node.Ports[0].Constraints = PortConstraints.Default;
                }
                else
                {
                    node.Ports[0].Constraints = PortConstraints.None;
                }
            }
        }
		/// <summary>
		/// Appends to the end of the list, so Ports[0], which the panel handlers edit, changes only
		/// if the list was empty. The new port gets no ID, size or style here, and its Y of 1.3
		/// lies outside the 0 to 1 range offered by the offset lists.
		/// </summary>
		public void AddPort()
		{
			PointPort point1 = new PointPort()
			{
				Visibility = PortVisibility.Visible,
				Offset = new Point { X = 0.5, Y = 1.3 },
			};
			this.NodeCollection[0].Ports.Add(point1);
		}

		/// <summary>
		/// Always removes the first port. The next port, for example one appended by AddPort, then
		/// becomes Ports[0] and the target of the panel handlers. With no ports, nothing happens.
		/// </summary>
		public void RemovePort()
		{
			if (this.NodeCollection[0].Ports.Count > 0)
			{
				this.NodeCollection[0].Ports.Remove(this.NodeCollection[0].Ports[0]);
			}
		}
		
		public async void OnUndo()
        {
        }
        
        public async void OnRedo()
        {
        }
        public async void Cut()
        {
        }
        
        public async void Copy()
        {
        }
        
        public async void Paste()
        {
        }
        /// <summary>
        /// Null until Save runs. After that, it holds the string returned by SaveDiagram.
        /// </summary>
        private string data;
        
        private void Save()
        {
            data = this.diagram.SaveDiagram();
        }
        
        /// <summary>
        /// Awaits LoadDiagram with the string stored by the last Save.
        /// </summary>
        private async Task Load()
        {
            await this.diagram.LoadDiagram(data);
        }
    }
}
