// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the tools a user handle starts when pressed, and what they are handed.
namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>What the pointer does; the diagram asks the page's cursor and tool for it.</summary>
    public enum Actions { None, Drag }

    /// <summary>Handed to the tools the page makes.</summary>
    public class CommandHandler
    {
    }

    /// <summary>A press: the item it acts on and that item's element.</summary>
    public class DiagramMouseEventArgs
    {
        public IDiagramObject Source { get; set; }
        public ICommonElement SourceWrapper { get; set; }
    }

    /// <summary>A tool a user handle starts; the rest of the press drags the selection.</summary>
    public class ToolBase
    {
        public ToolBase(CommandHandler commandHandler)
        {
        }

        public virtual void OnMouseDown(DiagramMouseEventArgs args)
        {
        }
    }
}
