using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

using Microsoft.JSInterop;
using System.Net.Http;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.ScrollSettings
{
    /// <summary>
    /// Routed page that shows a 500×300 scrollable box around a 1500×1500 child, plus two buttons
    /// that scroll it.
    /// </summary>
    [Route("/Scroll")]

    public class Scroll : ComponentBase
    {
        private double ScrollLeft;
        private double ScrollTop;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnScroll));
            builder.AddAttribute(3, "value", "scroll");
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnScrollJs));
            builder.AddAttribute(8, "value", "scroll-Js");
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n\r\n");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "id", "parentDiv");
            builder.AddAttribute(12, "style", "width:500px;height:300px;overflow:auto");
            // These are set as DOM element attributes, not as scroll properties, so OnScroll moves
            // the scroll position through the page script.
            builder.AddAttribute(13, "scrollLeft", ScrollLeft);
            builder.AddAttribute(14, "scrollTop", ScrollTop);
            builder.AddMarkupContent(15, "\r\n    <div id=\"childDiv\" style=\"width:1500px;height:1500px\"></div>\r\n");
            builder.CloseElement();
        }


        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        private async Task OnScroll()
        {
            ScrollLeft = 200;
            ScrollTop = 200;
            await JSRuntime.InvokeVoidAsync("onChangeScrollValues", "parentDiv", ScrollLeft, ScrollTop);
        }

        /// <summary>
        /// Returns Task, so a failure in the JS call, such as the function not being defined, reaches
        /// the event callback. Calls the page script with the element id and the two values 200 and
        /// 200.
        /// </summary>
        private async Task OnScrollJs()
        {
            await JSRuntime.InvokeVoidAsync("onChangeScrollValues", "parentDiv", 200, 200);
        }

       
    }
}
