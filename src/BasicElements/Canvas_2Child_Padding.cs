/*
 * Shows a canvas layout element holding two 100 by 100 child elements, with buttons that save the
 * diagram to a string and load it back. OnInitialized fills basicElements before the first render,
 * and the diagram receives them through its BasicElements parameter.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.BasicElements
{
    [Route("/Canvas-2Child-Padding")]
    public class Canvas_2Child_Padding : ComponentBase
    {
        /// <summary>
        /// Captured during rendering, so it is null until the first render; Save and Load both need
        /// it.
        /// </summary>
        SfDiagramWasm diagram;
        DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();

            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "value", "Load");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();

            builder.OpenComponent<SfDiagramWasm>(8);
            builder.AddAttribute(9, "Width", "1000px");
            builder.AddAttribute(10, "Height", "500px");
            builder.AddAttribute(11, "BasicElements", basicElements);
            builder.AddComponentReferenceCapture(12, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Margins place the children inside the canvas. The first starts 10 across and 10
            // down, the second 190 across and 190 down, so with widths of 100 the content reaches
            // 290 in each direction, inside 10 units of padding on each side.
            Canvas canvas = new Canvas()
            {
                Padding = new Thickness() { Left = 10, Right = 10, Top = 10, Bottom = 10 },
                Pivot = new Point() { X = 0, Y = 0 },
                OffsetX = 200, OffsetY = 100,
                Style = { Fill = "wheat" },
                Children = new DiagramObjectCollection<ICommonElement>()
                {
                    new DiagramElement()
                    {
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
            // Added in OnInitialized, so the canvas is already there when the diagram first
            // renders.
            basicElements.Add(canvas);
        }
        /// <summary>
        /// Null until Save runs; Load passes whatever it holds to the diagram.
        /// </summary>
        string data;
        private void Save()
        {
            data = diagram.SaveDiagram();
        }

        /// <summary>
        /// Awaited, so the button's event callback finishes only after the load completes.
        /// </summary>
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
    }
}
