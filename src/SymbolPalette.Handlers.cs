/*
 * Event handlers and helpers for a page that pairs a symbol palette with a diagram, changing
 * palettes, symbols and palette settings at run time and reacting to drags and drops. Most
 * handlers work through PaletteInstance, either by calling its add and remove methods or by
 * editing its Palettes collection directly. Several handlers use the palette ID "Flow Shapes", the
 * ID that ReplacePalettes gives its palette, and several index the first palette, so at least one
 * palette must exist. The input handlers store sizes in fields that the rest of the class reads,
 * and OnAfterRenderAsync registers DInstance as the palette's drag target.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagram;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages
{
    public partial class SymbolPalette: ComponentBase
    {
        /// <summary>
        /// Size of the drag preview; SymbolPreviewChange sets its width and height from one input
        /// value, so the preview stays square.
        /// </summary>
        DiagramSize SymbolDragPreviewSize;
        /// <summary>
        /// symbolSizeWidth and symbolSizeHeight are always set together from a single value by
        /// SymbolSizeChange, so the symbol size is square.
        /// </summary>
        double symbolSizeWidth;

        double symbolSizeHeight;

        SfDiagramComponent DInstance;

        /// <summary>
        /// Palette component that nearly every handler below reads or changes; it must be assigned
        /// before any of them runs.
        /// </summary>
        Syncfusion.Blazor.Diagram.SymbolPalette.SfSymbolPaletteComponent PaletteInstance;

        /// <summary>
        /// Holds a percentage string such as "60%", built by PaletteWidthChange; paletteHeight
        /// holds the raw input value with no unit.
        /// </summary>
        string paletteWidth;

        string paletteHeight;

        private void Drop(DropEventArgs args)
        {
            // Drops where X is greater than 400 are cancelled, so X = 450 is rejected while X =
            // 400 goes through.
            if (args.Position.X > 400)
            {
                args.Cancel = true;
            }
        }

        private void DragLeave(DragLeaveEventArgs args)
        {

        }

        private void DragEnter(DragStartEventArgs args)
        {
            // Only nodes are changed: the dragged node becomes a 300 by 300 decision shape, while
            // connectors pass through untouched.
            if (args.Element is Node)
            {
                (args.Element as Node).Width = 300;
                (args.Element as Node).Height = 300;
                (args.Element as Node).Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapeType.Decision };
            }
        }
        private void DragOver(DraggingEventArgs args)
        {

        }

        private void AddSymbols()
        {
            Node Flow = new Node()
            {
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Decision
                }
            };

            // Each AddPaletteItem call here adds a symbol to the palette whose ID is "Flow
            // Shapes", so that palette must already exist.
            PaletteInstance.AddPaletteItem("Flow Shapes", Flow);

            Connector Flow1 = new Connector()
            {
                ID = "connector0",
                Type = ConnectorSegmentType.Straight,
                SourcePoint = new DiagramPoint() { X = 0, Y = 0 },
                TargetPoint = new DiagramPoint() { X = 20, Y = 20 },
            };

            Node Nativenode = new Node()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native,
                },
            };

            PaletteInstance.AddPaletteItem("Flow Shapes", Nativenode);
            
            Node node = new Node()
            {
                Shape = new PathShape
                {
                    Type = Shapes.Path,
                    Data = "M49.5 41.5 44.5 41.5 44.5 57.5 49.5 57.5 58.5 68.66 58.5 29.41 49.5 41.5"
                },
                Annotations = new DiagramObjectCollection<ShapeAnnotation>
                {
                    new ShapeAnnotation() { Content="check"}
                },
                
                Ports = new DiagramObjectCollection<PointPort>
                {
                    new PointPort()
                    {
                        // The offset is a fraction of the node's size, so X = 1, Y = 0.5 puts this
                        // port at the middle of the right edge.
                        ID="Default",
                        Visibility=PortVisibility.Visible,
                        Offset=new DiagramPoint(){ X=1,Y=0.5},
                        Height=20,
                        Width=20,
                    }
                }
            };
            
            PaletteInstance.AddPaletteItem("Flow Shapes", node);
        }


        private void RemoveSymbol()
        {
            // Removes the symbol with ID "node1" from the palette whose ID is "Flow Shapes".
            PaletteInstance.RemovePaletteItem("Flow Shapes", "node1");
        }

        private void AddPalettes()
        {
            DiagramObjectCollection<Syncfusion.Blazor.Diagram.SymbolPalette.Palette> palettes = new DiagramObjectCollection<Syncfusion.Blazor.Diagram.SymbolPalette.Palette>();

            // basicSymbols gets a new collection on each call, so calling again does not add a
            // second rectangle to the old list.
            basicSymbols = new DiagramObjectCollection<NodeBase>();
            Node basicNode = new Node()
            {
                ID = "NewNode",
                Shape = new BasicShape()
                {
                    Type = Shapes.Basic,
                    Shape = BasicShapeType.Rectangle
                }
            };
            basicSymbols.Add(basicNode);


            Node Nativenode = new Node()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native,
                }
            };

            // The first new palette reuses bpmnSymbols, and the second holds the rectangle node
            // "NewNode". The native node created above is not added.
            palettes = new DiagramObjectCollection<Syncfusion.Blazor.Diagram.SymbolPalette.Palette>()
            {
                new Syncfusion.Blazor.Diagram.SymbolPalette.Palette()
                {  Symbols = bpmnSymbols,
                  Title = "New palette1",
                  ID = "newPalette1"},
               new Syncfusion.Blazor.Diagram.SymbolPalette.Palette()
                {  Symbols = basicSymbols,
                  Title = "New palette2",
                  ID = "newPalette2"}
            };
            // Appends both new palettes to PaletteInstance's existing palettes.
            PaletteInstance.AddPalettes(palettes);
        }

        private void PropertyChange()
        {
            // Each call flips AllowDrag, so two calls in a row bring back the original setting.
            PaletteInstance.AllowDrag = !PaletteInstance.AllowDrag;
        }

        private void AddSymbolsToFirstPalette()
        {
            Node node = new Node()
            {
                ID = "Tnode211",
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Decision
                }
            };
            // Adds straight into the first palette's Symbols collection, so at least one palette
            // must exist.
            PaletteInstance.Palettes[0].Symbols.Add(node);

            Node Nativenode = new Node()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native,
                }
            };

            PaletteInstance.Palettes[0].Symbols.Add(Nativenode);
        }

        /// <summary>
        /// Appends a palette whose only symbol is the process node "newNode".
        /// </summary>
        private void AddPalette()
        {
            DiagramObjectCollection<NodeBase> nodes = new DiagramObjectCollection<NodeBase>();
            nodes = new DiagramObjectCollection<NodeBase>();
            Node dynamicNode = new Node()
            {
                ID = "newNode",
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Process
                }
            };
            nodes.Add(dynamicNode);
            Node node = new Node()
            {
                ID = "Tnode211",
                Shape = new FlowShape()
                {
                    Type = Shapes.Flow,
                    Shape = FlowShapeType.Decision
                }
            };

            Node Nativenode = new Node()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native,
                }
            };

            // The ID comes from joining two strings, giving "newplaetteFlow Shapes", which differs
            // from the "Flow Shapes" ID used by the other handlers.
            PaletteInstance.Palettes.Add(new Syncfusion.Blazor.Diagram.SymbolPalette.Palette()
            {
                Symbols = nodes,
                Title = "Flow Shapes newplaette",
                ID = "newplaette" + "Flow Shapes"
            });
        }

        private void RemoveFlowShapesPalette()
        {
            // Removes the palette whose ID is "Flow Shapes", the ID given in ReplacePalettes.
            PaletteInstance.RemovePalettes("Flow Shapes");
        }

        private void ReplacePalettes()
        {
            DiagramObjectCollection<Syncfusion.Blazor.Diagram.SymbolPalette.Palette> palettes = new DiagramObjectCollection<Syncfusion.Blazor.Diagram.SymbolPalette.Palette>();
            // This palette's ID, "Flow Shapes", is the one that AddSymbols, RemoveSymbol and
            // RemoveFlowShapesPalette look for.
            palettes.Add(new Syncfusion.Blazor.Diagram.SymbolPalette.Palette()
            {
                Symbols =bpmnSymbols,
                Title = "Flow Shapes",
                ID = "Flow Shapes"
            });

            // Replaces the whole palette list with one "Flow Shapes" palette built from bpmnSymbols,
            // rather than changing PaletteInstance in place.
            Palettes = palettes;
        }

        /// <summary>
        /// Like SetHeaderTitle and CollapseFirstPalette, this changes only the first palette's
        /// header.
        /// </summary>
        private void SetHeaderIcon()
        {
            PaletteInstance.Palettes[0].IconCss = "e-ddb-icons e-basssic";
        }

        private void SetHeaderTitle()
        {
            PaletteInstance.Palettes[0].Title = "NewTitle";
        }

        private void CollapseFirstPalette()
        {
            PaletteInstance.Palettes[0].IsExpanded = false;
        }

        private void PaletteWidthChange(ChangeEventArgs args)
        {
            // For example, the input value "60" gives a width of "60%".
            paletteWidth = args.Value.ToString() + "%";
        }

        private void PaletteHeightChange(ChangeEventArgs args)
        {
            paletteHeight = args.Value.ToString();
        }

        private void SymbolMarginChange(ChangeEventArgs args)
        {
            // The same parsed value goes to all four sides, so "10" gives a margin of 10 on every
            // side; double.Parse throws if the value is not a number.
            PaletteInstance.SymbolMargin.Left = double.Parse(args.Value.ToString());
            PaletteInstance.SymbolMargin.Right = double.Parse(args.Value.ToString());
            PaletteInstance.SymbolMargin.Bottom = double.Parse(args.Value.ToString());
            PaletteInstance.SymbolMargin.Top = double.Parse(args.Value.ToString());
        }

        private void SymbolPreviewChange(ChangeEventArgs args)
        {
            SymbolDragPreviewSize.Width = double.Parse(args.Value.ToString());
            SymbolDragPreviewSize.Height = double.Parse(args.Value.ToString());
        }

        private void SymbolSizeChange(ChangeEventArgs args)
        {
            symbolSizeWidth = double.Parse(args.Value.ToString());
            symbolSizeHeight = double.Parse(args.Value.ToString());
        }

        /// <summary>
        /// Replaces all symbols in the first palette with the rectangle through the heptagon plus
        /// the native node.
        /// </summary>
        private void ReplaceSymbolsOfFirstPalette()
        {
            Node Nativenode = new Node()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native,
                }
            };
            // Each basic shape below has no ID; the native node is added last, giving ten symbols
            // in all.
            DiagramObjectCollection<NodeBase> TSym = new DiagramObjectCollection<NodeBase>();
            TSym = new DiagramObjectCollection<NodeBase>();
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Rectangle }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Ellipse }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Hexagon }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Parallelogram }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Triangle }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Plus }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Star }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Pentagon }
            });
            TSym.Add(new Node()
            {
                Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapeType.Heptagon }
            });
            TSym.Add(Nativenode);
            // Assigning a new collection replaces the first palette's old symbol list instead of
            // editing it item by item.
            PaletteInstance.Palettes[0].Symbols = TSym;
        }

        /// <summary>
        /// Gives every symbol the same 80 by 80 preview box with Fit on, and a description built
        /// from the symbol's kind and ID.
        /// </summary>
        private Syncfusion.Blazor.Diagram.SymbolPalette.SymbolInfo GetSymbolInfo(IDiagramObject symbol)
        {
            Syncfusion.Blazor.Diagram.SymbolPalette.SymbolInfo info = new Syncfusion.Blazor.Diagram.SymbolPalette.SymbolInfo();
            info.Fit = true;
            info.Width = 80;
            info.Height = 80;

            string name = null;
            if (symbol is Node)
            {
                // A node's text is its shape type followed by its ID, so a flow node with ID
                // "newNode" gives "FlownewNode"; any other symbol is treated as a connector, so ID
                // "connector0" gives "connectorsconnector0".
                name = (symbol as Node).Shape.Type.ToString() + (symbol as Node).ID;
            }
            else
                name = "connectors" + (symbol as Connector).ID;

            info.Description = new Syncfusion.Blazor.Diagram.SymbolPalette.SymbolDescription { Text = name };

            return info;
        }

        private void PaletteSelectionChange(Syncfusion.Blazor.Diagram.SymbolPalette.PaletteSelectionChangedEventArgs args)
        {
        }

        /// <summary>
        /// Gives each new node a green fill.
        /// </summary>
        private void NodeCreating(NodeBase obj)
        {
            (obj as Node).Style.Fill = "green";
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Populates the diagrams to which symbols are to be dragged
            PaletteInstance.Targets = new DiagramObjectCollection<SfDiagramComponent>();
            // firstRender is not checked, so after every render Targets is rebuilt to hold only
            // DInstance.
            PaletteInstance.Targets.Add(DInstance);
        }
    }
}
