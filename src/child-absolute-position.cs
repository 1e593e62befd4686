using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
namespace WasmNativeImplementation.Pages
{
	#line hidden
	public class Child_absolute_position : global::Microsoft.AspNetCore.Components.ComponentBase
	{
		#pragma warning disable 1998
		protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Attribute sequence numbers are kept as fixed literals for render diffing.
			__builder.OpenComponent<global::Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(0);
			__builder.AddAttribute(1, "ID", "diagram");
			__builder.AddAttribute(2, "Width", "1000px");
			__builder.AddAttribute(3, "Height", "500px");
			__builder.AddAttribute(4, "BasicElements", 
#nullable restore
#line 12 "Pages/child-absolute-position.razor"
                                                                     basicElements

#line default
#line hidden
#nullable disable
			);
			__builder.CloseComponent();
		}
		#pragma warning restore 1998
#nullable restore
#line 14 "Pages/child-absolute-position.razor"
       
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
            Width = 200,

            //Sets the height of the canvas.
            Height = 200,

            // Sets the pivot point in canvas with respect to the offsetX and offsetY
            Pivot = new Point { X = 0, Y = 0 },
        };

        // The 10 by 10 child is meant to sit near the centre of the 200 by 200 canvas; an offset
        // of 95 plus half the size, 5, gives 100.
        DiagramElement element = new DiagramElement()
        {
            Width = 10, Height = 10,
        };
        //To set the absolute offset of the ICommonElement with respect to its bounds
        element.SetOffsetWithRespectToBounds(95, 95, UnitMode.Absolute);
        // Children is assigned after the offset is set, so the element joins the canvas already
        // positioned.
        canvas.Children = new DiagramObjectCollection<ICommonElement> { element };

        //Adding the new canvas to the basicElements collection.
        basicElements.Add(canvas);

    }
#line default
#line hidden
#nullable disable
		/// <summary>
		/// Initialized inline so it is never null when the diagram reads it.
		/// </summary>
		private DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
	}
}
#pragma warning restore 1591
