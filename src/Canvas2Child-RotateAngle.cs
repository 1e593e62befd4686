using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
namespace WasmNativeImplementation.Pages
{
	#line hidden
	public class Canvas2Child__RotateAngle : global::Microsoft.AspNetCore.Components.ComponentBase
	{
		#pragma warning disable 1998
		protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Attribute sequence numbers stay constant literals so rendering diffs line up.
			__builder.OpenComponent<global::Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(0);
			__builder.AddAttribute(1, "ID", "diagram");
			__builder.AddAttribute(2, "Width", "1000px");
			__builder.AddAttribute(3, "Height", "500px");
			__builder.AddAttribute(4, "BasicElements", 
#nullable restore
#line 10 "Pages/Canvas2Child-RotateAngle.razor"
                                                                     basicElements

#line default
#line hidden
#nullable disable
			);
			__builder.CloseComponent();
		}
		#pragma warning restore 1998
#nullable restore
#line 12 "Pages/Canvas2Child-RotateAngle.razor"
       
    /// <summary>
    /// Intitializes the basic diagram.
    /// </summary>
    protected override void OnInitialized()
    {
        //Initialize a canvas.
        Canvas canvas = new Canvas()
        {
            // Sets the offsetX of the canvas.
            OffsetX = 200,

            // Sets the offsetY of the canvas.
            OffsetY = 100,

            // Sets the pivot point in canvas with respect to the offsetX and offsetY
            Pivot = new Point { X = 0, Y = 0 },

            //Sets the background of canvas
            Style = { Fill = "wheat" },

            //Sets the padding of the canvas
            Padding = new Thickness() { Left = 10, Top = 10, Bottom = 10, Right = 10 },

            //Adds the children to the canvas.
            Children = new DiagramObjectCollection<ICommonElement> {
            new DiagramElement()
            {
                // With no explicit canvas size, the canvas grows to hold its children; a 200 by
                // 100 child at 45 degrees needs more room than its unrotated size.
                Width = 200, Height = 100,
                RotateAngle=45,
                },
            new DiagramElement()
            {
                Width = 100, Height = 100,
                Margin = { Left = 190, Top = 190},
                RotateAngle=45,
                }
            }
        };
        //Adding the new canvas to the basicElements collection.
        basicElements.Add(canvas);

    }
#line default
#line hidden
#nullable disable
		/// <summary>
		/// Initialized inline so OnInitialized can add to it before the first render.
		/// </summary>
		private DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
	}
}
#pragma warning restore 1591
