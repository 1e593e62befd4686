/*
 * Shows a Syncfusion WebAssembly diagram of a seventeen-node tree arranged by a mind-map layout
 * rooted at node1, beside a panel with two number inputs and a button. OnInitialized fills the
 * nodes and connectors collections before the first render. BuildRenderTree then hands both
 * collections, the spacing, orientation and alignment fields, and the GetBranch callback to the
 * diagram and its Layout child. The spacing inputs' handlers write fields, and because their
 * callbacks use this component as receiver, the component re-renders and the Layout receives the
 * new values. Each AddNode click hangs one more leaf off node17 and reruns the layout through the
 * diagram reference captured during rendering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Globalization;

namespace WasmNativeImplementation.Pages.layout
{
    [Route("/MindMapLocal")]
	public class MindMapLocal : ComponentBase
	{
		/// <summary>
		/// Filled by the component reference capture in BuildRenderTree, so it is null until the
		/// diagram has rendered once; AddNode uses it to batch changes and rerun the layout.
		/// </summary>
		private SfDiagramWasm diagram;
		/// <summary>
		/// Passed to the Layout as Orientation; it starts at the enum's default value and is
		/// written by OrientationChanged or by OnOrientationChanged.
		/// </summary>
		private LayoutOrientation oreintation;
		/// <summary>
		/// ID the mind-map layout treats as its root; it must match a node added in OnInitialized,
		/// here the one whose connectors lead to node2 and node3.
		/// </summary>
		private string root = "node1";
		/// <summary>
		/// Margin values which, like bottom, right and left below, start at 50 and are replaced by
		/// whole numbers from the matching MarginChange handler.
		/// </summary>
		private double top = 50;		
		public DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
		private double bottom = 50;
		private double right = 50;
		private double left = 50;
		/// <summary>
		/// Both alignments start at Auto and reach the Layout on every render; horizontal and
		/// vertical map selection strings onto them.
		/// </summary>
		private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Auto;
		private VerticalAlignment verticalAlignment = VerticalAlignment.Auto;

		// How many leaves AddNode has added, so that each click gives its node and connector new IDs.
		private int leaves;

		/// <summary>
		/// Both start at 30 to match the inputs' value and min attributes; the change handlers and
		/// the Layout's Changed callbacks overwrite them.
		/// </summary>
		private int HorizontalSpacing = 30;
		private int VerticalSpacing = 30;
		
		/// <summary>
		/// Handed to the diagram as Nodes; AddNode appends through AddAsync so the diagram learns
		/// of each new node.
		/// </summary>
		private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

		public DiagramObjectCollection<PointPort> Ports = new DiagramObjectCollection<PointPort>();

        public DiagramObjectCollection<PointPort> Ports2 = new DiagramObjectCollection<PointPort>();

        /// <summary>
        /// Each connector names its ends by node ID, so every SourceID and TargetID must already be
        /// present in nodes.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

		/// <summary>
		/// Each integer is the renderer's sequence number for that call site and is compared
		/// between renders to diff the output, so an edited call keeps its own number.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Places the properties panel and the diagram side by side: diagram-space takes 80%
			// floated left, properties 20% floated right.
			builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 80%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 20%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

			builder.OpenElement(1, "div");
			builder.AddAttribute(2, "id", "properties");
			builder.AddMarkupContent(3, "\r\n   ");
			builder.AddMarkupContent(4, "<b>HorizontalSpacing:</b>\r\n    ");
			builder.OpenElement(5, "input");
			builder.AddAttribute(6, "type", "number");
			builder.AddAttribute(7, "value", "30");
			builder.AddAttribute(8, "min", "30");
			builder.AddAttribute(9, "max", "1000");
			builder.AddAttribute(10, "step", "10");
			// Created with this component as receiver, so after NodeWidthChange runs the component
			// re-renders and the new HorizontalSpacing reaches the Layout below.
			builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeWidthChange));
			builder.CloseElement();
			builder.AddMarkupContent(12, "<br>\r\n    ");
			builder.AddMarkupContent(13, "<b>VerticalSpacing:</b>\r\n    ");
			builder.OpenElement(14, "input");
			builder.AddAttribute(15, "type", "number");
			builder.AddAttribute(16, "value", "30");
			builder.AddAttribute(17, "min", "30");
			builder.AddAttribute(18, "max", "1000");
			builder.AddAttribute(19, "step", "10");
			builder.AddAttribute(20, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeHeightChange));
			builder.CloseElement();
			builder.AddMarkupContent(21, "\r\n    <br>\r\n    <br>\r\n    <br>\r\n    ");
			builder.OpenElement(22, "input");
			builder.AddAttribute(23, "type", "button");
			builder.AddAttribute(24, "value", "AddNode");
			// AddNode returns a Task; the callback awaits it before the component re-renders.
			builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddNode));
			builder.CloseElement();
			builder.AddMarkupContent(26, "\r\n");
			builder.CloseElement();
			builder.AddMarkupContent(27, "\r\n");

			builder.OpenElement(28, "div");
			builder.AddAttribute(29, "id", "diagram-space");
			builder.AddMarkupContent(30, "\r\n    ");
			builder.OpenComponent<SfDiagramWasm>(31);
			builder.AddAttribute(32, "ID", "diagram");
			builder.AddAttribute(33, "Width", "1300px");
			builder.AddAttribute(34, "Height", "800px");
			builder.AddAttribute(35, "Nodes", nodes);
			// The diagram passes nodes to NodeDefaults, which labels each one with its ID.
			builder.AddAttribute(36, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
			builder.AddAttribute(37, "Connectors", connectors);
			builder.AddAttribute(38, "ChildContent", (RenderFragment)(layoutBuilder =>
			{
				layoutBuilder.AddMarkupContent(39, "\r\n        ");
				layoutBuilder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.Layout>(40);
				layoutBuilder.AddAttribute(41, "Type", LayoutType.MindMap);
				layoutBuilder.AddAttribute(42, "Root", root);
				// GetBranch decides, node by node, which BranchTypes value the mind-map layout
				// uses.
				layoutBuilder.AddAttribute(58, "GetBranch", new Func<IDiagramObject, BranchTypes>(GetBranch));
				layoutBuilder.AddAttribute(43, "HorizontalSpacing", HorizontalSpacing);
				// Each Changed callback writes the Layout's value back into the field, so the next
				// render passes the same value rather than resetting it.
				layoutBuilder.AddAttribute(44, "HorizontalSpacingChanged", EventCallback.Factory.Create<int>(this, (int value) => HorizontalSpacing = value));
				layoutBuilder.AddAttribute(45, "Orientation", oreintation);
				layoutBuilder.AddAttribute(46, "OrientationChanged", EventCallback.Factory.Create<LayoutOrientation>(this, (LayoutOrientation value) => oreintation = value));
				layoutBuilder.AddAttribute(47, "VerticalSpacing", VerticalSpacing);
				layoutBuilder.AddAttribute(48, "VerticalSpacingChanged", EventCallback.Factory.Create<int>(this, (int value) => VerticalSpacing = value));
				layoutBuilder.AddAttribute(49, "HorizontalAlignment", horizontalAlignment);
				layoutBuilder.AddAttribute(50, "HorizontalAlignmentChanged", EventCallback.Factory.Create<HorizontalAlignment>(this, (HorizontalAlignment value) => horizontalAlignment = value));
				layoutBuilder.AddAttribute(51, "VerticalAlignment", verticalAlignment);
				layoutBuilder.AddAttribute(52, "VerticalAlignmentChanged", EventCallback.Factory.Create<VerticalAlignment>(this, (VerticalAlignment value) => verticalAlignment = value));
				layoutBuilder.CloseComponent();
				layoutBuilder.AddMarkupContent(53, "\r\n        ");
				layoutBuilder.OpenComponent<SnapSettings>(54);
				layoutBuilder.CloseComponent();
				layoutBuilder.AddMarkupContent(55, "\r\n    ");
			}));
			// Stores the rendered SfDiagramWasm instance for AddNode's BeginUpdate, DoLayout and
			// EndUpdate calls.
			builder.AddComponentReferenceCapture(56, value => diagram = (SfDiagramWasm)value);
			builder.CloseComponent();
			builder.AddMarkupContent(57, "\r\n");
			builder.CloseElement();
		}

		/// <summary>
		/// Only node3 gets BranchTypes.Root; every other node, including node1 and each node
		/// AddNode creates, gets Right.
		/// </summary>
		private BranchTypes GetBranch(IDiagramObject obj)
		{
			if ((obj as Node).ID == "node3")
			{
				return BranchTypes.Root;
			}
			return BranchTypes.Right;
		}

		/// <summary>
		/// Runs once before the first render, so the diagram's first render already holds the whole
		/// tree: node1 links to node2 and node3, each of node2 to node8 has two children, and node9
		/// to node17 are leaves.
		/// </summary>
		protected override void OnInitialized()
		{
			nodes.Add(new Node()
			{
				ID = "node1",
				Width = 70,
				Height = 70,
				Ports = new DiagramObjectCollection<PointPort>
				{
					new PointPort()
					{
						// Offsets are fractions of the node's width and height, so X=1,Y=0.5 is
						// the midpoint of the right edge and X=0,Y=0.5 the midpoint of the left
						// edge; connectors pick these ports by ID.
						ID="left",Offset=new Point(){X=1,Y=0.5}
					},
					new PointPort()
					{
						ID="right",Offset=new Point(){X=0,Y=0.5}
					},
				}
			  
			});
			nodes.Add(new Node()
			{
				ID = "node2",
				Width = 70,
				Ports = new DiagramObjectCollection<PointPort>
				{
					new PointPort()
					{
						ID="left",Offset=new Point(){X=0,Y=0.5}
					}
				},
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node3",
				Width = 70,
				Ports = new DiagramObjectCollection<PointPort>
				{
				   new PointPort()
					{
						ID="right",Offset=new Point(){X=1,Y=0.5}
					}
				},
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node4",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node5",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node6",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node7",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node8",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node9",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node10",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node11",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node12",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node13",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node14",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node15",
				Width = 70,
				Height = 70
			});
			nodes.Add(new Node()
			{
				ID = "node16",
				Width = 70,
				Height = 70
			});
			// node17 carries a "right" port because AddNode starts every new leaf's connector
			// there.
			nodes.Add(new Node()
			{
				ID = "node17",
				Width = 70,
				Ports = new DiagramObjectCollection<PointPort>
				{
					new PointPort()
					{
						ID="right",Offset=new Point(){X=1,Y=0.5}
					},
				},
				
				Height = 70
			});
			// connector1 and connector2 attach to named ports at both ends; the later connectors
			// give no port IDs.
			connectors.Add(new Connector()
			{
				ID = "connector1",
				SourceID = "node1",
				SourcePortID = "left",
				TargetID = "node2",
				TargetPortID = "left",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector2",
				SourceID = "node1",
				SourcePortID = "right",
				TargetID = "node3",
				TargetPortID = "right",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector3",
				SourceID = "node2",
				TargetID = "node4",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector4",
				SourceID = "node2",
				TargetID = "node5",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector5",
				SourceID = "node3",
				TargetID = "node6",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector6",
				SourceID = "node3",
				TargetID = "node7",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector7",
				SourceID = "node4",
				TargetID = "node8",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector8",
				SourceID = "node4",
				TargetID = "node9",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector9",
				SourceID = "node5",
				TargetID = "node10",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector10",
				SourceID = "node5",
				TargetID = "node11",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector11",
				SourceID = "node6",
				TargetID = "node12",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector12",
				SourceID = "node6",
				TargetID = "node13",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector13",
				SourceID = "node7",
				TargetID = "node14",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector14",
				SourceID = "node7",
				TargetID = "node15",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector15",
				SourceID = "node8",
				TargetID = "node16",
				Type = Segments.Straight
			});
			connectors.Add(new Connector()
			{
				ID = "connector16",
				SourceID = "node8",
				TargetID = "node17",
				Type = Segments.Straight
			});
		}

		/// <summary>
		/// Replaces whatever Annotations the node had with a single label showing its ID, so node5
		/// is labeled "node5".
		/// </summary>
		void NodeDefaults(IDiagramObject obj)
        {
			(obj as Node).Annotations = new DiagramObjectCollection<ShapeAnnotation>
				{
			new ShapeAnnotation()
			   {
				Content = (obj as Node).ID
				}
				};
		}

		/// <summary>
		/// Makes a connector straight and sets arrow shapes on both existing decorators.
		/// </summary>
		void ConnectorDefaults(IDiagramObject connector)
		{
			(connector as Connector).Type = Segments.Straight ;
			(connector as Connector).SourceDecorator.Shape = DecoratorShapes.Arrow;
			(connector as Connector).TargetDecorator.Shape = DecoratorShapes.Arrow;
		}

		/// <summary>
		/// Maps four selection strings onto LayoutOrientation values; any other string leaves
		/// oreintation unchanged.
		/// </summary>
		void OnOrientationChanged(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
			switch (args.Value.ToString())
			{
				case "topToBottom": oreintation = LayoutOrientation.TopToBottom;
					break;
				case "bottomToTop": oreintation = LayoutOrientation.BottomToTop;
					break;
				case "rightToLeft": oreintation = LayoutOrientation.RightToLeft;
					break;
				case "leftToRight": oreintation = LayoutOrientation.LeftToRight;
					break;

				default:
					break;
			}


        }
		/// <summary>
		/// Maps "topToBottom" to Auto, "bottomToTop" to Left, "rightToLeft" to Right and
		/// "leftToRight" to Center; other strings change nothing.
		/// </summary>
		void horizontal(Microsoft.AspNetCore.Components.ChangeEventArgs args)
		{
			switch (args.Value.ToString())
			{
				case "topToBottom":
					horizontalAlignment = HorizontalAlignment.Auto;
					break;
				case "bottomToTop":
					horizontalAlignment = HorizontalAlignment.Left;
					break;
				case "rightToLeft":
					horizontalAlignment = HorizontalAlignment.Right;
					break;
				case "leftToRight":
					horizontalAlignment = HorizontalAlignment.Center;
					break;

				default:
					break;
			}

		}
		/// <summary>
		/// Maps the same four strings to Top, Auto, Center and Bottom in that order; other strings
		/// change nothing.
		/// </summary>
		void vertical(Microsoft.AspNetCore.Components.ChangeEventArgs args)
		{
			switch (args.Value.ToString())
			{
				case "topToBottom":
					verticalAlignment = VerticalAlignment.Top;
					break;
				case "bottomToTop":
					verticalAlignment = VerticalAlignment.Auto;
					break;
				case "rightToLeft":
					verticalAlignment = VerticalAlignment.Center;
					break;
				case "leftToRight":
					verticalAlignment = VerticalAlignment.Bottom;
					break;

				default:
					break;
			}

		}




		private void NodeWidthChange(ChangeEventArgs args)
		{
			// A field cleared to an empty string or holding a fraction such as "35.5" leaves the
			// spacing as it is. The min and max attributes only guide the browser's input and are
			// not enforced here.
			if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return;
			// Entering "100" stores 100, and the Layout receives it on the render that follows
			// this callback.
			HorizontalSpacing = n;

		}

		private void NodeHeightChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
		{

			// Same conversion rules as NodeWidthChange: an empty or fractional value is ignored.
			if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return;
			VerticalSpacing = n;
		}
		/// <summary>
		/// The margin handlers share one parse: NumberStyles.Integer accepts a leading sign, so
		/// "-5" is stored, while "" or "12.5" is ignored; the int is widened to double.
		/// </summary>
		private void LeftMarginChange(ChangeEventArgs args)
		{
			if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return;
			left = n;
		}
		private void TopMarginChange(ChangeEventArgs args)
		{
			if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return;
			top = n;
		}
		private void BottomMarginChange(ChangeEventArgs args)
		{
			if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return;
			bottom = n;
		}
		private void RightMarginChange(ChangeEventArgs args)
		{
			if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) return;
			right = n;
		}
		/// <summary>
		/// Each call creates one node and one connector whose IDs come from leaves, then lays the
		/// diagram out again.
		/// </summary>
		private async System.Threading.Tasks.Task AddNode()
		{

			// The first click builds node18 and connector17, the next node19 and connector18, and so on.
			Node node = new Node()
			{
				ID = "node" + (18 + leaves),
				Width = 70,
				Height = 70,
				Shape = new Path { Type = Shapes.Path, Data = "M10,20 A 30,30 0 0 0 40,70 A 30,30 0 1 1 10,20" }
			};
			// BeginUpdate here and EndUpdate after DoLayout make the diagram apply the new node,
			// connector and repositioning as one batch.
			diagram.BeginUpdate();
			// The node is added before the connector because the connector's TargetID refers to
			// the new node.
			await nodes.AddAsync(node);

			// Connector numbers run one behind node numbers because the initial tree ends at
			// connector16 and node17; with leaves at 2 this builds connector19 for node20.
			Connector connector = new Connector()
			{
				ID = "connector" + (17 + leaves),
				TargetDecorator = new Decorator()
				{
					Shape = DecoratorShapes.Custom,
					PathData = "M20 12 L4 12 L4 22 L22 22 L22 14 L20 14 L20 12 L22 14 Z"
				}
			};
			// Every new leaf hangs off node17's "right" port, so node17 gains one child per click.
			connector.SourceID = "node17";
			connector.SourcePortID = "right";
			connector.TargetID = node.ID;
			await connectors.AddAsync(connector);
			// Incremented only after both objects are added, so the next click moves on to fresh
			// IDs.
			leaves++;
			// Recomputes positions for the whole tree, including the new leaf, using the current
			// spacing, orientation and alignment.
			await diagram.DoLayout();
			await diagram.EndUpdate();
		}
	}
}
