// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the diagram's undo and redo history and the page callbacks on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public enum EntryCategory { Internal, External }

    /// <summary>One undo step: the changes the diagram recorded, or an entry the page pushed.</summary>
    public class HistoryEntry
    {
        public bool Cancel { get; set; }
        public EntryCategory Category { get; set; }
        public object UndoObject { get; set; }
        public object RedoObject { get; set; }
        internal List<(Action Undo, Action Redo)> Changes { get; } = new List<(Action Undo, Action Redo)>();
    }

    /// <summary>A change the history recorded, as a history change event tells it; no page listens to one here.</summary>
    public class HistoryChangeArgs
    {
        public string Action { get; set; }
        public DiagramAction Cause { get; set; }
        public HistoryChange Change { get; set; }
    }

    public class HistoryChange
    {
        public string Type { get; set; }
        public Selector NewValue { get; set; }
    }

    /// <summary>The page's callbacks on the diagram's history: which entries to keep, and how to undo and redo its own entries.</summary>
    public class History : ComponentBase
    {
        [CascadingParameter] public SfDiagramWasm Diagram { get; set; }
        [Parameter] public EventCallback<HistoryEntry> CanLog { get; set; }
        [Parameter] public EventCallback<HistoryEntry> Undo { get; set; }
        [Parameter] public EventCallback<HistoryEntry> Redo { get; set; }

        protected override void OnInitialized() => Diagram.HistoryManager.History = this;
    }

    public class HistoryManager
    {
        public List<HistoryEntry> UndoStack { get; } = new List<HistoryEntry>();
        public List<HistoryEntry> RedoStack { get; } = new List<HistoryEntry>();
        internal History History { get; set; }
        int groupDepth;
        HistoryEntry group;
        bool restoring;

        /// <summary>Changes recorded until the matching <see cref="EndGroupAction"/> make one entry.</summary>
        public void StartGroupAction()
        {
            if (groupDepth++ == 0) group = new HistoryEntry();
        }

        public void EndGroupAction()
        {
            if (groupDepth == 0 || --groupDepth > 0) return;
            if (group.Changes.Count > 0) Push(group);
        }

        /// <summary>Adds an entry on top of the undo stack unless the page's CanLog cancels it; the redo stack empties.</summary>
        public void Push(HistoryEntry entry)
        {
            History?.CanLog.InvokeAsync(entry);
            if (entry.Cancel) return;
            UndoStack.Add(entry);
            RedoStack.Clear();
        }

        internal void Record(Action undo, Action redo)
        {
            if (restoring) return;
            if (groupDepth > 0) group.Changes.Add((undo, redo));
            else Push(new HistoryEntry { Changes = { (undo, redo) } });
        }

        internal void Undo() => Move(UndoStack, RedoStack, true);

        internal void Redo() => Move(RedoStack, UndoStack, false);

        void Move(List<HistoryEntry> from, List<HistoryEntry> to, bool undo)
        {
            if (from.Count == 0) return;
            var entry = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            if (entry.Category == EntryCategory.External)
            {
                (undo ? History?.Undo : History?.Redo)?.InvokeAsync(entry);
            }
            else
            {
                restoring = true;
                for (int i = 0; i < entry.Changes.Count; i++)
                {
                    if (undo) entry.Changes[entry.Changes.Count - 1 - i].Undo();
                    else entry.Changes[i].Redo();
                }
                restoring = false;
            }
            to.Add(entry);
        }
    }

    /// <summary>The values of a model object's settable properties, nested model objects and list items included, to put back later.</summary>
    class Memento
    {
        readonly object target;
        readonly List<(PropertyInfo Property, object Value, Memento Inner)> values = new List<(PropertyInfo, object, Memento)>();
        readonly List<(object Item, Memento Inner)> items = new List<(object, Memento)>();

        public Memento(object target)
        {
            this.target = target;
            if (target is IList list)
            {
                foreach (var item in list) items.Add((item, Of(item)));
                return;
            }
            foreach (var property in target.GetType().GetProperties())
            {
                if (property.GetSetMethod() == null || property.GetIndexParameters().Length > 0) continue;
                var value = property.GetValue(target);
                values.Add((property, value, value is IDiagramObject ? null : Of(value)));
            }
        }

        /// <summary>Lists and the library's model objects are followed; values, strings and arrays are kept as they are.</summary>
        static Memento Of(object value) =>
            value is IList && !(value is Array) || value != null && !value.GetType().IsValueType && !(value is IComponent) && value.GetType().Namespace == typeof(Memento).Namespace
                ? new Memento(value) : null;

        public void Restore()
        {
            if (target is IList list && !list.Cast<object>().SequenceEqual(items.Select(i => i.Item)))
            {
                list.Clear();
                foreach (var (item, _) in items) list.Add(item);
            }
            foreach (var (_, inner) in items) inner?.Restore();
            foreach (var (property, value, inner) in values)
            {
                property.SetValue(target, value);
                inner?.Restore();
            }
        }
    }
}
