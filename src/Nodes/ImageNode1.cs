/*
 * Renders a routed page with a Syncfusion WASM diagram showing four image elements, plus a
 * clipboard component and Save and Load buttons. OnInitialized builds the elements before the
 * first render, so BuildRenderTree can pass them to the diagram as BasicElements. Reference
 * captures fill the diagram and clipboard fields during rendering, and OnAfterRenderAsync then
 * gives the clipboard the diagram. Save keeps the serialized diagram in a string field, and Load
 * restores from that same field.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using WasmNativeImplementation.Shared;

namespace WasmNativeImplementation.Pages.Nodes
{
    [Route("/ImageNode1")]
    public class ImageNode1 : ComponentBase
    {
        /// <summary>
        /// Set by the reference captures in BuildRenderTree, so both stay null until the first
        /// render has completed.
        /// </summary>
        SfDiagramWasm diagram;
        Clipboard clipboard;
        /// <summary>
        /// Replaced in OnInitialized, which runs before the first BuildRenderTree, so the diagram
        /// never receives this empty instance.
        /// </summary>
        DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();
        ObservableCollection<Node> nodes = new ObservableCollection<Node>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 20 are fixed literals so Blazor can diff renders. This markup
            // sizes the two ids used below as side-by-side floated columns.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(3);
            builder.AddAttribute(4, "Width", "1200px");
            builder.AddAttribute(5, "Height", "1000px");
            builder.AddAttribute(6, "BasicElements", basicElements);
            builder.AddComponentReferenceCapture(7, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "id", "properties");
            builder.OpenComponent<Clipboard>(10);
            builder.AddComponentReferenceCapture(11, value => clipboard = (Clipboard)value);
            builder.CloseComponent();

            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "value", "Save");
            // Passing this as receiver makes the page re-render after Save completes.
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();

            builder.OpenElement(16, "input");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "value", "Load");
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();

            builder.AddMarkupContent(20, "\r\n        <br>\r\n    ");
            // Closes the properties div, so the clipboard, both buttons and the line break all sit
            // inside the right-hand column.
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // The four images share size and source and are spaced 200 px apart along x at y 100.
            // They differ only in alignment and scale mode, so the combinations can be compared
            // side by side.
            ImageElement imageElement1 = new ImageElement()
            {
                OffsetX = 100,
                OffsetY = 100,
                Width = 100,
                Height = 100,
                ImageAlign = ImageAlignment.Center,
                ImageScale = Scale.Meet,
                Source = "images/green.png",
                ID = "Image1"
            };
            ImageElement imageElement2 = new ImageElement()
            {
                OffsetX = 300,
                OffsetY = 100,
                Width = 100,
                Height = 100,
                ImageAlign = ImageAlignment.North,
                ImageScale = Scale.Clip,
                Source = "images/green.png",
                ID = "Image2"
            };
            ImageElement imageElement3 = new ImageElement()
            {
                OffsetX = 500,
                OffsetY = 100,
                Width = 100,
                Height = 100,
                ImageAlign = ImageAlignment.NorthEast,
                ImageScale = Scale.Meet,
                Source = "images/green.png",
                ID = "Image3"
            };
            ImageElement imageElement4 = new ImageElement()
            {
                OffsetX = 700,
                OffsetY = 100,
                Width = 100,
                Height = 100,
                ImageAlign = ImageAlignment.NorthWest,
                ImageScale = Scale.Clip,
                Source = "images/green.png",
                ID = "Image4"
            };
            basicElements = new DiagramObjectCollection<ICommonElement>() { imageElement1, imageElement2, imageElement3, imageElement4 };
        }
        /// <summary>
        /// Holds the last SaveDiagram result and is null before any Save.
        /// </summary>
        string data;
        void Save()
        {
            data = diagram.SaveDiagram();
        }
        async Task Load()
        {
            // Loads whatever Save last stored.
            await diagram.LoadDiagram(data);
        }
        /// <summary>
        /// Runs after every render, not only the first, and reassigns the same reference each time.
        /// Both fields were captured during the render that just finished.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }
    }
}
