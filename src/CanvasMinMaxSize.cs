using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
namespace WasmNativeImplementation.Pages
{
	#line hidden
	public class CanvasMinMaxSize : global::Microsoft.AspNetCore.Components.ComponentBase
	{
		#pragma warning disable 1998
		protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Attribute sequence numbers must remain fixed literals.
			__builder.OpenComponent<global::Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(0);
			__builder.AddAttribute(1, "ID", "diagram");
			__builder.AddAttribute(2, "Width", "1000px");
			__builder.AddAttribute(3, "Height", "500px");
			__builder.AddAttribute(4, "BasicElements", 
#nullable restore
#line 13 "Pages/CanvasMinMaxSize.razor"
                                                                     basicElements

#line default
#line hidden
#nullable disable
			);
			__builder.CloseComponent();
		}
		#pragma warning restore 1998
#nullable restore
#line 15 "Pages/CanvasMinMaxSize.razor"
       
    /// <summary>
    /// Initializes the basic diagram.
    /// </summary>
    protected override void OnInitialized()
    {
        // Width and Height of 200 fall outside the 125 to 150 range, so this canvas shows the
        // maximum limiting an explicit size down to 150.
        Canvas canvas = new Canvas()
        {
            // Sets the offsetX of the canvas
            OffsetX = 200,

            // Sets the offsetY of the canvas
            OffsetY = 100,

            // Sets the width of the canvas
            Width = 200,

            // Sets the height of the canvas
            Height = 200,

            // Sets the pivot point in canvas with respect to the offsetX and offsetY
            Pivot = new Point { X = 0, Y = 0 },

            // Sets the minWidth of the canvas
            MinWidth = 125,

            // Sets the minHeight of the canvas
            MinHeight = 125,

            // Sets the maxWidth of the canvas
            MaxWidth = 150,

            // Sets the maxHeight of the canvas
            MaxHeight = 150
        };

        // No size is set here, so this canvas shows the minimum raising an empty canvas up to 125.
        Canvas minLimitedCanvas = new Canvas()
        {
            // Sets the offsetX of the canvas.
            OffsetX = 400,

            // Sets the offsetY of the canvas
            OffsetY = 100,

            // Sets the pivot point in canvas with respect to the offsetX and offsetY
            Pivot = new Point { X = 0, Y = 0 },

            // Sets the minWidth of the canvas
            MinWidth = 125,

            // Sets the minHeight of the canvas
            MinHeight = 125,

            // Sets the maxWidth of the canvas
            MaxWidth = 150,

            // Sets the maxHeight of the canvas
            MaxHeight = 150
        };

        // No size and no limits, so this empty canvas shows the default size for comparison.
        Canvas defaultCanvas = new Canvas()
        {
            // Sets the offsetX of the canvas.
            OffsetX = 600,

            // Sets the offsetY of the canvas
            OffsetY = 100,

            // Sets the pivot point in canvas with respect to the offsetX and offsetY
            Pivot = new Point { X = 0, Y = 0 }
        };

        //Adding the new canvas to the basicElements collection.
        basicElements.Add(canvas);
        // The three canvases sit 200 apart on X, starting at 200, so the 150-wide limited ones do
        // not overlap.
        basicElements.Add(minLimitedCanvas);
        basicElements.Add(defaultCanvas);
    }
#line default
#line hidden
#nullable disable
		private DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
	}
}
#pragma warning restore 1591
