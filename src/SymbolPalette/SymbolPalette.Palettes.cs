using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.SymbolPalette.Wasm;
using Microsoft.AspNetCore.Components;

namespace WasmNativeImplementation.Pages.SymbolPalette
{
	public partial class SymbolPalette : ComponentBase
	{
		// Symbol Palette initialization
		// Node collection populated for Flow Shapes palettes
		protected override void OnInitialized()
		{
			// Declares the width and height of the symbol palette control
			paletteWidth = "100%";
			// The width is relative to the container, while the height is fixed in pixels.
			paletteHeight = "1000px";

			// Declares the size of the preview
			SymbolPreview = new Syncfusion.Blazor.Diagrams.Wasm.Size { Width = 80, Height = 80 };

			// Declares the size of the symbols
			symbolSizeWidth = symbolSizeHeight = 80;
			// flowNode is reused for each shape, but every new Node() is a separate object. The
			// collection therefore holds 22 distinct flow nodes.
			flowSymbols = new DiagramObjectCollection<NodeBase>();
			Node flowNode;
			flowNode = new Node()
			{
				ID = "node1",
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Decision }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Document }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.PreDefinedProcess }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Terminator }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.PaperTap }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.DirectData }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.SequentialData }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Sort }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.MultiDocument }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Collate }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.SummingJunction }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Or }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.InternalStorage }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Extract }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.ManualOperation }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Merge }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.OffPageReference }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.SequentialAccessStorage }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Annotation }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Annotation2 }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Data }
			};
			flowSymbols.Add(flowNode);
			flowNode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Card }
			};
			flowSymbols.Add(flowNode);

			connectorSymbols = new DiagramObjectCollection<NodeBase>();
			Connector connector;
			connector = new Connector()
			{
				ID = "connector00",
				Type = Segments.Straight,
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 20, Y = 20 },
			};
			connectorSymbols.Add(connector);
			connector = new Connector()
			{
				ID = "connector0",
				Type = Segments.Orthogonal,
				Style = new ShapeStyle() { StrokeWidth = 2 },
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 40, Y = 40 },
			};
			connectorSymbols.Add(connector);
			connector = new Connector()
			{
				ID = "connector1",
				Type = Segments.Orthogonal,
				Style = new ShapeStyle() { StrokeWidth = 2, StrokeColor = "red" },
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 40, Y = 40 },
			};
			connectorSymbols.Add(connector);
			connector = new Connector()
			{
				ID = "connector3",
				Type = Segments.Bezier,
				Style = new ShapeStyle() { StrokeWidth = 2, StrokeColor = "red" },
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 40, Y = 40 },
			};
			connectorSymbols.Add(connector);

			bpmnSymbols = new DiagramObjectCollection<NodeBase>();
			Node bpmnNode = new Node()
			{
				ID = "T3node",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Event, Events = new BpmnSubEvent() { Event = BpmnEvents.Start } },
				Width = 100,
				Height = 100,
			};
			bpmnSymbols.Add(bpmnNode);

			bpmnNode = new Node()
			{
				ID = "T3node2",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Event, Events = new BpmnSubEvent() { Event = BpmnEvents.NonInterruptingIntermediate }, }
			};
			bpmnSymbols.Add(bpmnNode);

			bpmnNode = new Node()
			{
				ID = "T3node3",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Event, Events = new BpmnSubEvent() { Event = BpmnEvents.End } },
			};
			bpmnSymbols.Add(bpmnNode);

			bpmnNode = new Node()
			{
				ID = "T3node4",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Activity, Activity = new BpmnActivity() { Activity = BpmnActivities.None } },
			};
			bpmnSymbols.Add(bpmnNode);

			bpmnNode = new Node()
			{
				ID = "T3node5",
				Width = 70,
				Height = 70,
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Activity, Activity = new BpmnActivity() { Activity = BpmnActivities.SubProcess, SubProcess = new BpmnSubProcess() { Collapsed = true, Boundary = BpmnBoundary.Event } } },
			};
			bpmnSymbols.Add(bpmnNode);

			bpmnNode = new Node()
			{
				ID = "T3node7",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway() { Type = BpmnGateways.Exclusive } },
			};
			bpmnSymbols.Add(bpmnNode);

			bpmnNode = new Node()
			{
				ID = "node2check",
				Width = 100,
				Height = 100,
				OffsetX = 300,
				OffsetY = 300,

				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Activity, Activity = new BpmnActivity() { Activity = BpmnActivities.SubProcess, SubProcess = new BpmnSubProcess() { Collapsed = true, Type = BpmnSubProcessTypes.Transaction, Transaction = new BpmnTransactionSubProcess() { Failure = { Visible = false }, Success = { Visible = false }, Cancel = { Visible = false } } } } },
			};
			bpmnSymbols.Add(bpmnNode);
			// The common size applied to every flow shape. It is smaller than the 80x80 symbol
			// size, which leaves a margin inside each palette cell.
			int w = 50;
			int h = 50;
			// Runs only after every flow shape is in flowSymbols, so each one gets the same 50x50 size
			// and fill. It also overwrites each ID by position: the first symbol becomes "node1"
			// and the 22nd "node22". That makes the "node1" set above redundant, and an ID set on
			// any later flow node would be replaced. Adding a shape shifts the IDs of every shape
			// after it.
			for (int i = 1; i <= flowSymbols.Count; i++)
			{
				(flowSymbols[i - 1] as Node).ID = "node" + i.ToString();
				(flowSymbols[i - 1] as Node).Width = w;
				(flowSymbols[i - 1] as Node).Height = h;

				(flowSymbols[i - 1] as Node).Style.Fill = "#19aa8d";
			}

			basicSymbols = new DiagramObjectCollection<NodeBase>()
			{
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Rectangle },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Ellipse },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Hexagon },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Parallelogram },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Triangle },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Plus },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Star },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Pentagon },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new BasicShape() {Type = Shapes.Basic, Shape = BasicShapes.Heptagon },
				}
			};

			imageSymbols = new DiagramObjectCollection<NodeBase>()
			{
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new Image() {Type = Shapes.Image, Source="https://www.w3schools.com/images/w3schools_green.jpg" },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new Image() {Type = Shapes.Image, Source="https://i.imgur.com/Rr1jAAn.jpg" },
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new Image() {Type = Shapes.Image, Source="https://i.imgur.com/kvuSM04.jpg"},
				},
				new Node()
				{
					// passing a shape which you want to add as node
					Shape = new Image() {Type = Shapes.Image, Source="http://codeskulptor-demos.commondatastorage.googleapis.com/pang/FDqGDmc.png" },
				}
			};
			nativeSymbols = new DiagramObjectCollection<NodeBase>();
			Node nativenode;
			nativenode = new Node()
			{
				ID = "Nativenode1",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.Native },
			};
			nativeSymbols.Add(nativenode);
			nativenode = new Node()
			{
				ID = "Nativenode2",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.Native },
			};
			nativeSymbols.Add(nativenode);
			htmlSymbols = new DiagramObjectCollection<NodeBase>();
			Node htmlNode;
			htmlNode = new Node()
			{
				ID = "node1checknode",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.HTML },
			};
			htmlSymbols.Add(htmlNode);
			htmlNode = new Node()
			{
				ID = "node2checknode",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.HTML },
            };
			htmlSymbols.Add(htmlNode);
			groupSymbols = new DiagramObjectCollection<NodeBase>();
			Node groupNodeChild;
			groupNodeChild = new Node()
			{
				ID = "SHAPEBELL2",
				OffsetX = 52.5,
				OffsetY = 48.5,
				Width = 30,
				Height = 60,
			};
			groupSymbols.Add(groupNodeChild);

			Node groupNodeChild1;
			groupNodeChild1 = new Node()
			{
				ID = "SHAPEBELL3",
				OffsetX = 30.625,
				OffsetY = 49,
				Width = 13.25,
				Height = 1,
			};
			groupSymbols.Add(groupNodeChild1);

			// Children lists the nodes by ID, so these strings must match "SHAPEBELL2" and
			// "SHAPEBELL3" exactly. If a child ID is renamed, this array must be renamed with it.
			Group group = new Group()
			{
				ID = "SHAPEBELL",
				Children = new string[] { "SHAPEBELL2", "SHAPEBELL3" },
				Width = 50,
				Height = 50,
			};
			// The group is added after both of its children, so the IDs it names are already in
			// groupSymbols.
			groupSymbols.Add(group);
			Node group1Node;
			group1Node = new Node()
			{
				ID = "SHAPeLOUDSPEAKER2m0JVbP",
				Annotations = new DiagramObjectCollection<ShapeAnnotation>() { new ShapeAnnotation()
				{
					Content = "ChildNode1",
				} },
				Shape = new Path()
				{
					Type = Shapes.Path,
					Data = "M49.5 41.5 44.5 41.5 44.5 57.5 49.5 57.5 58.5 68.66 58.5 29.41 49.5 41.5"
				},
				OffsetX = 51,
				OffsetY = 49,
				Width = 14,
				Height = 39.25,
			};
			groupSymbols.Add(group1Node);

			Node groupProcess1;
			groupProcess1 = new Node()
			{
				ID = "SHAPeLOUDSPEAKER3HjVQee",
				OffsetX = 40.75,
				OffsetY = 45,
				Width = 7.5,
				Height = 1,
				Shape = new Path()
				{
					Type = Shapes.Path,
					Data = "M 37 , 44.5 L 44.5 , 44.5"
				},
			};
			groupSymbols.Add(groupProcess1);

			Node groupProcess2;
			groupProcess2 = new Node()
			{
				ID = "SHAPeLOUDSPEAKER4GxEBGB",
				OffsetX = 40.75,
				OffsetY = 55,
				Width = 7.5,
				Height = 1,
				Shape = new Path()
				{
					Type = Shapes.Path,
					Data = "M 37 , 54.5 L 44.5 , 54.5"
				},
			};
			groupSymbols.Add(groupProcess2);
			Node groupProcess3;
			groupProcess3 = new Node()
			{
				ID = "SHAPeLOUDSPEAKER5I0Btfg",
				OffsetX = 50,
				OffsetY = 49.5,
				Width = 1,
				Height = 16,
				Shape = new Path()
				{
					Type = Shapes.Path,
					Data = "M 49.5 , 41.5 L 49.5 , 57.5"
				},
			};
			groupSymbols.Add(groupProcess3);

			Group speakerGroup;
			// Each entry in Children must match the ID of a path node added above. The
			// random-looking suffixes are part of those IDs, so they must be kept as they stand.
			speakerGroup = new Group()
			{
				ID = "SHAPeLOUDSPEAKER",
				Children = new string[] { "SHAPeLOUDSPEAKER2m0JVbP", "SHAPeLOUDSPEAKER3HjVQee", "SHAPeLOUDSPEAKER4GxEBGB", "SHAPeLOUDSPEAKER5I0Btfg" },
				Ports = new DiagramObjectCollection<PointPort>
				{
					new PointPort
					{
						ID = "GroupDefault",
						Visibility = PortVisibility.Visible,
						Offset = new Point { X = 1, Y = 0.5 },
						Height = 20,
						Width = 20
					}
				},
				Annotations = new DiagramObjectCollection<ShapeAnnotation>()
				{
					new ShapeAnnotation() { Content = "GroupNode" }
				}
			};

			// The speaker group goes in last, after its four children.
			groupSymbols.Add(speakerGroup);
			// Sections appear in the order listed here. Only "Flow Shapes" does not set Expanded
			// to false, so the rest start collapsed.
			Palettes = new DiagramObjectCollection<Palette>()
			{
				new Palette()
				{
					Symbols = flowSymbols, Title = "Flow Shapes", Id = "Flow Shapes",
				},
				new Palette()
				{
					Symbols = connectorSymbols, Title = "Connectors", Expanded = false
				},
				new Palette()
				{
					Symbols = bpmnSymbols, Title = "BPMN Shapes",
					Expanded = false,
				},
				new Palette()
				{
					Symbols = basicSymbols, Title = "Basic Shapes", Expanded = false,
				},
				new Palette()
				{
					Symbols = imageSymbols, Title = "Image Shapes",
					Expanded = false,
				},
				new Palette()
				{
					Symbols = groupSymbols, Title = "Group Node", Id = "Group Node", Expanded = false,
				},
				new Palette()
				{
					Symbols = nativeSymbols, Title = "Native Shapes",
					Expanded = false,
				},
				new Palette()
				{
					Symbols = htmlSymbols, Title = "HTML Shapes",
					Expanded = false,
				},
			};
		}
	}
}
