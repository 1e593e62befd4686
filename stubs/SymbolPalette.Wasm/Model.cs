// Stand-in for the outside symbol palette library (namespace Syncfusion.Blazor.SymbolPalette.Wasm),
// written from the project's calls: plain model classes that the palette component lists.
using Syncfusion.Blazor.Diagrams.Wasm;

namespace Syncfusion.Blazor.SymbolPalette.Wasm
{
    /// <summary>A titled group of symbols; only an expanded palette shows its symbols.</summary>
    public class Palette
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string IconCss { get; set; }
        public bool Expanded { get; set; } = true;
        public DiagramObjectCollection<NodeBase> Symbols { get; set; }
    }

    /// <summary>The space around each symbol of the palette.</summary>
    public class SymbolMargin
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }
    }

    /// <summary>What the page tells the palette about one symbol.</summary>
    public class SymbolInfo
    {
        public bool Fit { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public SymbolDescription Description { get; set; }
    }

    /// <summary>The text shown under a symbol.</summary>
    public class SymbolDescription
    {
        public string Text { get; set; }
    }

    public class PaletteSelectionChangeArgs
    {
    }
}
