/*
 * Builds a Blazor page that shows one Canvas, holding five 100×100 children with different
 * alignment and margin settings, inside an SfDiagramWasm, with Save and Load buttons above it.
 * OnInitialized fills basicElements before the first render. BuildRenderTree then passes that
 * collection to the diagram and captures the diagram instance. The two button handlers use the
 * captured instance to copy the diagram into the data field and read it back.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Threading.Tasks;
namespace WasmNativeImplementation.Pages.BasicElements
{
    

    /// <summary>
    /// Routable component whose markup is written by hand in BuildRenderTree instead of a .razor
    /// template.
    /// </summary>
    [Route("/Canvas-Size-5Child")]
	public class Canvas_Size_5Child : ComponentBase
	{
	
        /// <summary>
        /// Top-level elements passed to the diagram; it must be filled in OnInitialized, which runs
        /// before the first BuildRenderTree reads it.
        /// </summary>
        DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
        protected override void OnInitialized()
        {
            // Pivot (0,0) makes OffsetX/OffsetY mark the canvas's top-left corner, so with a
            // 400×400 size it spans x 200–600 and y 100–500.
            Canvas container = new Canvas
            {
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 200,
                OffsetY = 100,
                Width = 400,
                Height = 400,
                
                Children = new DiagramObjectCollection<ICommonElement>()
                {
                    new DiagramElement
                    {
                        // Every child is 100×100 with RelativeMode.Object, so the children differ
                        // only in alignment and margin. The last child sets neither and keeps the
                        // library defaults for comparison.
                        Width = 100,
                        Height = 100,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        RelativeMode = RelativeMode.Object
                    },
                    new DiagramElement
                    {
                        Width = 100,
                        Height = 100,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Center,
                        RelativeMode = RelativeMode.Object
                    },
                    new DiagramElement
                    {
                        Width = 100,
                        Height = 100,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = VerticalAlignment.Top,
                        RelativeMode = RelativeMode.Object,
                        Margin = {Left = 10, Top = 10}
                    },
                    new DiagramElement
                    {
                        Width = 100,
                        Height = 100,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        VerticalAlignment = VerticalAlignment.Bottom,
                        RelativeMode = RelativeMode.Object,
                        Margin = {Right = 10, Bottom = 10}
                    },
                    new DiagramElement
                    {
                        Width = 100,
                        Height = 100,
                        RelativeMode = RelativeMode.Object,
                    }
                },
            };
            

            // Only the canvas is added here; its five children reach the diagram through its
            // Children collection.
            basicElements.Add(container);
        }

        
        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so it stays null until the diagram
        /// has rendered once; Save and Load depend on that.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Holds the string from the most recent Save; before any Save it is null, and Load passes
        /// it on unchanged.
        /// </summary>
        private string data;
        private void Save()
        {
            //Saves the diagram control to a string
            data = diagram.SaveDiagram();
        }
        /// <summary>
        /// Awaited so the handler's task completes only after loading finishes, and only then does
        /// the EventCallback re-render the page.
        /// </summary>
        private async Task Load()
        {
            //Loads the saved string data to the diagram control
            await diagram.LoadDiagram(data);
        }

        /// <summary>
        /// Sequence numbers 0–14 are fixed literals so the renderer can match frames between
        /// renders; they must stay unique and unchanged when the tree is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            // Creating the callback with this as receiver makes the page re-render after Save
            // returns.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "value", "Load");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "500px");
            // Passes the same collection instance that OnInitialized filled.
            builder.AddAttribute(13, "BasicElements", basicElements);
            // Stores the rendered SfDiagramWasm instance so the button handlers can call
            // SaveDiagram and LoadDiagram on it.
            builder.AddComponentReferenceCapture(14, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
        }
    }
}
