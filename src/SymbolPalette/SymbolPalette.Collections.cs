/*
 * Declares the state fields of a Blazor symbol palette component: a margin, node and connector
 * collections for a diagram, a palette collection, and one symbol collection per category. Each
 * collection starts empty when the component is constructed, and nothing in this file adds items
 * to them.
 */
using Microsoft.AspNetCore.Components;
using System.Text.Json;
using Syncfusion.Blazor.SymbolPalette.Wasm;
using Syncfusion.Blazor.Diagrams.Wasm;



namespace WasmNativeImplementation.Pages.SymbolPalette
{
    public partial class SymbolPalette:ComponentBase
    {

        /// <summary>
        /// Sets a margin of 10 on each of the four sides.
        /// </summary>
        SymbolMargin SymbolMargin = new SymbolMargin { Left = 10, Right = 10, Top = 10, Bottom = 10 };

        DiagramObjectCollection<Node> Dnodes = new DiagramObjectCollection<Node>();

        DiagramObjectCollection<Connector> Dconnectors =
        new DiagramObjectCollection<Connector>();

        DiagramObjectCollection<Palette> Palettes = new DiagramObjectCollection<Palette>();
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// The category lists are typed NodeBase rather than Node, so each can hold any
        /// NodeBase-derived item.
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
