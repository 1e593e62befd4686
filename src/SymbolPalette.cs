#pragma warning disable BL0005
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagram;
using Syncfusion.Blazor.Inputs;
using System;
using static Syncfusion.Blazor.Diagram.SymbolPalette;
namespace WasmNativeImplementation.Pages
{
    [Microsoft.AspNetCore.Components.Route("/SymbolPalette")]
    public partial class SymbolPalette : ComponentBase
    {
        /// <summary>
        /// Everything here is synchronous, so all palette data is in place before the first render,
        /// and no StateHasChanged call is needed. Each symbol is created with object initializers
        /// and added to its collection at once, so the position of each Add call is also the
        /// symbol's position in its group.
        /// </summary>
        protected override void OnInitialized()
        {
            /**************************************************
                SymbolPalette: Setting the size of the palette and of its symbols. 
            ***************************************************/
            paletteWidth = "100%";
            paletteHeight = "1000px";
            // The drag preview gets its own DiagramSize object, filled in by the next two lines at
            // 80 by 80, the same numbers as the symbol size fields below.
            SymbolDragPreviewSize = new DiagramSize();
            SymbolDragPreviewSize.Width = 80;
            SymbolDragPreviewSize.Height = 80;
            // These 80-pixel fields are distinct from the 50-by-50 Width and Height that the loop
            // further down writes onto each flow node itself.
            symbolSizeWidth = 80;
            symbolSizeHeight = 80;

            /**************************************************
                SymbolPalette: Defining the symbols of flow shape to set symbols. 
            ***************************************************/
            flowSymbols = new DiagramObjectCollection<NodeBase>();
            // Only this first flow node is given an ID in its initializer; every flow node's ID,
            // this one included, is set again by position in the loop after the connectors.
            Node n1 = new Node
            {
                ID = "node1",
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Decision
                }
            };
            flowSymbols.Add(n1);
            // From here on the flow nodes carry no ID of their own, so the order of these Add
            // calls decides each one's final ID: Document becomes node2, PreDefinedProcess node3
            // and Annotation2 node20.
            Node n2 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Document
                }
            };
            flowSymbols.Add(n2);
            Node n3 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.PreDefinedProcess
                }
            };
            flowSymbols.Add(n3);
            Node n4 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Terminator
                }
            };
            flowSymbols.Add(n4);
            Node n5 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.PaperTap
                }
            };
            flowSymbols.Add(n5);
            Node n6 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.DirectData
                }
            };
            flowSymbols.Add(n6);
            Node n7 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.SequentialData
                }
            };
            flowSymbols.Add(n7);
            Node n8 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Sort
                }
            };
            flowSymbols.Add(n8);
            Node n9 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.MultiDocument
                }
            };
            flowSymbols.Add(n9);
            Node n10 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Collate
                }
            };
            flowSymbols.Add(n10);
            Node n11 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.SummingJunction
                }
            };
            flowSymbols.Add(n11);
            Node n12 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Or
                }
            };
            flowSymbols.Add(n12);
            Node n13 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.InternalStorage
                }
            };
            flowSymbols.Add(n13);
            Node n14 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Extract
                }
            };
            flowSymbols.Add(n14);
            Node n15 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.ManualOperation
                }
            };
            flowSymbols.Add(n15);
            Node n16 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Merge
                }
            };
            flowSymbols.Add(n16);
            Node n17 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.OffPageReference
                }
            };
            flowSymbols.Add(n17);
            Node n18 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.SequentialAccessStorage
                }
            };
            flowSymbols.Add(n18);
            Node n19 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Annotation
                }
            };
            flowSymbols.Add(n19);
            Node n20 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Annotation2
                }
            };
            flowSymbols.Add(n20);
            Node n21 = new Node
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Data
                }
            };
            flowSymbols.Add(n21);

            /**************************************************
                SymbolPalette: Defining the symbols of connector to set symbols. 
            ***************************************************/
            connectorSymbols = new DiagramObjectCollection<NodeBase>();
            // Connectors go into a collection of NodeBase like the nodes do, and each is defined
            // only by its segment type and two points rather than by an offset and size. This
            // straight one runs from (0,0) to (20,20), so its extent is 20 by 20, half that of the
            // three connectors after it.
            Connector c = new Connector
            {
                ID = "connector00",
                Type = ConnectorSegmentType.Straight,
                SourcePoint = new DiagramPoint
                {
                    X = 0,
                    Y = 0
                },
                TargetPoint = new DiagramPoint
                {
                    X = 20,
                    Y = 20
                }
            };
            connectorSymbols.Add(c);
            // Orthogonal connector spanning (0,0) to (40,40) with a stroke width of 2 and the
            // default stroke colour.
            Connector c1 = new Connector
            {
                ID = "connector0",
                Type = ConnectorSegmentType.Orthogonal,
                Style = new ShapeStyle { StrokeWidth = 2 },
                SourcePoint = new DiagramPoint
                {
                    X = 0,
                    Y = 0
                },
                TargetPoint = new DiagramPoint
                {
                    X = 40,
                    Y = 40
                }
            };
            connectorSymbols.Add(c1);
            // Same type, points and stroke width as connector0; the only difference is the red
            // stroke colour.
            Connector c2 = new Connector
            {
                ID = "connector1",
                Type = ConnectorSegmentType.Orthogonal,
                Style = new ShapeStyle { StrokeWidth = 2, StrokeColor = "red" },
                SourcePoint = new DiagramPoint
                {
                    X = 0,
                    Y = 0
                },
                TargetPoint = new DiagramPoint
                {
                    X = 40,
                    Y = 40
                }
            };
            connectorSymbols.Add(c2);
            // Shares the red 2-wide stroke and the (0,0) to (40,40) points of connector1 but uses
            // Bezier segments, so the three connectors above it and this one differ in just one
            // setting at a time.
            Connector c3 = new Connector
            {
                ID = "connector3",
                Type = ConnectorSegmentType.Bezier,
                Style = new ShapeStyle { StrokeWidth = 2, StrokeColor = "red" },
                SourcePoint = new DiagramPoint
                {
                    X = 0,
                    Y = 0
                },
                TargetPoint = new DiagramPoint
                {
                    X = 40,
                    Y = 40
                }
            };
            connectorSymbols.Add(c3);
            int xDisplacement = 100;
            int yDisplacement = 100;
            int width = 50;
            int height = 50;
            double strokeWidth = 1;
            // Sets each flow symbol's ID to "node" plus its 1-based position, replacing any ID
            // given above. For example, the Decision symbol stays "node1" and Data becomes
            // "node21". A new flow shape added to flowSymbols gets the next number, so IDs stay unique
            // only while this loop runs after every flow shape has been added.
            for (int i = 1; i <= flowSymbols.Count; i++)
            {
                (flowSymbols[i - 1] as Node).ID = "node" + i.ToString();
                (flowSymbols[i - 1] as Node).Width = width;
                (flowSymbols[i - 1] as Node).Height = height;
                strokeWidth = strokeWidth + 1.5;
                if (i % 6 == 0)
                {
                    strokeWidth = 1;
                    xDisplacement = 100;
                    yDisplacement += 200;
                }
                (flowSymbols[i - 1] as Node).Style.Fill = "#19aa8d";
            }

            /**************************************************
                SymbolPalette: Defining the symbols of Basic Shape to set symbols. 
            ***************************************************/
            basicSymbols = new DiagramObjectCollection<NodeBase>();
            // The nine basic shapes get no ID, size or fill here, and the loop that sets Width,
            // Height and Style.Fill only walks flowSymbols. Basic shapes therefore keep whatever
            // defaults Node gives them.
            Node ne = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Rectangle
                }
            };
            basicSymbols.Add(ne);
            Node n101 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Ellipse
                }
            };
            basicSymbols.Add(n101);
            Node n102 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Hexagon
                }
            };
            basicSymbols.Add(n102);
            Node n103 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Parallelogram
                }
            };
            basicSymbols.Add(n103);
            Node n104 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Triangle
                }
            };
            basicSymbols.Add(n104);
            Node n105 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Plus
                }
            };
            basicSymbols.Add(n105);
            Node n106 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Star
                }
            };
            basicSymbols.Add(n106);
            Node n107 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Pentagon
                }
            };
            basicSymbols.Add(n107);
            Node n108 = new Node
            {
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Heptagon
                }
            };
            basicSymbols.Add(n108);

            /**************************************************
                SymbolPalette: Defining the symbols of image shape to set symbols. 
            ***************************************************/
            imageSymbols = new DiagramObjectCollection<NodeBase>();
            // Each image node is defined only by its Source address; like the basic shapes, none
            // of the four gets an ID, size or style here.
            Node n109 = new Node
            {
                Shape = new ImageShape()
                {
                    Type = Shapes.Image,
                    Source = "https://www.w3schools.com/images/w3schools_green.jpg"
                }
            };
            imageSymbols.Add(n109);
            Node n110 = new Node
            {
                Shape = new ImageShape()
                {
                    Type = Shapes.Image,
                    Source = "https://i.imgur.com/Rr1jAAn.jpg"
                }
            };
            imageSymbols.Add(n110);
            Node n111 = new Node
            {
                Shape = new ImageShape()
                {
                    Type = Shapes.Image,
                    Source = "https://i.imgur.com/kvuSM04.jpg"
                }
            };
            imageSymbols.Add(n111);
            Node n112 = new Node
            {
                Shape = new ImageShape()
                {
                    Type = Shapes.Image,
                    Source = "http://codeskulptor-demos.commondatastorage.googleapis.com/pang/FDqGDmc.png"
                }
            };
            imageSymbols.Add(n112);

            /**************************************************
                SymbolPalette: Defining the symbols of native shapes to set symbols. 
            ***************************************************/
            nativeSymbols = new DiagramObjectCollection<NodeBase>();
            // Native-shape nodes carry only their type and an ID, so nothing in these objects says
            // what to draw. Nativenode1 and Nativenode2 differ in nothing but the ID.
            Node n113 = new Node
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native
                }
            };
            nativeSymbols.Add(n113);
            Node n114 = new Node
            {
                ID = "Nativenode2",
                Shape = new Shape()
                {
                    Type = Shapes.Native
                }
            };
            nativeSymbols.Add(n114);

            /**************************************************
                SymbolPalette: Defining the symbols of html shapes to set symbols. 
            ***************************************************/
            htmlSymbols = new DiagramObjectCollection<NodeBase>();
            // As with the native nodes, the two HTML nodes hold no content of their own and are
            // told apart only by ID. Their IDs are set by hand and are not touched by the
            // renumbering loop, which reads only flowSymbols.
            Node n115 = new Node
            {
                ID = "node1checknode",
                Shape = new Shape()
                {
                    Type = Shapes.HTML,
                }
            };
            htmlSymbols.Add(n115);
            Node n116 = new Node
            {
                ID = "node2checknode",
                Shape = new Shape()
                {
                    Type = Shapes.HTML,
                }
            };
            htmlSymbols.Add(n116);

            /**************************************************
                SymbolPalette: Defining the symbols of NodeGroup Node to set symbols. 
            ***************************************************/
            groupSymbols = new DiagramObjectCollection<NodeBase>();
            // Group children are plain nodes added to the same collection as the group that owns
            // them. This bell part has no Shape set, so it keeps the Node default.
            Node shapeBell2 = new Node { ID = "SHAPEBELL2", OffsetX = 52.5, OffsetY = 48.5, Width = 30, Height = 60 };
            groupSymbols.Add(shapeBell2);
            // A thin part, 13.25 wide and 1 high; centred at 30.625, it spans 24 to 37.25
            // horizontally.
            Node shapeBell3 = new Node { ID = "SHAPEBELL3", OffsetX = 30.625, OffsetY = 49, Width = 13.25, Height = 1 };
            groupSymbols.Add(shapeBell3);
            // A NodeGroup refers to its members only by ID string, so renaming SHAPEBELL2 or
            // SHAPEBELL3 needs the same change in this Children array. Both members are added
            // before the group itself.
            NodeGroup shapeBell = new NodeGroup { ID = "SHAPEBELL", Children = new string[] { "SHAPEBELL2", "SHAPEBELL3" }, Width = 50, Height = 50, };
            groupSymbols.Add(shapeBell);
            // Width and height match the extent of the path data: x runs from 44.5 to 58.5, giving
            // 14, and y runs from 29.41 to 68.66, giving 39.25. The offsets 51 and 49 lie close to
            // that box's centre at (51.5, 49.035). This child also carries its own ChildNode1
            // annotation, separate from the group's.
            Node svg2 = new Node { ID = "SHAPeLOUDSPEAKER2m0JVbP", Annotations = new DiagramObjectCollection<ShapeAnnotation> { new ShapeAnnotation { Content = "ChildNode1" } }, Shape = new PathShape { Type = Shapes.Path, Data = "M49.5 41.5 44.5 41.5 44.5 57.5 49.5 57.5 58.5 68.66 58.5 29.41 49.5 41.5" }, OffsetX = 51, OffsetY = 49, Width = 14, Height = 39.25 };
            groupSymbols.Add(svg2);
            // The path is a horizontal line from x 37 to 44.5 at y 44.5. The width is 44.5 − 37 =
            // 7.5 and the centre is (37 + 44.5) / 2 = 40.75. With a height of 1 the node covers y
            // 44.5 to 45.5, which puts its centre at 45.
            Node svg3 = new Node { ID = "SHAPeLOUDSPEAKER3HjVQee", OffsetX = 40.75, OffsetY = 45, Width = 7.5, Height = 1, Shape = new PathShape { Type = Shapes.Path, Data = "M 37 , 44.5 L 44.5 , 44.5" } };
            groupSymbols.Add(svg3);
            // Same construction as the previous node, moved 10 down: the line is at y 54.5, so the
            // centre is at 55.
            Node svg4 = new Node { ID = "SHAPeLOUDSPEAKER4GxEBGB", OffsetX = 40.75, OffsetY = 55, Width = 7.5, Height = 1, Shape = new PathShape { Type = Shapes.Path, Data = "M 37 , 54.5 L 44.5 , 54.5" } };
            groupSymbols.Add(svg4);
            // A vertical line at x 49.5 from y 41.5 to 57.5, so the height is 57.5 − 41.5 = 16 and
            // the centre y is 49.5. A width of 1 moves the centre x to 50. The line matches the
            // left edge of the child above, which starts its path at (49.5, 41.5) and reaches
            // (49.5, 57.5).
            Node svg5 = new Node { ID = "SHAPeLOUDSPEAKER5I0Btfg", OffsetX = 50, OffsetY = 49.5, Width = 1, Height = 16, Shape = new PathShape { Type = Shapes.Path, Data = "M 49.5 , 41.5 L 49.5 , 57.5" } };
            groupSymbols.Add(svg5);
            // Groups its four children by the exact ID strings above, suffixes included, so those
            // strings must stay in step with the child nodes' IDs. Unlike the bell group, it sets
            // no size of its own. It adds one visible 20-by-20 port whose offset (1, 0.5) is given
            // as fractions of the group's bounds, which puts it on the right edge at half height.
            // It also adds a GroupNode annotation on top of the one on its first child.
            NodeGroup svg = new NodeGroup { ID = "SHAPeLOUDSPEAKER", Ports = new DiagramObjectCollection<PointPort> { new PointPort { ID = "GroupDefault", Visibility = PortVisibility.Visible, Offset = new DiagramPoint { X = 1, Y = 0.5 }, Height = 20, Width = 20 } }, Annotations = new DiagramObjectCollection<ShapeAnnotation>() { new ShapeAnnotation() { Content = "GroupNode" } }, Children = new string[] { "SHAPeLOUDSPEAKER2m0JVbP", "SHAPeLOUDSPEAKER3HjVQee",
                                                                                                               "SHAPeLOUDSPEAKER4GxEBGB","SHAPeLOUDSPEAKER5I0Btfg"} };
            // The group is added after its four children, as with the bell. Next the collections
            // are bound into Palettes. Only the flow palette leaves IsExpanded at its default,
            // while the other seven set it to false, and only the flow and group palettes are
            // given IDs, which equal their titles.
            groupSymbols.Add(svg);

            /**************************************************
                SymbolPalette: Bind palette with some palette symbols/shapes. 
            ***************************************************/
            Palettes = new DiagramObjectCollection<Palette>{
                new Palette(){Symbols= flowSymbols,Title="Flow Shapes", ID="Flow Shapes" },
                new Palette(){Symbols= connectorSymbols,Title="Connectors", IsExpanded = false },
                new Palette(){Symbols= bpmnSymbols,Title="BPMN Shapes", IsExpanded = false },
                new Palette(){Symbols= basicSymbols,Title="Basic Shapes", IsExpanded = false },
                new Palette(){Symbols= imageSymbols,Title="Image Shapes", IsExpanded = false },
                new Palette(){Symbols= groupSymbols,Title="NodeGroup Node", ID="NodeGroup Node", IsExpanded = false },
                new Palette(){Symbols= nativeSymbols,Title="Native Shapes", IsExpanded = false },
                new Palette(){Symbols= htmlSymbols,Title="HTML Shapes", IsExpanded = false }
            };
        }
    }
}
