/*
 * Shows every flow-chart shape in a grid on a WebAssembly diagram component, one plain node per
 * shape. OnInitialized fills the nodes field and gives each node an ID, size, position and style.
 * BuildRenderTree then hands that same collection to the diagram as its Nodes. Blazor runs
 * OnInitialized before the first render, so the diagram never sees the empty collection the field
 * starts with.
 */
using System;
using System.Net.Http;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using WasmNativeImplementation;
using Syncfusion.Blazor.Diagrams.Wasm;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
//// <summary>
//// The Getshapes sample allows you to generate shapes by using the flow shape.
//// </summary>

namespace WasmNativeImplementation.Pages
{
    public class FlowShapesSample : ComponentBase
    {
        /// <summary>
        /// Starts empty and is replaced in OnInitialized; BuildRenderTree passes this reference to
        /// the diagram.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// Builds the component by hand instead of with Razor markup. The numbers 0 to 4 are fixed
        /// sequence numbers that Blazor uses to match frames between renders, so they must stay
        /// constant and in order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfDiagramWasm>(0);
            builder.AddAttribute(1, "ID", "diagram");
            builder.AddAttribute(2, "Width", "1000px");
            builder.AddAttribute(3, "Height", "1000px");
            // Passes the collection itself, so the diagram draws the nodes exactly as
            // OnInitialized set them up.
            builder.AddAttribute(4, "Nodes", this.nodes);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Each node gets only its shape here. ID, size, position and style are set in the loop
            // below, in list order, so reordering entries changes where each shape lands.
            this.nodes = new DiagramObjectCollection<Node>()
            {
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Process }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Decision }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Document }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.PreDefinedProcess }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Terminator }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.PaperTap }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.DirectData }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.SequentialData }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Sort }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.MultiDocument }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Collate } 
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.SummingJunction } 
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Or } 
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.InternalStorage }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Extract } 
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.ManualOperation } 
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Merge }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.OffPageReference }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.SequentialAccessStorage }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Annotation }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Annotation2 }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Data }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Card }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Delay }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Preparation }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.Display }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.ManualInput }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.LoopLimit }
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = FlowShapes.StoredData }
            }

            };
            // Layout state shared across loop passes. row is the Y offset of the current grid row,
            // and col is the base X spacing, multiplied by offsetX.
            int row = 100;  
            int col = 100;

int width = 50;
int height = 50;

double offsetX = 1;
            // Counts from 1 so that i is also the 1-based node number, used both for the ID and
            // for the six-per-row test. nodes[i - 1] is the matching element.
            for (int i = 1; i <= this.nodes.Count; i++)
            {
                // Produces IDs node1, node2 and so on, unique because each i is used once.
                this.nodes[i - 1].ID = "node" + i;
                this.nodes[i - 1].Width = width;
                this.nodes[i - 1].Height = height;
                // In the first row offsetX runs 1, 2.5, 4, 5.5, 7 and 8.5, giving X offsets 100,
                // 250, 400, 550, 700 and 850. Each step is 150 pixels, which leaves 100 pixels
                // between 50-pixel nodes.
                this.nodes[i - 1].OffsetX = offsetX * col;
                this.nodes[i - 1].OffsetY = row;
                offsetX += 1.5;

                // This check comes after the sixth node of a row is placed, so that node stays in
                // its row and the next one starts a new row. With 29 nodes, the rows sit at Y 100,
                // 300, 500, 700 and 900, and the last row holds five nodes. The bottom node ends
                // at Y 925, inside the 1000px diagram.
                if (i % 6 == 0)
                {
                    // offsetX goes back to 1 so the next row starts again at X 100.
                    offsetX = 1;
                    col = 100;
                    row += 200;
                }
                // The same style is applied to every node, so the shapes differ only in outline.
                // StrokeDashArray "2,2" draws the border as alternating 2-pixel dashes and gaps.
                this.nodes[i - 1].Style.Fill = "#19aa8d";
                this.nodes[i - 1].Style.StrokeColor = "#ff2020";
                this.nodes[i - 1].Style.StrokeWidth = 2;
                this.nodes[i - 1].Style.StrokeDashArray = "2,2";
                this.nodes[i - 1].Style.Opacity = 0.9d;
            }
          
                
    }
    }
}
