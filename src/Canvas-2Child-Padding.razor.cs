/*
 * Renders a diagram with one padded canvas holding two 100 by 100 elements. OnInitialized builds
 * the canvas and hands it to the diagram through the BasicElements parameter.
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace WasmNativeImplementation.Pages
{
    public class Canvas_2Child_Padding : ComponentBase
    {
		DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<SfDiagramWasm>(0);
			builder.AddAttribute(1, "ID", "diagram");
			builder.AddAttribute(2, "Width", "1000px");
			builder.AddAttribute(3, "Height", "500px");
			builder.AddAttribute(4, "BasicElements", basicElements);
			builder.CloseComponent();
		}

        protected override void OnInitialized()
        {
			// Pivot (0, 0) makes OffsetX 200 and OffsetY 100 locate the canvas's top-left corner
			// rather than its center.
			Canvas canvas = new Canvas
			{
			    Padding = new Thickness()
					{
						Left = 10, Right = 10, Top = 10, Bottom = 10,
					},
				 Pivot = new Point() { X = 0, Y = 0 },
				 OffsetX = 200,
				 OffsetY =100,
				 Style =
					{
						Fill = "wheat"
					},					 
			};
			
			DiagramElement diagramElement = new DiagramElement { Width = 100, Height = 100 };		
			// The chained assignment sets the left and top margins to the same value, 10, so this
			// child sits 10 units in on both axes.
			diagramElement.Margin.Left = diagramElement.Margin.Top = 10;
						
			DiagramElement diagramElement2 = new DiagramElement { Width = 100, Height = 100 };		
			// With margins of 190, this child spans 190 to 290 on each axis. That leaves an
			// 80-unit gap after the first child, which ends at 110.
			diagramElement2.Margin.Left = diagramElement2.Margin.Top = 190;
			
			canvas.Children = new DiagramObjectCollection<ICommonElement>()
				{
					diagramElement,
					diagramElement2
				};
			basicElements.Add(canvas);		
        }
    }
}
