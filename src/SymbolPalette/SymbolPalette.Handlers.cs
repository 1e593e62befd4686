/*
 * Handles drag events and button actions for a symbol palette page, mostly by changing the
 * palettes and symbols held by PaletteInstance. Drag handlers inspect or change the event
 * arguments. The other handlers add, remove or replace palette items and whole palettes, flip
 * dragging on and off, or copy text from input controls into size fields. Palettes, basicSymbols
 * and bpmnSymbols are fields shared by AddPalettes and ReplacePalettes. Several handlers index
 * Palettes[0], and the numeric input handlers use double.Parse, so text that is not a number
 * throws.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.SymbolPalette.Wasm;

namespace WasmNativeImplementation.Pages.SymbolPalette
{
    public partial class SymbolPalette : ComponentBase
    {
        //Mapping the methods of drop
        void Drop(DropEventArgs args)
        {
            // A drop is refused only when its X position is past 400: X = 450 is cancelled, while
            // X = 400 or less goes through.
            if (args.Position.X > 400)
            {
                args.Cancel = true;
            }
        }
        //Mapping the methods of dragleave
        void DragLeave(DragLeaveEventArgs args)
        {
        }
        //Mapping the methods of dragenter
        void DragEnter(DragEnterEventArgs args)
        {
            // Only Node elements are changed, to a 300 by 300 Process flow shape; connectors and
            // any other element pass through untouched.
            if (args.Element is Node)
            {
                (args.Element as Node).Width = 300;
                (args.Element as Node).Height = 300;
                (args.Element as Node).Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Process };
            }
        }
        //Mapping the methods of dragover
        void DragOver(DragOverEventArgs args) { }
        /// <summary>
        /// Adds three nodes, a Process shape, a native shape and a path shape, to the palette keyed
        /// "Flow Shapes", the key that ReplacePalettes gives its single palette.
        /// </summary>
        void AddSymbols()
        {
            Node node = new()
            {
                Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Process }
            };
            PaletteInstance.AddPaletteItem("Flow Shapes", node);
            Connector edge = new Connector() { ID = "connector0", Type = Segments.Straight, SourcePoint = new Point() { X = 0, Y = 0 }, TargetPoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 20, Y = 20 } };

            Node node1 = new()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native
                },
            };
            PaletteInstance.AddPaletteItem("Flow Shapes", node1);
            // The path node carries a "check" label and one port.
            Node node2 = new()
            {
                Shape = new Path()
                {
                    Type = Shapes.Path,
                    Data = "M49.5 41.5 44.5 41.5 44.5 57.5 49.5 57.5 58.5 68.66 58.5 29.41 49.5 41.5",
                },
                Annotations = new DiagramObjectCollection<ShapeAnnotation>() {
                    new ShapeAnnotation {
                            Content = "check",
                    },
                },
                Ports = new DiagramObjectCollection<PointPort>()
                {
                    new PointPort
                      {
                    // Offset X = 1, Y = 0.5 sets the port at the middle of the right edge, and it
                    // is shown only while the pointer hovers over the node.
                    ID = "Default",
                    Visibility = PortVisibility.Hover,
                    Offset = new Point() { X = 1, Y = 0.5 },
                    Height = 20,
                    Width = 20,
                  },
                }
            };
            PaletteInstance.AddPaletteItem("Flow Shapes", node2);
        }
        /// <summary>
        /// Removes the item with ID "node1" from the palette keyed "Flow Shapes".
        /// </summary>
        void RemoveSymbol()
        {
            PaletteInstance.RemovePaletteItem("Flow Shapes", "node1");
        }



        void AddPalettes()
        {
            // This local shadows the component's Palettes field, so the list built here goes only
            // to PaletteInstance.AddPalettes and leaves this.Palettes unchanged.
            DiagramObjectCollection<Palette> Palettes = new DiagramObjectCollection<Palette>();
            // basicSymbols and bpmnSymbols are fields. ReplacePalettes reuses bpmnSymbols later, so
            // this method must run first for it to see these symbols.
            basicSymbols = new DiagramObjectCollection<NodeBase>() {
        new Node()
        {
          ID = "NewNode",
          Shape= new BasicShape(){Type = Shapes.Basic,Shape= BasicShapes.Rectangle},
        },
      };
            Node nativeNode = new()
            {
                ID = "Nativenode1",
                Shape = new Shape() { Type = Shapes.Native, },
            };
            bpmnSymbols = new DiagramObjectCollection<NodeBase>()
      {
        new Node()
        {
          // Only T3node (100 by 100) and T3node5 (70 by 70) set a size; the other BPMN nodes keep
          // the default size.
          ID = "T3node",
          Width=100,
          Height=100,
          Shape=new BpmnShape()
          {
            Type=Shapes.Bpmn,
            Shape= BpmnShapes.Event,
            Events = new BpmnSubEvent()
            {
              Event = BpmnEvents.ConditionalEvent,
            }
          },
        },
        new Node()
        {
            ID = "T3node2",
            Shape=new BpmnShape()
            {
              Type=Shapes.Bpmn,
              Shape= BpmnShapes.Event,
              Events = new BpmnSubEvent()
              {
                Event = BpmnEvents.MultipleTrigger,
              }
            },
        },
        new Node()
        {
            ID = "T3node3",
            Shape=new BpmnShape()
            {
              Type=Shapes.Bpmn,
              Shape= BpmnShapes.Event,
              Events = new BpmnSubEvent()
              {
                Event = BpmnEvents.EscalationTrigger,
              }
            },
        },
        new Node()
        {
            ID = "T3node4",
            Shape=new BpmnShape()
            {
              Type=Shapes.Bpmn,
              Shape= BpmnShapes.Activity,
              Activity= new BpmnActivity()
              {
                Activity = BpmnActivities.Task
              }
            },
        },
        new Node()
        {
            ID = "T3node5",
            Width=70,
            Height=70,
            Shape=new BpmnShape()
            {
              Type=Shapes.Bpmn,
              Shape= BpmnShapes.Activity,
              Activity= new BpmnActivity()
              {
                Activity = BpmnActivities.SubProcess,
                SubProcess= new BpmnSubProcess(){
                  Collapsed=true,
                  Boundary= BpmnBoundary.Event
                }
              }
            },
        }

      };
            // Replaces the empty collection created above. The BPMN palette comes first and the
            // basic palette second.
            Palettes = new DiagramObjectCollection<Palette>()
      {
        new Palette()
        {
          Symbols= bpmnSymbols,
          Title="New palette1",
          Id="newPalette1"
        },
        new Palette()
        {
          Symbols= basicSymbols,
          Title="New palette2",
          Id="newPalette2"
        }
      };
            PaletteInstance.AddPalettes(Palettes);
        }

        /// <summary>
        /// Flips AllowDrag on each call, so two calls bring back the first setting.
        /// </summary>
        void PropertyChange()
        {
            this.PaletteInstance.AllowDrag = !this.PaletteInstance.AllowDrag;
        }

        /// <summary>
        /// Adds to the first palette's own Symbols collection, so it fails when the palette list is
        /// empty. Each call adds two more nodes with the same IDs "Tnode211" and "Nativenode1".
        /// </summary>
        void AddSymbolsToFirstPalette()
        {
            Node node = new()
            {
                ID = "Tnode211",
                Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Process },
            };
            PaletteInstance.Palettes[0].Symbols.Add(node);
            Node node1 = new()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native
                },
            };
            PaletteInstance.Palettes[0].Symbols.Add(node1);
        }

        /// <summary>
        /// Appends a palette holding only the single Decision node in newSymbols to the end of
        /// PaletteInstance.Palettes.
        /// </summary>
        void AddPalette()
        {
            DiagramObjectCollection<NodeBase> newSymbols = new DiagramObjectCollection<NodeBase>() {

        new Node()
        {
          ID = "newNode",
          Shape= new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Decision },
        }
      };
            Node node1 = new()
            {
                ID = "Tnode211",
                Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Process },
            };
            Node node2 = new()
            {
                ID = "Nativenode1",
                Shape = new Shape()
                {
                    Type = Shapes.Native
                },
            };
            var NewPalette = new Palette()
            {
                Symbols = newSymbols,
                Title = "Flow Shapes newplaette",
                Id = "newplaetteFlow Shapes"
            };
            // Adding to the instance's collection changes the existing list rather than replacing
            // it, so earlier palettes stay in place.
            PaletteInstance.Palettes.Add(NewPalette);
        }

        void RemoveFlowShapesPalette()
        {
            // Removes the palette keyed "Flow Shapes", which ReplacePalettes creates.
            PaletteInstance.RemovePalettes("Flow Shapes");
        }

        /// <summary>
        /// Builds a single palette whose Id and Title are both "Flow Shapes", the key that
        /// AddSymbols, RemoveSymbol and RemoveFlowShapesPalette use.
        /// </summary>
        void ReplacePalettes()
        {
            var Palettes = new DiagramObjectCollection<Palette>()
      {
        new Palette()
        {
          Symbols= bpmnSymbols,
          Title="Flow Shapes",
          Id="Flow Shapes"
        }
      };
            // The component's own Palettes field is replaced, not the instance's. bpmnSymbols holds
            // the BPMN symbols set up at the start, or those of AddPalettes once it has run.
            this.Palettes = Palettes;
        }

        void SetHeaderIcon()
        {
            // This handler and the next two always act on index 0 and fail when the palette list
            // is empty.
            PaletteInstance.Palettes[0].IconCss = "e-ddb-icons e-basssic";
        }

        void SetHeaderTitle()
        {
            // Overwrites the first palette's title with a fixed string on each call.
            PaletteInstance.Palettes[0].Title = "NewTitle";
        }

        void CollapseFirstPalette()
        {
            // Collapses the first palette. Nothing here expands it again.
            PaletteInstance.Palettes[0].Expanded = false;
        }

        private void PaletteWidthChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Appends a percent sign to the raw value: an input of "80" becomes "80%".
            paletteWidth = args.Value.ToString() + "%";
        }
        private void PaletteHeightChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Unlike the width, the height is stored as the raw text with no unit added.
            paletteHeight = args.Value.ToString();
        }

        private void SymbolMarginChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // The same parsed number is written to all four sides, so "10" gives a margin of 10 on
            // every side. The text is parsed again for each side.
            PaletteInstance.SymbolMargin.Left = double.Parse(args.Value.ToString());
            PaletteInstance.SymbolMargin.Right = double.Parse(args.Value.ToString());
            PaletteInstance.SymbolMargin.Bottom = double.Parse(args.Value.ToString());
            PaletteInstance.SymbolMargin.Top = double.Parse(args.Value.ToString());
        }

        private void SymbolPreviewChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Width and height get the same value, so the preview stays square; "50" gives 50 by
            // 50.
            SymbolPreview.Width = double.Parse(args.Value.ToString());
            SymbolPreview.Height = double.Parse(args.Value.ToString());
        }

        private void SymbolSizeChange(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Symbol width and height are both set from one value, so symbols are sized as
            // squares.
            symbolSizeWidth = double.Parse(args.Value.ToString());
            symbolSizeHeight = double.Parse(args.Value.ToString());
        }

        /// <summary>
        /// Replaces the first palette's whole Symbols collection rather than adding to it, and
        /// fails when there is no palette.
        /// </summary>
        void ReplaceSymbolsOfFirstPalette()
        {
            DiagramObjectCollection<NodeBase> Nodes;
            Node nativeNode = new()
            {
                ID = "Nativenode1",
                Shape = new Shape() { Type = Shapes.Native, },
            };
            // Nine basic shapes with no IDs set; the native node is appended after them, so the
            // palette ends up with ten symbols.
            Nodes = new DiagramObjectCollection<NodeBase>()
      {
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Rectangle, Type=Shapes.Basic},
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Ellipse, Type=Shapes.Basic},
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Triangle, Type=Shapes.Basic},
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Parallelogram , Type = Shapes.Basic},
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Pentagon, Type = Shapes.Basic  },
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Hexagon, Type = Shapes.Basic },
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Star, Type = Shapes.Basic },
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Heptagon, Type = Shapes.Basic },
        },
        new Node()
        {
          Shape= new BasicShape(){ Shape = BasicShapes.Octagon, Type = Shapes.Basic },
        }
      };
            Nodes.Add(nativeNode);

            // Assigning a new collection drops every symbol the first palette held before,
            // including any added by AddSymbolsToFirstPalette.
            PaletteInstance.Palettes[0].Symbols = Nodes;
        }
    }
}
