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
			// tnode is reused for each shape, but every new Node() is a separate object. The
			// collection therefore holds 22 distinct flow nodes.
			Tnodes = new DiagramObjectCollection<NodeBase>();
			Node tnode;
			tnode = new Node()
			{
				ID = "node1",
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Decision }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Document }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.PreDefinedProcess }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Terminator }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.PaperTap }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.DirectData }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.SequentialData }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Sort }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.MultiDocument }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Collate }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.SummingJunction }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Or }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.InternalStorage }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Extract }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.ManualOperation }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Merge }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.OffPageReference }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.SequentialAccessStorage }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Annotation }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Annotation2 }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Data }
			};
			Tnodes.Add(tnode);
			tnode = new Node()
			{
				// passing a shape which you want to add as node
				Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Card }
			};
			Tnodes.Add(tnode);

			T2nodes = new DiagramObjectCollection<NodeBase>();
			Connector connector;
			connector = new Connector()
			{
				ID = "connector00",
				Type = Segments.Straight,
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 20, Y = 20 },
			};
			T2nodes.Add(connector);
			connector = new Connector()
			{
				ID = "connector0",
				Type = Segments.Orthogonal,
				Style = new ShapeStyle() { StrokeWidth = 2 },
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 40, Y = 40 },
			};
			T2nodes.Add(connector);
			connector = new Connector()
			{
				ID = "connector1",
				Type = Segments.Orthogonal,
				Style = new ShapeStyle() { StrokeWidth = 2, StrokeColor = "red" },
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 40, Y = 40 },
			};
			T2nodes.Add(connector);
			connector = new Connector()
			{
				ID = "connector3",
				Type = Segments.Bezier,
				Style = new ShapeStyle() { StrokeWidth = 2, StrokeColor = "red" },
				SourcePoint = new Point() { X = 0, Y = 0 },
				TargetPoint = new Point() { X = 40, Y = 40 },
			};
			T2nodes.Add(connector);

			T3nodes = new DiagramObjectCollection<NodeBase>();
			Node T3node = new Node()
			{
				ID = "T3node",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Event, Events = new BpmnSubEvent() { Event = BpmnEvents.Start } },
				Width = 100,
				Height = 100,
			};
			T3nodes.Add(T3node);

			T3node = new Node()
			{
				ID = "T3node2",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Event, Events = new BpmnSubEvent() { Event = BpmnEvents.NonInterruptingIntermediate }, }
			};
			T3nodes.Add(T3node);

			T3node = new Node()
			{
				ID = "T3node3",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Event, Events = new BpmnSubEvent() { Event = BpmnEvents.End } },
			};
			T3nodes.Add(T3node);

			T3node = new Node()
			{
				ID = "T3node4",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Activity, Activity = new BpmnActivity() { Activity = BpmnActivities.None } },
			};
			T3nodes.Add(T3node);

			T3node = new Node()
			{
				ID = "T3node5",
				Width = 70,
				Height = 70,
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Activity, Activity = new BpmnActivity() { Activity = BpmnActivities.SubProcess, SubProcess = new BpmnSubProcess() { Collapsed = true, Boundary = BpmnBoundary.Event } } },
			};
			T3nodes.Add(T3node);

			T3node = new Node()
			{
				ID = "T3node7",
				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Gateway, Gateway = new BpmnGateway() { Type = BpmnGateways.Exclusive } },
			};
			T3nodes.Add(T3node);

			T3node = new Node()
			{
				ID = "node2check",
				Width = 100,
				Height = 100,
				OffsetX = 300,
				OffsetY = 300,

				// passing a shape which you want to add as node
				Shape = new BpmnShape() { Type = Shapes.Bpmn, Shape = BpmnShapes.Activity, Activity = new BpmnActivity() { Activity = BpmnActivities.SubProcess, SubProcess = new BpmnSubProcess() { Collapsed = true, Type = BpmnSubProcessTypes.Transaction, Transaction = new BpmnTransactionSubProcess() { Failure = { Visible = false }, Success = { Visible = false }, Cancel = { Visible = false } } } } },
			};
			T3nodes.Add(T3node);
			// The common size applied to every flow shape. It is smaller than the 80x80 symbol
			// size, which leaves a margin inside each palette cell.
			int w = 50;
			int h = 50;
			// Runs only after every flow shape is in Tnodes, so each one gets the same 50x50 size
			// and fill. It also overwrites each ID by position: the first symbol becomes "node1"
			// and the 22nd "node22". That makes the "node1" set above redundant, and an ID set on
			// any later flow node would be replaced. Adding a shape shifts the IDs of every shape
			// after it.
			for (int i = 1; i <= Tnodes.Count; i++)
			{
				(Tnodes[i - 1] as Node).ID = "node" + i.ToString();
				(Tnodes[i - 1] as Node).Width = w;
				(Tnodes[i - 1] as Node).Height = h;

				(Tnodes[i - 1] as Node).Style.Fill = "#19aa8d";
			}

			T4nodes = new DiagramObjectCollection<NodeBase>()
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

			T5nodes = new DiagramObjectCollection<NodeBase>()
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
			T6nodes = new DiagramObjectCollection<NodeBase>();
			Node nativenode;
			nativenode = new Node()
			{
				ID = "Nativenode1",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.Native },
			};
			T6nodes.Add(nativenode);
			nativenode = new Node()
			{
				ID = "Nativenode2",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.Native },
			};
			T6nodes.Add(nativenode);
			T7nodes = new DiagramObjectCollection<NodeBase>();
			Node htmlNode;
			htmlNode = new Node()
			{
				ID = "node1checknode",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.HTML },
			};
			T7nodes.Add(htmlNode);
			htmlNode = new Node()
			{
				ID = "node2checknode",
				// passing a shape which you want to add as node
				Shape = new Shape() { Type = Shapes.HTML },
            };
			T7nodes.Add(htmlNode);
			Gnodes = new DiagramObjectCollection<NodeBase>();
			Node groupNodeChild;
			groupNodeChild = new Node()
			{
				ID = "SHAPEBELL2",
				OffsetX = 52.5,
				OffsetY = 48.5,
				Width = 30,
				Height = 60,
			};
			Gnodes.Add(groupNodeChild);

			Node groupNodeChild1;
			groupNodeChild1 = new Node()
			{
				ID = "SHAPEBELL3",
				OffsetX = 30.625,
				OffsetY = 49,
				Width = 13.25,
				Height = 1,
			};
			Gnodes.Add(groupNodeChild1);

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
			// Gnodes.
			Gnodes.Add(group);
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
			Gnodes.Add(group1Node);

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
			Gnodes.Add(groupProcess1);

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
			Gnodes.Add(groupProcess2);
			Node groupNssode;
			groupNssode = new Node()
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
			Gnodes.Add(groupNssode);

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
			Gnodes.Add(speakerGroup);
			// Sections appear in the order listed here. Only "Flow Shapes" does not set Expanded
			// to false, so the rest start collapsed.
			Palettes = new DiagramObjectCollection<Palette>()
			{
				new Palette()
				{
					Symbols = Tnodes, Title = "Flow Shapes", Id = "Flow Shapes",
				},
				new Palette()
				{
					Symbols = T2nodes, Title = "Connectors", Expanded = false
				},
				new Palette()
				{
					Symbols = T3nodes, Title = "BPMN Shapes",
					Expanded = false,
				},
				new Palette()
				{
					Symbols = T4nodes, Title = "Basic Shapes", Expanded = false,
				},
				new Palette()
				{
					Symbols = T5nodes, Title = "Image Shapes",
					Expanded = false,
				},
				new Palette()
				{
					Symbols = Gnodes, Title = "Group Node", Id = "Group Node", Expanded = false,
				},
				new Palette()
				{
					Symbols = T6nodes, Title = "Native Shapes",
					Expanded = false,
				},
				new Palette()
				{
					Symbols = T7nodes, Title = "HTML Shapes",
					Expanded = false,
				},
			};
		}
	}
}
