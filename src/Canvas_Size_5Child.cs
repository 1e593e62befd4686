/*
 * Renders one 1000 by 500 pixel Syncfusion diagram and hands it the basicElements collection as
 * its basic elements. OnInitialized fills that collection with a single 400 by 400 canvas holding
 * five 100 by 100 children before the first render, since Blazor calls OnInitialized before
 * BuildRenderTree. The children differ only in alignment and margin, and all set RelativeMode to
 * Canvas.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
namespace WasmNativeImplementation.Pages
{
	#line hidden
	/// <summary>
	/// Blazor component whose render method and initializer share the basicElements field.
	/// </summary>
	public class Canvas_Size_5Child : global::Microsoft.AspNetCore.Components.ComponentBase
	{
		#pragma warning disable 1998
		/// <summary>
		/// The sequence numbers 0 to 4 must stay fixed across renders so that Blazor's diffing can
		/// match each frame.
		/// </summary>
		protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<global::Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(0);
			__builder.AddAttribute(1, "ID", "diagram");
			__builder.AddAttribute(2, "Width", "1000px");
			__builder.AddAttribute(3, "Height", "500px");
			// Passes the same collection instance that OnInitialized fills, so the canvas is
			// already in it when the diagram first renders.
			__builder.AddAttribute(4, "BasicElements", 
#nullable restore
#line 10 "Pages/Canvas-Size-5Child.razor"
                                                                     basicElements

#line default
#line hidden
#nullable disable
			);
			// Closes the component frame opened at sequence 0; each OpenComponent needs a matching
			// close.
			__builder.CloseComponent();
		}
		#pragma warning restore 1998
#nullable restore
#line 13 "Pages/Canvas-Size-5Child.razor"
       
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

            //Sets the width of the canvas.
            Width = 400,

            //Sets the height of the canvas.
            Height = 400,

            // Sets the pivot point in canvas with respect to the offsetX and offsetY
            Pivot = new Point { X = 0, Y = 0 },
            Children = new DiagramObjectCollection<ICommonElement> {
            new DiagramElement()
            {
                 // With a pivot of (0, 0) the offset marks the canvas's top-left corner, so the
                 // 400 by 400 canvas spans x 200 to 600 and y 100 to 500. The fifth child sets no
                 // alignment or margin, so it keeps the element defaults.
                 Width = 100, Height = 100,
                 HorizontalAlignment = HorizontalAlignment.Center,
                 VerticalAlignment = VerticalAlignment.Stretch,
                 RelativeMode = RelativeMode.Canvas
            },
            new DiagramElement()
            {
                 Width = 100, Height = 100,
                 HorizontalAlignment = HorizontalAlignment.Stretch,
                 VerticalAlignment = VerticalAlignment.Center,
                 RelativeMode = RelativeMode.Canvas
                 },
            new DiagramElement()
            {
                Width = 100, Height = 100,
                 HorizontalAlignment = HorizontalAlignment.Left,
                 VerticalAlignment = VerticalAlignment.Top,
                 RelativeMode = RelativeMode.Canvas,
                 Margin = {Left = 10, Top = 10}
                 },
            new DiagramElement()
            {
                Width = 100, Height = 100,
                 HorizontalAlignment = HorizontalAlignment.Right,
                 VerticalAlignment = VerticalAlignment.Bottom,
                 RelativeMode = RelativeMode.Canvas,
                 Margin = {Right = 10, Bottom = 10}
                 },
            new DiagramElement()
            {
                 Width = 100, Height = 100, RelativeMode = RelativeMode.Canvas,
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
		/// Created with the component, so it is never null when OnInitialized adds to it or when
		/// BuildRenderTree passes it on.
		/// </summary>
		private DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
	}
}
#pragma warning restore 1591
