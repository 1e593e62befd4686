using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
namespace WasmNativeImplementation.Pages
{
	#line hidden
	public class Canvas2Child : global::Microsoft.AspNetCore.Components.ComponentBase
	{
		#pragma warning disable 1998
		protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Attribute sequence numbers are fixed literals so the diff can match them across
			// renders.
			__builder.OpenComponent<global::Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(0);
			__builder.AddAttribute(1, "ID", "diagram");
			__builder.AddAttribute(2, "Width", "1000px");
			__builder.AddAttribute(3, "Height", "500px");
			__builder.AddAttribute(4, "BasicElements", 
#nullable restore
#line 10 "Pages/Canvas2Child.razor"
                                                                     basicElements

#line default
#line hidden
#nullable disable
			);
			__builder.CloseComponent();
		}
		#pragma warning restore 1998
#nullable restore
#line 12 "Pages/Canvas2Child.razor"
       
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

            //Adds the children to the canvas.
            Children = new DiagramObjectCollection<ICommonElement> {
            new DiagramElement()
            {
                // No canvas Width or Height is set, so the canvas sizes to its children: the
                // second child ends at 190 + 100 = 290 in each direction.
                Width = 100, Height = 100,
                Margin = {Left = 10, Top = 10}
                },
            new DiagramElement()
            {
                Width = 100, Height = 100,
                Margin = {Left = 190, Top = 190}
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
		/// Created at construction so it is ready for OnInitialized and the first render.
		/// </summary>
		private DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
	}
}
#pragma warning restore 1591
