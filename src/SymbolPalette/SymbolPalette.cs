/*
 * Supplies a Blazor symbol palette with its behaviour: it builds each symbol's size and
 * description text, fills nodes green by default, and after rendering links the palette to a
 * diagram instance.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.SymbolPalette.Wasm;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.SymbolPalette
{
    public partial class SymbolPalette : ComponentBase
    {
        /// <summary>
        /// Every symbol gets an 80 by 80 fitted preview, and any symbol that is not a Node is
        /// treated as a Connector; the description joins the shape type name with the node ID, or
        /// "connectors" with the connector ID.
        /// </summary>
        private SymbolInfo GetSymbolInfo(IDiagramObject symbol)
        {
            SymbolInfo symbolInfo = new SymbolInfo();
            symbolInfo.Fit = true;
            symbolInfo.Width = 80.0;
            symbolInfo.Height = 80.0;
            string text = null;
            if (symbol is Node)
            {
                text = (symbol as Node).Shape.Type.ToString() + (symbol as Node).ID;
            }
            else
            {
                text = "connectors" + (symbol as Connector).ID;
            }
            symbolInfo.Description = new SymbolDescription
            {
                Text = text
            };
            return symbolInfo;
        }

        private void PaletteSelectionChange(PaletteSelectionChangeArgs args)
        {
        }

        private void NodeDefaults(IDiagramObject obj)
        {
            (obj as Node).Style.Fill = "green";
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This runs after every render, not only the first, so the list is rebuilt each time
            // and holds just DInstance.
            PaletteInstance.DiagramInstances = new DiagramObjectCollection<SfDiagramWasm>();
            PaletteInstance.DiagramInstances.Add(DInstance);
        }
    }
}
