/*
 * Declares the state for a Blazor page routed at /SymbolPalette as one part of a partial component
 * class: a shared symbol margin, diagram node and connector collections, a palette collection and
 * eight category symbol lists. Each field starts as an empty collection, so code that reads them
 * before filling them sees empty lists rather than null.
 */
using Syncfusion.Blazor.Diagram.SymbolPalette;
using Syncfusion.Blazor.Diagram;
using WasmNativeImplementation;
using Microsoft.AspNetCore.Components;
using System.ComponentModel.DataAnnotations;
using Syncfusion.Blazor.Buttons;

namespace WasmNativeImplementation.Pages
{
    [Microsoft.AspNetCore.Components.RouteAttribute("/SymbolPalette")]
    public partial class SymbolPalette : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Gives 10 units of spacing on each of the four sides.
        /// </summary>
        SymbolMargin SymbolMargin = new SymbolMargin() { Left = 10, Right = 10, Top = 10, Bottom = 10 };
        DiagramObjectCollection<Node> Dnodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<Connector> Dconnectors = new DiagramObjectCollection<Connector>();
        /// <summary>
        /// Palette entries go here, separate from the diagram collections above.
        /// </summary>
        DiagramObjectCollection<Palette> Palettes = new DiagramObjectCollection<Palette>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Typed as NodeBase so that one list can hold nodes and connectors alike.
        /// </summary>
        DiagramObjectCollection<NodeBase> flowSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> nativeSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> connectorSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> bpmnSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> basicSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> imageSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> groupSymbols = new DiagramObjectCollection<NodeBase>();
        DiagramObjectCollection<NodeBase> htmlSymbols = new DiagramObjectCollection<NodeBase>();
    }
}
