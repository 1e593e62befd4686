/*
 * Routable Blazor page at /SymbolPalette that holds state for a diagram and a symbol palette:
 * references to both components, a 60 by 60 symbol preview size, and the palette's pixel
 * dimensions.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.SymbolPalette.Wasm;
using ModelConnector = Syncfusion.Blazor.Diagrams.Wasm.Connector;

namespace WasmNativeImplementation.Pages.SymbolPalette
{
    [Route("/SymbolPalette")]
    public partial class SymbolPalette : ComponentBase
    {
        // Properties for symbol preview size
        private Size SymbolPreview = new Size { Width = 60, Height = 60 };
        /// <summary>
        /// These start at the same 60 as SymbolPreview but are separate values, so assigning one
        /// does not update the other.
        /// </summary>
        private double symbolSizeWidth = 60;
        private double symbolSizeHeight = 60;

        // Diagram Instance
        private SfDiagramWasm DInstance;

        // Symbol Palette Instance
        private SfSymbolPaletteWasm PaletteInstance;

        // Symbol Palette dimensions
        private string paletteWidth = "180px";
        private string paletteHeight = "530px";
    }
}
