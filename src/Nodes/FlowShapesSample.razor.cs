/*
 * A Blazor page at /FlowShapesSample that builds a diagram in code, with one node for each of 29
 * flow shapes laid out in rows of six, plus Save and Load buttons above it. OnInitialized fills
 * the nodes collection before the first render. BuildRenderTree binds that collection to the
 * diagram component and captures the component in the diagram field. Save keeps the diagram's
 * serialized state in the data field. Load hands the last saved string back to the diagram; before
 * any Save, data is still null.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using SB = Syncfusion.Blazor.Diagrams.Wasm;
#nullable disable

namespace WasmNativeImplementation.Pages.Nodes
{
    [Route("/FlowShapesSample")]
    public class FlowShapesSample : ComponentBase
    {
        #region Properties
        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so it is null until the diagram
        /// has rendered; Save and Load call through it and are only reachable from buttons rendered
        /// in the same tree.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// The string from the most recent Save; it lives only in this component instance, and each
        /// Save overwrites it.
        /// </summary>
        private string data;
        /// <summary>
        /// The <seealso cref="DiagramObjectCollection{Node}"/> that defines a nodes in the Diagram.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        #endregion

        #region Rendering the Component
        /// <summary>
        /// Renders the Save and Load buttons followed by the diagram.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0 to 15 are fixed literals in source order, which Blazor's
            // diffing uses to match frames between renders, so new frames need their own unique
            // numbers rather than renumbered ones.
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            // Creating the callback with this as receiver makes the component re-render after the
            // handler returns.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            // Literal whitespace between the two buttons, matching what the markup form of the
            // page would emit.
            builder.AddMarkupContent(4, "\r\n    ");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "value", "Load");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "1000px");
            // Nodes and NodesChanged form a two-way binding: the diagram receives the current
            // collection and reports a replacement, which is stored so the next render passes the
            // same collection back in.
            builder.AddAttribute(13, "Nodes", nodes);
            builder.AddAttribute(14, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => { nodes = value; }));
            builder.AddComponentReferenceCapture(15, reference => { diagram = (SfDiagramWasm)reference; });
            builder.CloseComponent();
        }
        #endregion

        #region Initializing the Component
        /// <summary>
        /// Invoked when the component is ready to start, which is the first lifecycle method called when the component is being initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            // Runs before the first BuildRenderTree, so the diagram's first render already
            // receives these 29 nodes instead of the empty collection from the field initializer.
            nodes = new DiagramObjectCollection<Node>()
            {
                new Node()
                {
                    // The nodes differ only in their FlowShape; ID, size, position and style are
                    // all assigned in the loop below.
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Process },
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Decision},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Document },
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.PreDefinedProcess },
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Terminator },
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.PaperTap},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.DirectData},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.SequentialData},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Sort},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.MultiDocument},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Collate},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.SummingJunction},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Or},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.InternalStorage},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Extract},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.ManualOperation},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Merge},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.OffPageReference},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.SequentialAccessStorage},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Annotation},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Annotation2},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Data},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Card},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Delay},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Preparation},
                },
                new Node()
                {
                     Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.Display},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.ManualInput},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.LoopLimit},
                },
                new Node()
                {
                    Shape = new FlowShape { Type = Shapes.Flow, Shape = Syncfusion.Blazor.Diagrams.Wasm.FlowShapes.StoredData},
                },
            };

            // x is the column spacing, y the current row's y, and w and h the size shared by
            // every node.
            int x = 100, y = 100, w = 50, h = 50;
            // A double multiplier that grows by 1.5 per node, so with x at 100 the six columns
            // fall at offsets 100, 250, 400, 550, 700 and 850.
            double count = 1;
            // i is 1-based so that the IDs and the every-sixth test use the node's position
            // counted from one; indexing subtracts one to reach the list element.
            for (int i = 1; i <= nodes.Count; i++)
            {
                // IDs run node1 to node29, one per node and none repeated.
                nodes[i - 1].ID = "node" + i;
                nodes[i - 1].Width = w;
                nodes[i - 1].Height = h;
                // For example, the third node of a row has count 1 + 1.5 × 2 = 4, giving OffsetX
                // 400.
                nodes[i - 1].OffsetX = count * x;
                nodes[i - 1].OffsetY = y;
                // The count advances before the row test, so the reset below discards the step
                // taken after a row's sixth node.
                count += 1.5;
                // After every sixth node the row ends: count returns to 1 and y moves down 200.
                // Rows sit at y 100, 300, 500, 700 and 900, and the last row holds nodes 25 to 29,
                // ending at x 700.
                if (i % 6 == 0)
                {
                    count = 1;
                    x = 100;
                    y += 200;
                }
                nodes[i - 1].Style.Fill = "#19aa8d"; 
                nodes[i - 1].Style.StrokeColor = "#ff2020";
                nodes[i - 1].Style.StrokeWidth = 2;
                // In the SVG dash pattern "2,2", 2-unit dashes alternate with 2-unit gaps;
                // together with the 0.9 opacity below, every node gets the same look.
                nodes[i - 1].Style.StrokeDashArray = "2,2";
                nodes[i - 1].Style.Opacity = 0.9;
            }
        }
        #endregion
        #region Utility function        
        /// <summary>
        /// SaveDiagram returns the diagram's current state as a string, and the call waits for it
        /// to finish.
        /// </summary>
        private void Save()
        {
            data = diagram.SaveDiagram();
        }
        /// <summary>
        /// The event callback awaits this task, so the component re-renders once LoadDiagram has
        /// finished rather than while it is still running.
        /// </summary>
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
        #endregion

    }
}
