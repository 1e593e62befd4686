// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: keyboard commands, run when a key pressed in the diagram matches their gesture.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public enum Keys { C, D, G, Q, U }

    [Flags]
    public enum KeyModifiers { None = 0, Control = 1, Alt = 2, Shift = 4 }

    public class KeyGesture
    {
        public Keys Key { get; set; }
        public KeyModifiers KeyModifiers { get; set; }
    }

    public class Command
    {
        public string Name { get; set; }
        public KeyGesture Gesture { get; set; }
    }

    public class CommandKeyArgs
    {
        public string Name { get; set; }
        public bool CanExecute { get; set; }
    }

    /// <summary>A key pressed while the diagram has the focus.</summary>
    public class KeyEventArgs
    {
        public string Key { get; set; }
        public string KeyCode { get; set; }
        public KeyModifiers keyModifiers { get; set; }
    }

    public class CommandManager : ComponentBase
    {
        [CascadingParameter] public SfDiagramWasm Diagram { get; set; }
        [Parameter] public DiagramObjectCollection<Command> Commands { get; set; }
        [Parameter] public EventCallback<CommandKeyArgs> Execute { get; set; }
        [Parameter] public EventCallback<CommandKeyArgs> CanExecute { get; set; }

        /// <summary>The diagram takes the commands and draws once more, naming their gestures as its own keys.</summary>
        protected override void OnInitialized()
        {
            Diagram.CommandManager = this;
            Diagram.Refresh(this);
        }

        /// <summary>Asks the page whether the first command whose gesture matches may run, then runs it; false when no command has the gesture.</summary>
        internal async Task<bool> Run(KeyboardEventArgs key, KeyModifiers modifiers)
        {
            var command = Commands?.FirstOrDefault(c => c.Gesture != null && c.Gesture.KeyModifiers == modifiers
                && string.Equals(c.Gesture.Key.ToString(), key.Key, StringComparison.OrdinalIgnoreCase));
            if (command == null) return false;
            var args = new CommandKeyArgs { Name = command.Name };
            await CanExecute.InvokeAsync(args);
            if (args.CanExecute) await Execute.InvokeAsync(args);
            return true;
        }
    }
}
