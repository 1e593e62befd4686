/*
 * Renders a Save button, a Load button and a 1000 by 500 pixel SfDiagramWasm showing one canvas
 * with a small child element. Save stores the diagram's serialized state in a string field, and
 * Load passes that string back to the diagram. The canvas is built in OnInitialized, before the
 * first render, and the diagram reference is captured during rendering, so both buttons rely on
 * the diagram having rendered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Threading.Tasks;

#nullable disable
namespace WasmNativeImplementation.Pages.BasicElements
{
    [Route("/child-absolute-position")]
    public class Child_absolute_position : ComponentBase
    {
        /// <summary>
        /// Passed to the diagram as its BasicElements parameter and filled once in OnInitialized.
        /// </summary>
        DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
        private SfDiagramWasm diagram;
        /// <summary>
        /// Written by Save and read by Load.
        /// </summary>
        string data;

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
            // Save and Load call the diagram through this captured reference.
            builder.AddComponentReferenceCapture(14, component => diagram = (SfDiagramWasm)component);
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            Canvas canvas = new Canvas();
            // With pivot (0,0), the offsets of 200 and 100 set the canvas's top-left corner.
            canvas.Pivot = new Point() { X = 0, Y = 0 };
            canvas.OffsetX = 200;
            canvas.OffsetY = 100;
            canvas.Width = 200;
            canvas.Height = 200;

            DiagramElement child = new DiagramElement();
            child.Width = 10;
            child.Height = 10;
            // Absolute mode reads 95 and 95 as units within the canvas's 200 by 200 bounds, not
            // fractions of its size.
            child.SetOffsetWithRespectToBounds(95, 95, UnitMode.Absolute);

            canvas.Children = new DiagramObjectCollection<ICommonElement>() { child };

            basicElements.Add(canvas);
        }

        void Save()
        {
            data = diagram.SaveDiagram();
        }
        async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
    }
}
