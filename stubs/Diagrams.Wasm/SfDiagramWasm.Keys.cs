// Stand-in for the outside diagram component, written from the project's calls: the built-in keys
// of the focused diagram, and the nodes that the page moves, resizes or turns itself as undo steps.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Web;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public partial class SfDiagramWasm
    {
        /// <summary>The keys the diagram acts on itself, where no command of the page has the same gesture.</summary>
        static readonly string[] BuiltInKeys =
        {
            "delete", "ctrl+a", "ctrl+z", "ctrl+y", "ctrl+c", "ctrl+x", "ctrl+v", "arrowleft", "arrowright", "arrowup", "arrowdown",
        };

        /// <summary>A key with its modifiers, as the diagram's script names it: "ctrl+z", "arrowleft".</summary>
        internal static string Gesture(bool ctrl, bool alt, bool shift, string key) =>
            (ctrl ? "ctrl+" : "") + (alt ? "alt+" : "") + (shift ? "shift+" : "") + key.ToLowerInvariant();

        /// <summary>The gestures the diagram handles, the page's commands' and the built-in ones: the script keeps their browser default from happening.</summary>
        string HandledKeys() => string.Join(" ", BuiltInKeys.Concat(CommandManager?.Commands?.Where(c => c.Gesture != null).Select(c => Gesture(
            c.Gesture.KeyModifiers.HasFlag(KeyModifiers.Control), c.Gesture.KeyModifiers.HasFlag(KeyModifiers.Alt), c.Gesture.KeyModifiers.HasFlag(KeyModifiers.Shift),
            c.Gesture.Key.ToString())) ?? Enumerable.Empty<string>()));

        /// <summary>
        /// Delete removes the selected items whose constraints allow it, in one undo step; Ctrl+A selects all;
        /// Ctrl+Z and Ctrl+Y undo and redo where the constraints allow it; Ctrl+C, Ctrl+X and Ctrl+V copy, cut
        /// and paste; the arrow keys move the selection by 1. None while the user may not interact.
        /// </summary>
        async Task RunBuiltInKey(KeyboardEventArgs e)
        {
            if (!Interactive) return;
            var selected = SelectedItems.Nodes.Count + SelectedItems.Connectors.Count > 0;
            switch (Gesture(e.CtrlKey, e.AltKey, e.ShiftKey, e.Key ?? ""))
            {
                case "delete":
                    StartGroupAction();
                    foreach (var node in SelectedItems.Nodes.Where(n => n.Constraints.HasFlag(NodeConstraints.Delete)).ToArray()) Nodes.Remove(node);
                    foreach (var connector in SelectedItems.Connectors.Where(c => c.Constraints.HasFlag(ConnectorConstraints.Delete)).ToArray()) Connectors.Remove(connector);
                    EndGroupAction();
                    StateHasChanged();
                    break;
                case "ctrl+a": SelectAll(); break;
                case "ctrl+z": if (Recording) Undo(); StateHasChanged(); break;
                case "ctrl+y": if (Recording) Redo(); StateHasChanged(); break;
                case "ctrl+c": Copy(); break;
                case "ctrl+x": Cut(); break;
                case "ctrl+v": await Paste(); break;
                case "arrowleft": if (selected) Drag(SelectedItems, -1, 0); break;
                case "arrowright": if (selected) Drag(SelectedItems, 1, 0); break;
                case "arrowup": if (selected) Drag(SelectedItems, 0, -1); break;
                case "arrowdown": if (selected) Drag(SelectedItems, 0, 1); break;
            }
        }

        /// <summary>Each node's place, size and angle when the diagram last drew or changed it.</summary>
        readonly Dictionary<Node, (double X, double Y, double? Width, double? Height, double Angle)> remembered =
            new Dictionary<Node, (double, double, double?, double?, double)>(ReferenceEqualityComparer.Instance);

        static (double, double, double?, double?, double) Place(Node node) => (node.OffsetX, node.OffsetY, node.Width, node.Height, node.RotateAngle);

        static void Put(Node node, (double X, double Y, double? Width, double? Height, double Angle) place) =>
            (node.OffsetX, node.OffsetY, node.Width, node.Height, node.RotateAngle) = place;

        void Remember()
        {
            remembered.Clear();
            foreach (var node in Nodes ?? Enumerable.Empty<Node>()) remembered[node] = Place(node);
        }

        /// <summary>The places, sizes and angles that the page gave its nodes since the diagram last drew make one undo step.</summary>
        void RecordPageChanges()
        {
            var changed = (Nodes ?? Enumerable.Empty<Node>())
                .Where(node => remembered.TryGetValue(node, out var old) && old != Place(node))
                .Select(node => (Node: node, Old: remembered[node], New: Place(node))).ToList();
            if (changed.Count > 0)
                Record(() => changed.ForEach(c => Put(c.Node, c.Old)), () => changed.ForEach(c => Put(c.Node, c.New)));
            Remember();
        }

        protected override void OnAfterRender(bool firstRender) => Remember();
    }
}
