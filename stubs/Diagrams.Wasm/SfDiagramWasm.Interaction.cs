// Stand-in for the outside diagram component, written from the project's calls: the members that
// select, move, resize, rotate and group items, keep the undo history and run keyboard commands,
// with the events the pages hear them by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    [Flags]
    public enum DiagramConstraints
    {
        None = 0, Bridging = 1, UndoRedo = 2, ApiUpdate = 4, UserInteraction = 8, PageEditable = 16,
        PanX = 32, PanY = 64, Pan = PanX | PanY, Zoom = 128, Virtualization = 256, ToolTip = 512, ZoomTextEdit = 1024,
        Default = Bridging | UndoRedo | ApiUpdate | UserInteraction | PageEditable | Pan | Zoom | ToolTip,
    }

    [Flags]
    public enum DiagramTools { SingleSelect = 1, MultipleSelect = 2, ZoomPan = 4, Default = SingleSelect | MultipleSelect }

    [Flags]
    public enum SnapConstraints
    {
        None = 0, ShowHorizontalLines = 1, ShowVerticalLines = 2, ShowLines = ShowHorizontalLines | ShowVerticalLines,
        SnapToHorizontalLines = 4, SnapToVerticalLines = 8, SnapToLines = SnapToHorizontalLines | SnapToVerticalLines,
        SnapToObject = 16, All = ShowLines | SnapToLines | SnapToObject,
    }

    public enum EventState { Changed }

    public enum DiagramAction { PublicMethod }

    /// <summary>Told after a change is made; a page that sets Cancel has it taken back.</summary>
    public class ChangeEventArgsBase
    {
        public bool Cancel { get; set; }
        public EventState State { get; set; }
    }

    /// <summary>The value before and after the change; for a move, resize or turn, the item's bounds and angle and the nodes and connectors it holds.</summary>
    public class ChangeEventArgsBase<T> : ChangeEventArgsBase
    {
        public T OldValue { get; set; }
        public T NewValue { get; set; }
    }

    public class SizeChangeEventArgs : ChangeEventArgsBase<Selector>
    {
    }

    public class RotationEventArgs : ChangeEventArgsBase<Selector>
    {
    }

    public class DraggingEventArgs : ChangeEventArgsBase<Selector>
    {
        public IDiagramObject Target { get; set; }
        public Point TargetPosition { get; set; }
    }

    public class SelectionChangeEventArgs : ChangeEventArgsBase<ObservableCollection<IDiagramObject>>
    {
        public NotifyCollectionChangedAction Type { get; set; }
        public DiagramAction Cause { get; set; }
    }

    public class ConnectionObject
    {
        public string SourceID { get; set; }
        public string SourcePortID { get; set; }
        public string TargetID { get; set; }
        public string TargetPortID { get; set; }
    }

    public class ConnectionChangeEventArgs : ChangeEventArgsBase<ConnectionObject>
    {
        public IDiagramObject Connector { get; set; }
        public string ConnectorEnd { get; set; }
    }

    public class EndChangeEventArgs : ChangeEventArgsBase<Point>
    {
        public IDiagramObject Connector { get; set; }
        public object TargetNode { get; set; }
        public object TargetPort { get; set; }
    }

    public partial class SfDiagramWasm
    {
        [Parameter] public DiagramConstraints Constraints { get; set; } = DiagramConstraints.Default;
        [Parameter] public EventCallback<DiagramConstraints> ConstraintsChanged { get; set; }
        [Parameter] public DiagramTools Tool { get; set; } = DiagramTools.Default;
        [Parameter] public EventCallback<DiagramTools> ToolChanged { get; set; }
        [Parameter] public EventCallback<KeyEventArgs> KeyDown { get; set; }
        [Parameter] public EventCallback<SelectionChangeEventArgs> SelectionChange { get; set; }
        [Parameter] public EventCallback<DraggingEventArgs> PositionChange { get; set; }
        [Parameter] public EventCallback<SizeChangeEventArgs> SizeChange { get; set; }
        [Parameter] public EventCallback<RotationEventArgs> RotateChange { get; set; }
        /// <summary>Raised when a user drags a connector's end: its point as it moves, its connection where it is dropped.</summary>
        [Parameter] public EventCallback<ConnectionChangeEventArgs> ConnectionChange { get; set; }
        [Parameter] public EventCallback<EndChangeEventArgs> SourcePointChange { get; set; }
        [Parameter] public EventCallback<EndChangeEventArgs> TargetPointChange { get; set; }

        public HistoryManager HistoryManager { get; } = new HistoryManager();
        internal CommandManager CommandManager { get; set; }
        Memento updateStart;
        readonly HashSet<INotifyCollectionChanged> watched = new HashSet<INotifyCollectionChanged>();

        /// <summary>Changes are recorded only while the constraints allow undo and redo.</summary>
        bool Recording => Constraints.HasFlag(DiagramConstraints.UndoRedo);

        Memento Snapshot() => new Memento(new List<object> { Nodes, Connectors });

        void Record(Action undo, Action redo)
        {
            if (Recording) HistoryManager.Record(undo, redo);
            Remember();
        }

        public void Undo()
        {
            HistoryManager.Undo();
            Remember();
        }

        public void Redo()
        {
            HistoryManager.Redo();
            Remember();
        }

        public void StartGroupAction() => HistoryManager.StartGroupAction();

        public void EndGroupAction() => HistoryManager.EndGroupAction();

        /// <summary>Records the adds to and removes from the node and connector collections, their ports and labels; a removed item leaves the selection, and a removed node frees the connectors it joins.</summary>
        void WatchCollections()
        {
            var lists = new IList[] { Nodes, Connectors }
                .Concat(Nodes?.SelectMany(node => new IList[] { node.Ports, node.Annotations }) ?? Enumerable.Empty<IList>())
                .Concat(Connectors?.Select(connector => connector.Annotations) ?? Enumerable.Empty<IList>());
            foreach (var list in lists.OfType<INotifyCollectionChanged>())
            {
                if (watched.Add(list)) list.CollectionChanged += OnCollectionChanged;
            }
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var list = (IList)sender;
            Action insert = () => { int i = e.NewStartingIndex; foreach (var item in e.NewItems) list.Insert(i++, item); };
            Action remove = () => { foreach (var item in e.NewItems) list.Remove(item); };
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems.OfType<NodeBase>()) item.ID ??= NodeBase.NewID();
                Record(remove, insert);
                WatchCollections();
            }
            if (e.Action != NotifyCollectionChangedAction.Remove) return;
            var joins = list == Nodes ? Free(e.OldItems.OfType<Node>().ToList()) : new List<Action>();
            insert = () => { int i = e.OldStartingIndex; foreach (var item in e.OldItems) list.Insert(i++, item); joins.ForEach(join => join()); };
            remove = () => { foreach (var item in e.OldItems) list.Remove(item); };
            Record(insert, remove);
            foreach (var item in e.OldItems)
            {
                SelectedItems.Nodes.Remove(item as Node);
                SelectedItems.Connectors.Remove(item as Connector);
            }
        }

        /// <summary>Frees the connectors that the removed nodes join, each end at the point where it was drawn; gives back the actions that join them again.</summary>
        List<Action> Free(List<Node> removed)
        {
            var joins = new List<Action>();
            foreach (var connector in Connectors ?? Enumerable.Empty<Connector>())
            {
                bool source = removed.Any(n => n.ID == connector.SourceID), target = removed.Any(n => n.ID == connector.TargetID);
                if (!source && !target) continue;
                var line = ConnectorRouter.Route(connector, Nodes.Concat(removed)).Line;
                var old = (connector.SourceID, connector.SourcePortID, connector.SourcePoint, connector.TargetID, connector.TargetPortID, connector.TargetPoint);
                if (source) (connector.SourceID, connector.SourcePortID, connector.SourcePoint) = ((string)null, (string)null, line[0]);
                if (target) (connector.TargetID, connector.TargetPortID, connector.TargetPoint) = ((string)null, (string)null, line[^1]);
                joins.Add(() => (connector.SourceID, connector.SourcePortID, connector.SourcePoint, connector.TargetID, connector.TargetPortID, connector.TargetPoint) = old);
            }
            return joins;
        }

        IEnumerable<IDiagramObject> Selection => SelectedItems.Nodes.Cast<IDiagramObject>().Concat(SelectedItems.Connectors);

        /// <summary>Selects the items, added to the current selection when multipleSelection is true.</summary>
        public void Select(ObservableCollection<IDiagramObject> items, bool multipleSelection = false)
        {
            SetSelection(multipleSelection ? Selection.Concat(items) : items);
        }

        public void SelectAll()
        {
            SetSelection((Nodes ?? Enumerable.Empty<Node>()).Cast<IDiagramObject>().Concat(Connectors ?? Enumerable.Empty<Connector>()));
        }

        public void UnSelect(IDiagramObject obj)
        {
            SetSelection(Selection.Where(item => item != obj));
        }

        public void ClearSelection()
        {
            SetSelection(Enumerable.Empty<IDiagramObject>());
        }

        /// <summary>Makes the items the selection and tells the page; goes back to the old selection if it cancels.</summary>
        void SetSelection(IEnumerable<IDiagramObject> items)
        {
            var old = new ObservableCollection<IDiagramObject>(Selection);
            // a node or connector whose constraints lack Select is left out
            var now = new ObservableCollection<IDiagramObject>(items.Distinct().Where(item => !(item is Connector connector) || connector.Constraints.HasFlag(ConnectorConstraints.Select))
                .Where(item => !(item is Node node) || node.Constraints.HasFlag(NodeConstraints.Select)));
            if (old.SequenceEqual(now)) return;
            var args = new SelectionChangeEventArgs
            {
                OldValue = old, NewValue = now, Cause = DiagramAction.PublicMethod,
                Type = now.Count >= old.Count ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Remove,
            };
            Fill(now);
            SelectionChange.InvokeAsync(args);
            if (args.Cancel) Fill(old);
            StateHasChanged();
        }

        void Fill(IEnumerable<IDiagramObject> items)
        {
            SelectedItems.Nodes.Clear();
            SelectedItems.Connectors.Clear();
            foreach (var item in items)
            {
                if (item is Node node) SelectedItems.Nodes.Add(node);
                if (item is Connector connector) SelectedItems.Connectors.Add(connector);
            }
        }

        /// <summary>Moves the item by tx and ty.</summary>
        public void Drag(IDiagramObject obj, double tx, double ty)
        {
            Change(obj, () => Transform(obj, p => new Point(p.X + tx, p.Y + ty), 1, 1, 0), PositionChange,
                value => new DraggingEventArgs { Target = obj, TargetPosition = new Point(value.OffsetX, value.OffsetY) });
        }

        /// <summary>Multiplies the item's size by sx and sy about the pivot, a fraction of its bounds.</summary>
        public void Scale(IDiagramObject obj, double sx, double sy, Point pivot)
        {
            var bounds = Bounds(obj);
            double px = bounds.OffsetX + (pivot.X - 0.5) * bounds.Width, py = bounds.OffsetY + (pivot.Y - 0.5) * bounds.Height;
            Change(obj, () => Transform(obj, p => new Point(px + (p.X - px) * sx, py + (p.Y - py) * sy), sx, sy, 0), SizeChange,
                value => new SizeChangeEventArgs());
        }

        /// <summary>Turns the item by angle degrees about the pivot, a fraction of its bounds; its centre when none is given.</summary>
        public void Rotate(IDiagramObject obj, double angle, Point pivot = null)
        {
            var bounds = Bounds(obj);
            double px = bounds.OffsetX + ((pivot?.X ?? 0.5) - 0.5) * bounds.Width, py = bounds.OffsetY + ((pivot?.Y ?? 0.5) - 0.5) * bounds.Height;
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            Change(obj, () => Transform(obj, p => new Point(px + (p.X - px) * cos - (p.Y - py) * sin, py + (p.X - px) * sin + (p.Y - py) * cos), 1, 1, angle),
                RotateChange, value => new RotationEventArgs());
        }

        /// <summary>Makes a change, tells the page and takes the change back if the page cancels it; records it for undo otherwise.</summary>
        void Change<T>(IDiagramObject obj, Action change, EventCallback<T> callback, Func<Selector, T> create) where T : ChangeEventArgsBase<Selector>
        {
            var before = Snapshot();
            var oldValue = Bounds(obj);
            change();
            var newValue = Bounds(obj);
            var args = create(newValue);
            (args.OldValue, args.NewValue) = (oldValue, newValue);
            callback.InvokeAsync(args);
            if (args.Cancel) before.Restore();
            else Record(before.Restore, Snapshot().Restore);
            StateHasChanged();
        }

        /// <summary>Places each point of the item and its parts anew, and multiplies node sizes and adds to node angles.</summary>
        void Transform(IDiagramObject obj, Func<Point, Point> place, double sx, double sy, double angle)
        {
            if (obj is Node node)
            {
                var p = place(new Point(node.OffsetX, node.OffsetY));
                (node.OffsetX, node.OffsetY) = (p.X, p.Y);
                if (sx != 1 || sy != 1) (node.Width, node.Height) = (NodeSize(node).Width * sx, NodeSize(node).Height * sy);
                node.RotateAngle += angle;
            }
            if (obj is Connector connector)
            {
                foreach (var point in Points(connector))
                {
                    var p = place(point);
                    (point.X, point.Y) = (p.X, p.Y);
                }
            }
            foreach (var part in Parts(obj)) Transform(part, place, sx, sy, angle);
        }

        /// <summary>The items a selector or a group holds.</summary>
        IEnumerable<IDiagramObject> Parts(IDiagramObject obj) =>
            obj is Selector selector ? selector.Nodes.Cast<IDiagramObject>().Concat(selector.Connectors)
            : obj is Group group ? (group.Children ?? Array.Empty<string>()).Select(GetObject).Where(item => item != null)
            : Enumerable.Empty<IDiagramObject>();

        static IEnumerable<Point> Points(Connector connector) =>
            new[] { connector.SourcePoint, connector.TargetPoint }.Concat((connector.Segments ?? new DiagramObjectCollection<ConnectorSegment>())
                .Select(s => (s as StraightSegment)?.Point ?? (s as BezierSegment)?.Point)).Where(p => p != null);

        /// <summary>The item's bounds and angle, and the nodes and connectors it is or holds, as the events report them.</summary>
        Selector Bounds(IDiagramObject obj)
        {
            var corners = Corners(obj).ToList();
            double left = corners.Select(p => p.X).DefaultIfEmpty().Min(), right = corners.Select(p => p.X).DefaultIfEmpty().Max();
            double top = corners.Select(p => p.Y).DefaultIfEmpty().Min(), bottom = corners.Select(p => p.Y).DefaultIfEmpty().Max();
            var items = obj is Selector ? Parts(obj) : new[] { obj };
            return new Selector
            {
                OffsetX = (left + right) / 2, OffsetY = (top + bottom) / 2, Width = right - left, Height = bottom - top,
                RotateAngle = (obj as Node ?? (obj as Selector)?.Nodes.FirstOrDefault())?.RotateAngle ?? 0,
                Nodes = new ObservableCollection<Node>(items.OfType<Node>()),
                Connectors = new ObservableCollection<Connector>(items.OfType<Connector>()),
            };
        }

        IEnumerable<Point> Corners(IDiagramObject obj)
        {
            var points = Parts(obj).SelectMany(Corners);
            if (obj is Connector connector) points = points.Concat(ConnectorRouter.Route(connector, Nodes ?? new DiagramObjectCollection<Node>()).Points);
            if (obj is Node node && !(obj is Group))
            {
                var (x, y, w, h) = DrawnBounds(node);
                points = points.Concat(new[] { new Point(x, y), new Point(x + w, y + h) });
            }
            return points;
        }

        /// <summary>Groups the selected items under a new group node, which becomes the selection.</summary>
        public void Group()
        {
            var items = Selection.OfType<NodeBase>().ToList();
            if (items.Count < 2) return;
            foreach (var item in items) item.ID ??= NodeBase.NewID();
            var group = new Group { ID = NodeBase.NewID(), Children = items.Select(item => item.ID).ToArray() };
            Nodes.Add(group);
            Select(new ObservableCollection<IDiagramObject> { group });
        }

        /// <summary>Removes the selected groups; their children become the selection.</summary>
        public void UnGroup()
        {
            var groups = SelectedItems.Nodes.OfType<Group>().ToList();
            if (groups.Count == 0) return;
            var children = groups.SelectMany(Parts).ToList();
            StartGroupAction();
            foreach (var group in groups) Nodes.Remove(group);
            EndGroupAction();
            Select(new ObservableCollection<IDiagramObject>(children));
        }

        /// <summary>Tells the page of a key pressed in the diagram, then runs the page's command of that gesture, else the built-in one.</summary>
        async Task OnKeyDown(KeyboardEventArgs e)
        {
            var modifiers = (e.CtrlKey ? KeyModifiers.Control : 0) | (e.AltKey ? KeyModifiers.Alt : 0) | (e.ShiftKey ? KeyModifiers.Shift : 0);
            await KeyDown.InvokeAsync(new KeyEventArgs { Key = e.Key, KeyCode = e.Code, keyModifiers = modifiers });
            if (CommandManager == null || !await CommandManager.Run(e, modifiers)) await RunBuiltInKey(e);
        }
    }
}
