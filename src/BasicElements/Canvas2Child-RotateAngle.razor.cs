/*
 * Builds a Blazor page showing a wheat-filled Canvas with 10-unit padding on each side, holding
 * two rotated children, inside an SfDiagramWasm with Save and Load buttons. OnInitialized builds
 * the canvas and children before the first render, and BuildRenderTree passes them to the diagram
 * and captures its instance. The Save and Load handlers copy the diagram through that instance
 * into the data field and back.
 */
using System;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.BasicElements
{
    

    [Route("/Canvas2Child-RotateAngle")]
	public class Canvas2Child__RotateAngle : ComponentBase
	{
	
       
        DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
        protected override void OnInitialized()
        {
            // The canvas sets no Width or Height, only a pivot, offset, fill and padding, so its
            // size is left to the library.
            Canvas canvas = new Canvas
            {
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 200,
                OffsetY = 100,
                Style = { Fill = "wheat" },
                Padding = new Thickness() { Left =10, Top = 10, Bottom = 10, Right = 10},
            };
            // A 200×100 child turned 45 degrees; it has no margin, so it sits at the canvas's own
            // placement.
            DiagramElement node = new DiagramElement
            {
                Width = 200,
                Height = 100,
                RotateAngle = 45
            };
            // Margin 190 on the left and top puts this child well past the first one, which is 200
            // wide and 100 tall before rotation.
            DiagramElement node2 = new DiagramElement
            {
                Width = 100,
                Height = 100,
                Margin = { Left = 190, Top = 190},
                RotateAngle = 45
            };
            // Children are assigned after both elements exist, so the canvas and its children are
            // built in separate steps.
            canvas.Children = new DiagramObjectCollection<ICommonElement>()
            {
                node,
                node2
            };
           
            // Only the canvas goes into basicElements; the two rotated elements are reached
            // through it.
            basicElements.Add(canvas);
        }
        
        /// <summary>
        /// Null until the reference capture runs during the first render.
        /// </summary>
        private SfDiagramWasm diagram;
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
        /// Same fixed sequence-number layout as the other pages: two buttons, then the diagram,
        /// each number unique and constant.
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
            // Keeps the rendered diagram instance for the Save and Load handlers.
            builder.AddComponentReferenceCapture(14, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
        }
    }
}
