// Stand-in for the outside symbol palette component, written from the project's calls: its
// parameters, the plain effects of the members the pages call, and the drag of a copy of a symbol
// onto the diagrams the palette serves.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace Syncfusion.Blazor.SymbolPalette.Wasm
{
    public partial class SfSymbolPaletteWasm
    {
        [Parameter] public string Width { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter] public DiagramObjectCollection<Palette> Palettes { get; set; }
        [Parameter] public Size SymbolPreview { get; set; }
        [Parameter] public double SymbolWidth { get; set; }
        [Parameter] public double SymbolHeight { get; set; }
        [Parameter] public SymbolMargin SymbolMargin { get; set; } = new SymbolMargin();
        [Parameter] public Func<IDiagramObject, SymbolInfo> GetSymbolInfo { get; set; }
        /// <summary>Raised when a click selects another symbol.</summary>
        [Parameter] public EventCallback<PaletteSelectionChangeArgs> SelectionChanged { get; set; }

        public bool AllowDrag { get; set; } = true;

        /// <summary>The diagrams a symbol can be dropped on.</summary>
        public DiagramObjectCollection<SfDiagramWasm> DiagramInstances { get; set; } = new DiagramObjectCollection<SfDiagramWasm>();

        NodeBase selected;

        /// <summary>Adds the symbol to the first palette of that ID; none if no palette has it.</summary>
        public void AddPaletteItem(string paletteId, NodeBase symbol)
        {
            Palettes.FirstOrDefault(p => p.Id == paletteId)?.Symbols.Add(symbol);
        }

        /// <summary>Removes the symbol of that ID from the first palette of that ID; none if no palette has it.</summary>
        public void RemovePaletteItem(string paletteId, string symbolId)
        {
            var symbols = Palettes.FirstOrDefault(p => p.Id == paletteId)?.Symbols;
            symbols?.Remove(symbols.FirstOrDefault(s => s.ID == symbolId));
        }

        /// <summary>Appends the palettes.</summary>
        public void AddPalettes(DiagramObjectCollection<Palette> palettes)
        {
            foreach (var palette in palettes) Palettes.Add(palette);
        }

        /// <summary>Removes every palette of that ID.</summary>
        public void RemovePalettes(string paletteId)
        {
            foreach (var palette in Palettes.Where(p => p.Id == paletteId).ToList()) Palettes.Remove(palette);
        }

        /// <summary>Hands a copy of the symbol and the preview size to each diagram; the one it is dropped on adds it.</summary>
        void StartDrag(NodeBase symbol)
        {
            var copy = (NodeBase)symbol.Clone();
            foreach (var diagram in DiagramInstances) diagram.StartDrag(copy, SymbolPreview);
        }

        void EndDrag()
        {
            foreach (var diagram in DiagramInstances) diagram.EndDrag();
        }

        async Task Select(NodeBase symbol)
        {
            if (symbol == selected) return;
            selected = symbol;
            await SelectionChanged.InvokeAsync(new PaletteSelectionChangeArgs());
        }

        /// <summary>A node symbol's own size, with room for its stroke, fitted into the symbol's box.</summary>
        static string ViewBox(NodeBase symbol) => symbol is Node node
            ? $"-2 -2 {N(SfDiagramWasm.NodeSize(node).Width + 4)} {N(SfDiagramWasm.NodeSize(node).Height + 4)}" : null;

        static string N(double value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
