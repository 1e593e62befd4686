/*
 * Builds a Blazor page that places three empty Canvases side by side in an SfDiagramWasm to
 * compare size limits, with Save and Load buttons. The first canvas sets an explicit size plus min
 * and max limits, the second only the limits, and the third neither. OnInitialized adds all three
 * before the first render, and BuildRenderTree passes them to the diagram and captures the
 * instance the Save and Load handlers use.
 */
using System;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
namespace WasmNativeImplementation.Pages.BasicElements
{
    [Route("/CanvasMinMaxSize")]
	public class CanvasMinMaxSize : ComponentBase
	{
	
      /// <summary>
      /// Filled once in OnInitialized with three top-level canvases in left-to-right order.
      /// </summary>
      DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
        protected override void OnInitialized()
        {
             // Width and Height of 200 lie above MaxWidth/MaxHeight of 150 (and above the 125
             // minimum), so this canvas tests the upper limit.
             Canvas maxLimitedCanvas = new Canvas
            {
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 200,
                OffsetY = 100,
                Width = 200,
                Height = 200,
                MinHeight = 125,
                MinWidth = 125,
                MaxHeight = 150,
                MaxWidth = 150,
            };
            // No explicit size, only the 125–150 limits, so any sizing here comes from the
            // minimums.
            Canvas minLimitedCanvas = new Canvas
            {
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 400,
                OffsetY = 100,
                MinHeight = 125,
                MinWidth = 125,
                MaxHeight = 150,
                MaxWidth = 150,
            };
            // No size and no limits; this canvas is the baseline for the other two.
            Canvas canvas = new Canvas
            {
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 600,
                OffsetY = 100,
            };
            // Offsets of 200, 400 and 600 with a 150 maximum keep the canvases apart: the first
            // ends by 200 + 150 = 350, before the second starts at 400.
            basicElements.Add(maxLimitedCanvas);
            basicElements.Add(minLimitedCanvas);
            basicElements.Add(canvas);
        }
        
        /// <summary>
        /// Assigned by the reference capture during rendering; null before that.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// String from the last Save; null until Save runs.
        /// </summary>
        private string data;
        private void Save()
        {
            //Saves the diagram control to a string
            data = diagram.SaveDiagram();
        }
        private async Task Load()
        {
            //Loads the saved string data to the diagram control
            await diagram.LoadDiagram(data);
        }

        /// <summary>
        /// Sequence numbers 0–14 are constant and unique so frames match across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "value", "Load");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "500px");
            builder.AddAttribute(13, "BasicElements", basicElements);
            // Stores the diagram instance the button handlers call into.
            builder.AddComponentReferenceCapture(14, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
        }
    }
}
