/*
 * Builds a Blazor page showing a wheat-filled Canvas that holds two 100×100 children placed only
 * by margins, inside an SfDiagramWasm with Save and Load buttons. OnInitialized fills
 * basicElements before the first render. BuildRenderTree hands it to the diagram and captures the
 * instance the two button handlers use to copy the diagram to and from the data field.
 */
using System;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.BasicElements
{
    

    [Route("/Canvas2Child")]
	public class Canvas2Child : ComponentBase
	{
	
        DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
        protected override void OnInitialized()
        {
            // No Width or Height is set, so the canvas's size is left to the library; pivot (0,0)
            // makes the offset its top-left corner.
            Canvas canvas = new Canvas
            {
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 200,
                OffsetY = 100,
                Style = { Fill = "wheat" },
            };
            // With margins of 10, this child reaches 10 + 100 = 110 along each axis.
            DiagramElement node = new DiagramElement
            {
                Width = 100,
                Height = 100,
                Margin = { Left = 10, Top = 10}
            };
            // Margins of 190 start this child at 190, leaving an 80-unit gap after the first
            // child's 110 edge.
            DiagramElement node2 = new DiagramElement
            {
                Width = 100,
                Height = 100,
                Margin = { Left = 190, Top = 190}
            };
            // Assigned after both children are built; only the canvas is added to basicElements
            // below.
            canvas.Children = new DiagramObjectCollection<ICommonElement>()
            {
                node,
                node2
            };
           
            basicElements.Add(canvas);
        }
        
        /// <summary>
        /// Set by the reference capture in BuildRenderTree and null until then.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Last saved diagram string, null before the first Save.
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
        /// Sequence numbers are constant literals so the renderer can diff frames; edits must keep
        /// each one unique.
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
            // Captures the rendered diagram so Save and Load can reach it.
            builder.AddComponentReferenceCapture(14, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
        }
    }
}
