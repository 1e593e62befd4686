/*
 * Shows a diagram of four nodes, each with one port, and four Bezier connectors that differ only
 * in how their curve is shaped. OnInitialized fills both fields before the first render.
 * BuildRenderTree then passes those same fields to the diagram as its Nodes and Connectors
 * parameters. The connectors are placed by absolute source and target points and are not linked to
 * any node or port.
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace WasmNativeImplementation.Pages
{
    public class BezierSegment1 : ComponentBase
    {
		/// <summary>
		/// This field is replaced wholesale in OnInitialized. That works because initialization
		/// runs before the first BuildRenderTree reads the field.
		/// </summary>
		private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
		private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

		/// <summary>
		/// The sequence numbers 0 to 5 are fixed literals so Blazor can match attributes across
		/// renders when it diffs the tree.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<SfDiagramWasm>(0);
			builder.AddAttribute(1, "ID", "diagram");
			builder.AddAttribute(2, "Width", "1000px");
			builder.AddAttribute(3, "Height", "500px");
			builder.AddAttribute(4, "Nodes", nodes);
			builder.AddAttribute(5, "Connectors", connectors);
			builder.CloseComponent();
		}
		
	    protected override void OnInitialized()
        {
			// Port offsets are fractions of the node's size, so (0.5, 0) puts Port1 at the middle
			// of the top edge. Every node names its single port Port1, so port IDs repeat across
			// nodes.
			nodes.Add(new Node()
			{
			    ID = "node1",
			    OffsetX = 100,
			    OffsetY = 300,
			    Width = 100,
			    Height = 100,
			    Ports = new DiagramObjectCollection<PointPort>()
					{
						new PointPort()
						{
							ID = "Port1",
							Visibility = Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
							Offset = new Point() {  X = 0.5, Y = 0 },
							Height = 20,
							Width = 20
						}
					}
			});
			nodes.Add(new Node()
			{
			    ID = "node2",
			    OffsetX = 300,
			    OffsetY = 400,
			    Width = 100,
			    Height = 100,
			    Ports = new DiagramObjectCollection<PointPort>()
					{
						new PointPort()
						{
							ID = "Port1",
							Visibility = Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
							Offset = new Point() {  X = 0.5, Y = 0 },
							Height = 20,
							Width = 20
						}
					}
			});
			nodes.Add(new Node()
			{
			    ID = "node3",
			    OffsetX = 500,
			    OffsetY = 300,
			    Width = 100,
			    Height = 100,
			    Ports = new DiagramObjectCollection<PointPort>()
					{
						new PointPort()
						{
							// (0, 0.5) places this port at the middle of the node's left edge.
							ID = "Port1",
							Visibility = Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
							Offset = new Point() {  X = 0, Y = 0.5 },
							Height = 20,
							Width = 20
						}
					}
			});
			nodes.Add(new Node()
			{
			    ID = "node4",
			    OffsetX = 700,
			    OffsetY = 400,
			    Width = 100,
			    Height = 100,
			    Ports = new DiagramObjectCollection<PointPort>()
					{
						new PointPort()
						{
							// (1, 0.5) places this port at the middle of the node's right edge.
							ID = "Port1",
							Visibility = Syncfusion.Blazor.Diagrams.Wasm.PortVisibility.Visible,
							Offset = new Point() {  X = 1, Y = 0.5 },
							Height = 20,
							Width = 20
						}
					}
			});
			
			
			// This assigns a new collection instead of adding to the existing one, so anything
			// added earlier to the initial collection is dropped.
			connectors = new DiagramObjectCollection<Connector>()
			{
			///Bezier curve with start and end point.
			new Connector()
			{
			    ID = "Connector1",
			    SourcePoint = new Point() { X =100, Y =400 },
			    TargetPoint = new Point() {X =200, Y =500 },
			    CornerRadius =10,
			    Type = Segments.Bezier,
			    Segments = new DiagramObjectCollection<ConnectorSegment>() {
					new BezierSegment()
					{
						Type=Segments.Bezier                        
					}
				}
			},
			///Bezier curve with start and end point point and with points.
			new Connector()
			{
			    ID = "Connector2",
			    SourcePoint = new Point() { X =100, Y =200 },
			    TargetPoint = new Point() {X =250, Y =200 },
			    Type = Segments.Bezier,
			    Segments = new DiagramObjectCollection<ConnectorSegment>() {
					new BezierSegment()
					{
						// Both explicit control points sit at Y = 75, above the straight line at Y
						// = 200, so the curve bends toward the top of the canvas between X = 100
						// and X = 250.
						Type = Segments.Bezier,
						Point1=new Point(){ X=125,Y=75 },
						Point2=new Point(){X=225,Y=75 }
					}
				}
			},
			//Bezier curve with start and end point and angle and distance
			new Connector()
			{
			    ID = "Connector3",
			    SourcePoint = new Point() { X =700, Y =100 },
			    TargetPoint = new Point() {X =800, Y =200 },
			    Type = Segments.Bezier,
			    Segments = new DiagramObjectCollection<ConnectorSegment>() {
					new BezierSegment()
					{
						// Control points are given as an angle and a distance from the segment
						// ends instead of as absolute coordinates. Here each one lies 75 units
						// away at 90 degrees.
						Type = Segments.Bezier,
						Vector1=new Vector() { Angle=90,Distance=75 },                            
						Vector2=new Vector() { Angle=90,Distance=75 }
					}
				}
			},
			//Bezier curve with start and end point
			new Connector()
			{
			    ID = "Connector4",
			    SourcePoint = new Point() { X =400, Y =100 },
			    TargetPoint = new Point() {X =501, Y =200 },
			    Type = Segments.Bezier,
			    Segments = new DiagramObjectCollection<ConnectorSegment>() {
					new BezierSegment()
					{
						// No control points or vectors are set, so, as with Connector1, the curve
						// shape is left to the diagram's defaults.
						Type = Segments.Bezier
						
					}
				}
			}
			};
		}
   }
}
