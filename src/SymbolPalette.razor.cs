/*
 * Declares the partial Blazor page routed at /SymbolPalette, holding its state for a Syncfusion
 * diagram and symbol palette: the drag-preview size, symbol width and height, references to both
 * components, and palette dimensions as strings.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagram; 
using Syncfusion.Blazor.Diagram.SymbolPalette;
namespace WasmNativeImplementation.Pages
{
    [Route("/SymbolPalette")]
    public partial class SymbolPalette : ComponentBase
    {
        private DiagramSize SymbolDragPreviewSize;
        private double symbolSizeWidth;
        private double symbolSizeHeight;
        private SfDiagramComponent DInstance;
        private SfSymbolPaletteComponent PaletteInstance;
        string paletteWidth;
        string paletteHeight;
    }
}
