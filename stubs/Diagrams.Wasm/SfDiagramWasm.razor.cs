// Stand-in for the outside diagram component, written from the project's calls: its parameters,
// the page callbacks it raises and the plain effects of the members the pages call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public partial class SfDiagramWasm
    {
        [Parameter] public string ID { get; set; }
        [Parameter] public string Width { get; set; } = "100%";
        [Parameter] public string Height { get; set; } = "100%";
        [Parameter] public DiagramObjectCollection<ICommonElement> BasicElements { get; set; }
        [Parameter] public DiagramObjectCollection<Node> Nodes { get; set; }
        [Parameter] public EventCallback<DiagramObjectCollection<Node>> NodesChanged { get; set; }
        [Parameter] public DiagramObjectCollection<Connector> Connectors { get; set; }
        [Parameter] public EventCallback<DiagramObjectCollection<Connector>> ConnectorsChanged { get; set; }
        [Parameter] public EventCallback<IDiagramObject> NodeDefaults { get; set; }
        [Parameter] public EventCallback<IDiagramObject> ConnectorDefaults { get; set; }
        [Parameter] public Func<IDiagramObject, ICommonElement> SetNodeTemplate { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public Selector SelectedItems { get; set; } = new Selector();
        [Parameter] public EventCallback<DiagramPropertyChangeEvtArgs> PropertyChange { get; set; }
        [Parameter] public EventCallback<TextEditEventArgs> TextEdit { get; set; }
        [Parameter] public Func<Actions, bool, string, string> GetCustomCursor { get; set; }
        [Parameter] public Func<Actions, string, ToolBase> GetCustomTool { get; set; }

        public CommandHandler CommandHandler { get; } = new CommandHandler();
        [Parameter] public EventCallback<DragEnterEventArgs> DragEnter { get; set; }
        [Parameter] public EventCallback<DragOverEventArgs> DragOver { get; set; }
        [Parameter] public EventCallback<DragLeaveEventArgs> DragLeave { get; set; }
        [Parameter] public EventCallback<DropEventArgs> Drop { get; set; }

        readonly ConditionalWeakTable<IDiagramObject, object> defaulted = new ConditionalWeakTable<IDiagramObject, object>();
        readonly ConditionalWeakTable<Node, ICommonElement> templates = new ConditionalWeakTable<Node, ICommonElement>();
        readonly Dictionary<Type, ComponentBase> settings = new Dictionary<Type, ComponentBase>();
        readonly HashSet<ComponentBase> settingsDrawn = new HashSet<ComponentBase>();
        internal DataSourceSettings DataSourceSettings;
        internal Layout Layout;
        bool updating;

        protected override Task OnParametersSetAsync()
        {
            RecordPageChanges();
            settingsDrawn.Clear();
            WatchCollections();
            return ApplyDefaults();
        }

        /// <summary>Each node, then each connector, gets the page's defaults once, the first time the diagram sees it.</summary>
        async Task ApplyDefaults()
        {
            foreach (var node in Nodes?.ToArray() ?? Array.Empty<Node>())
            {
                if (defaulted.TryGetValue(node, out _)) continue;
                defaulted.Add(node, null);
                await NodeDefaults.InvokeAsync(node);
            }
            foreach (var connector in Connectors?.ToArray() ?? Array.Empty<Connector>())
            {
                connector.Parent = this;
                if (defaulted.TryGetValue(connector, out _)) continue;
                defaulted.Add(connector, null);
                await ConnectorDefaults.InvokeAsync(connector);
            }
        }

        /// <summary>The nodes that a BPMN sub-process lists in its Processes.</summary>
        IEnumerable<Node> Processes(Node node) => Processes(node, Nodes);

        /// <summary>How many sub-processes hold the node, one inside another.</summary>
        int ProcessDepth(Node node) => Nodes.FirstOrDefault(parent => Processes(parent).Contains(node)) is Node parent ? ProcessDepth(parent) + 1 : 0;

        static IEnumerable<Node> Processes(Node node, IEnumerable<Node> nodes) =>
            node.Shape is BpmnShape { Shape: BpmnShapes.Activity } shape && shape.Activity.Activity == BpmnActivities.SubProcess && nodes != null
                ? nodes.Where(child => child != node && shape.Activity.SubProcess.Processes.Contains(child.ID)) : Enumerable.Empty<Node>();

        /// <summary>Each sub-process child's ID, with the centre of its sub-process when it was last placed.</summary>
        readonly Dictionary<string, Point> placed = new Dictionary<string, Point>();

        /// <summary>
        /// Places a node that a sub-process lists by its margin from the sub-process's top-left corner, then moves
        /// it along with the sub-process; a node taken out of the list stays where it is. Loaded nodes stay where
        /// they were saved.
        /// </summary>
        void PlaceProcesses(bool loaded = false)
        {
            if (loaded) placed.Clear();
            var children = new HashSet<string>();
            foreach (var parent in Nodes?.ToArray() ?? Array.Empty<Node>())
            {
                foreach (var child in Processes(parent))
                {
                    if (placed.TryGetValue(child.ID, out var at))
                    {
                        child.OffsetX += parent.OffsetX - at.X;
                        child.OffsetY += parent.OffsetY - at.Y;
                    }
                    else if (!loaded)
                    {
                        child.OffsetX = parent.OffsetX - NodeSize(parent).Width / 2 + child.Margin.Left + NodeSize(child).Width / 2;
                        child.OffsetY = parent.OffsetY - NodeSize(parent).Height / 2 + child.Margin.Top + NodeSize(child).Height / 2;
                    }
                    placed[child.ID] = new Point(parent.OffsetX, parent.OffsetY);
                    children.Add(child.ID);
                }
            }
            foreach (var id in placed.Keys.Except(children).ToList()) placed.Remove(id);
        }

        /// <summary>A node's top-left corner and size as drawn: a group's take in its children, a sub-process's the nodes it lists.</summary>
        (double X, double Y, double Width, double Height) DrawnBounds(Node node)
        {
            if (node is Group)
            {
                var bounds = Bounds(node);
                return (bounds.OffsetX - bounds.Width / 2, bounds.OffsetY - bounds.Height / 2, bounds.Width, bounds.Height);
            }
            return DrawnBounds(node, Nodes);
        }

        /// <summary>
        /// The nodes in the order they are drawn, the topmost last: groups first, the outer ones (added after their children)
        /// below the inner ones; a sub-process's children above it.
        /// </summary>
        IEnumerable<Node> DrawingOrder() => Nodes.OfType<Group>().Reverse().Concat(Nodes.Where(node => !(node is Group)).OrderBy(ProcessDepth));

        /// <summary>
        /// A node's top-left corner and size as drawn among the nodes: a sub-process's take in the nodes it lists,
        /// a group's are those of its child nodes.
        /// </summary>
        internal static (double X, double Y, double Width, double Height) DrawnBounds(Node node, IEnumerable<Node> nodes)
        {
            var (width, height) = NodeSize(node);
            double left = node.OffsetX - width / 2, top = node.OffsetY - height / 2, right = left + width, bottom = top + height;
            var parts = node is Group group ? (nodes ?? Enumerable.Empty<Node>()).Where(child => group.Children?.Contains(child.ID) == true).ToList() : Processes(node, nodes).ToList();
            if (node is Group && parts.Count > 0) (left, top, right, bottom) = (double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            foreach (var (x, y, w, h) in parts.Select(child => DrawnBounds(child, nodes)))
            {
                left = Math.Min(left, x);
                top = Math.Min(top, y);
                right = Math.Max(right, x + w);
                bottom = Math.Max(bottom, y + h);
            }
            return (left, top, right - left, bottom - top);
        }

        /// <summary>Makes the nodes and connectors again from the data source: a node per row, a connector per row whose parent is there.</summary>
        public async Task RefreshDataSource()
        {
            var settings = DataSourceSettings;
            if (settings?.DataSource is not IEnumerable rows) return;
            Nodes ??= new DiagramObjectCollection<Node>();
            Connectors ??= new DiagramObjectCollection<Connector>();
            Nodes.Clear();
            Connectors.Clear();
            foreach (var row in rows)
                Nodes.Add(new Node() { ID = settings.Field(row, settings.Id), Data = row });
            foreach (var row in rows)
            {
                string id = settings.Field(row, settings.Id), parent = settings.Field(row, settings.ParentId);
                if (Nodes.Any(n => n.ID == parent))
                    Connectors.Add(new Connector() { ID = parent + "-" + id, SourceID = parent, TargetID = id });
            }
            await ApplyDefaults();
            // a node the defaults leave without a size gets the size of an element that has none
            foreach (var node in Nodes)
            {
                node.Width ??= ElementArranger.DefaultSize;
                node.Height ??= ElementArranger.DefaultSize;
            }
            await DoLayout();
        }

        /// <summary>Gives new objects their defaults and places the nodes by the layout, if there is one.</summary>
        public async Task DoLayout()
        {
            await ApplyDefaults();
            if (Layout != null && Nodes?.Count > 0)
                new TreeArranger(Layout, Nodes, Connectors ?? new DiagramObjectCollection<Connector>()).Arrange(Pixels(Width), Pixels(Height));
            Remember();
            if (!updating) StateHasChanged();
        }

        static double Pixels(string size) =>
            double.TryParse(size?.Replace("px", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>Draws the diagram once, at <see cref="EndUpdate"/>; the changes made until then make one undo step.</summary>
        public void BeginUpdate()
        {
            updating = true;
            if (Recording) updateStart = Snapshot();
        }

        public Task EndUpdate()
        {
            updating = false;
            if (updateStart != null) Record(updateStart.Restore, Snapshot().Restore);
            updateStart = null;
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>The node or connector with the given ID.</summary>
        public IDiagramObject GetObject(string id) =>
            (IDiagramObject)Nodes?.FirstOrDefault(n => n.ID == id) ?? Connectors?.FirstOrDefault(c => c.ID == id);

        public Node GetNode(string id) => Nodes?.FirstOrDefault(n => n.ID == id);

        /// <summary>The IDs of the connectors that leave the node (outEdge) or that end at it.</summary>
        public List<string> GetEdges(string nodeId, bool outEdge) =>
            (Connectors ?? new DiagramObjectCollection<Connector>()).Where(c => (outEdge ? c.SourceID : c.TargetID) == nodeId).Select(c => c.ID).ToList();

        /// <summary>The copy of a palette symbol being dragged, while a drag is on.</summary>
        NodeBase dragged;

        /// <summary>The size of the dashed preview of the dragged symbol, and the point it is centred on while over the diagram.</summary>
        Size previewSize;
        Point previewAt;

        internal void StartDrag(NodeBase element, Size preview)
        {
            dragged = element;
            previewSize = preview;
            StateHasChanged();
        }

        internal void EndDrag()
        {
            dragged = null;
            previewAt = null;
            StateHasChanged();
        }

        /// <summary>Moves the preview to the pointer and tells the page.</summary>
        Task OnDragOver(Microsoft.AspNetCore.Components.Web.DragEventArgs e)
        {
            previewAt = new Point(e.OffsetX, e.OffsetY);
            return DragOver.InvokeAsync(new DragOverEventArgs());
        }

        Task OnDragLeave()
        {
            previewAt = null;
            return DragLeave.InvokeAsync(new DragLeaveEventArgs());
        }

        async Task OnDrop(Microsoft.AspNetCore.Components.Web.DragEventArgs e)
        {
            var element = dragged;
            dragged = null;
            previewAt = null;
            var args = new DropEventArgs() { Position = ToDiagram(e.OffsetX, e.OffsetY) };
            await Drop.InvokeAsync(args);
            if (args.Cancel) return;
            if (element is Node node)
            {
                node.OffsetX = args.Position.X;
                node.OffsetY = args.Position.Y;
            }
            else if (element is Connector connector)
            {
                foreach (var point in new[] { connector.SourcePoint, connector.TargetPoint })
                {
                    point.X += args.Position.X;
                    point.Y += args.Position.Y;
                }
            }
            await AddDiagramElements(new DiagramObjectCollection<NodeBase>() { element });
            await OnParametersSetAsync(); // the page's defaults for the new element
        }

        /// <summary>
        /// A settings child took its values, which it gets only after the diagram drew: the diagram keeps it and
        /// draws once more (once for each child, until the page hands the diagram new parameters).
        /// </summary>
        internal void Refresh(ComponentBase child)
        {
            settings[child.GetType()] = child;
            if (settingsDrawn.Add(child)) StateHasChanged();
        }

        T Setting<T>() where T : ComponentBase => settings.TryGetValue(typeof(T), out var child) ? (T)child : null;

        /// <summary>Multiplies the zoom by the factor about the focus point.</summary>
        public void Zoom(double factor, Point focusPoint)
        {
            _ = ViewSettings.Zoom(factor, focusPoint);
            StateHasChanged();
        }

        /// <summary>Moves the view by the offsets.</summary>
        public void Pan(double horizontalOffset, double verticalOffset, Point focusedPoint)
        {
            _ = ViewSettings.Pan(horizontalOffset, verticalOffset);
            StateHasChanged();
        }

        /// <summary>A node's size: one with none has the size of an element that has none; within its limits.</summary>
        internal static (double Width, double Height) NodeSize(Node node) =>
            (Clamp(node.Width ?? ElementArranger.DefaultSize, node.MinWidth, node.MaxWidth), Clamp(node.Height ?? ElementArranger.DefaultSize, node.MinHeight, node.MaxHeight));

        static double Clamp(double value, double? min, double? max) => Math.Max(Math.Min(value, max ?? double.MaxValue), min ?? 0);

        /// <summary>The node under the pointer, whose Hover ports show.</summary>
        Node hovered;

        /// <summary>The label being edited, and the point its editor is centred on.</summary>
        Annotation editing;
        Point editAt;
        /// <summary>The editor, which takes the keys once it opens.</summary>
        ElementReference editor;
        bool focusEditor;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!focusEditor) return;
            focusEditor = false;
            await editor.FocusAsync();
        }

        /// <summary>
        /// Opens an editor on the item's label with the given ID, else on its first label; not while the
        /// diagram's constraints leave out PageEditable, nor on a node that cannot be selected or a read-only connector.
        /// </summary>
        public void StartTextEdit(IDiagramObject item, string id)
        {
            if (!Constraints.HasFlag(DiagramConstraints.PageEditable)) return;
            if (item is Node node && node.Constraints.HasFlag(NodeConstraints.Select))
            {
                var label = node.Annotations.FirstOrDefault(a => a.ID == id) ?? node.Annotations.FirstOrDefault();
                var (x, y, w, h) = DrawnBounds(node);
                if (label != null) (editing, editAt) = (label, new Point(x + label.Offset.X * w, y + label.Offset.Y * h));
            }
            else if (item is Connector connector && !connector.Constraints.HasFlag(ConnectorConstraints.ReadOnly))
            {
                var label = connector.Annotations.FirstOrDefault(a => a.ID == id) ?? connector.Annotations.FirstOrDefault();
                if (label != null) (editing, editAt) = (label, ConnectorRouter.At(ConnectorRouter.Route(connector, Nodes).Line, label.Offset).Point);
            }
            focusEditor = editing != null;
            StateHasChanged();
        }

        /// <summary>Tells the page of the edit, then takes the new text unless the page cancels; an editor left unchanged closes as it loses the focus.</summary>
        async Task EndTextEdit(ChangeEventArgs e)
        {
            var label = editing;
            var args = new TextEditEventArgs();
            await TextEdit.InvokeAsync(args);
            if (!args.Cancel) label.Content = (string)e.Value;
            editing = null;
        }

        /// <summary>The page's cursor for an action, as a style.</summary>
        string Cursor(Actions action, string handle) => GetCustomCursor?.Invoke(action, moving != null, handle) is string cursor ? "cursor:" + cursor : null;

        /// <summary>A pressed user handle starts the page's tool for it; the rest of the press drags the selection, its centre on the pointer.</summary>
        void PressHandle(UserHandle handle, Microsoft.AspNetCore.Components.Web.MouseEventArgs e)
        {
            var tool = GetCustomTool?.Invoke(Actions.None, handle.Name);
            if (tool == null) return;
            tool.OnMouseDown(new DiagramMouseEventArgs());
            Begin(e, p => DragTo(SelectedItems, p.X, p.Y));
        }

        /// <summary>The page's template for the node, made once; its outer element takes the node's style when it sets none of its own.</summary>
        ICommonElement Template(Node node)
        {
            if (SetNodeTemplate == null) return null;
            if (!templates.TryGetValue(node, out var template))
            {
                template = SetNodeTemplate(node);
                if (template is DiagramElement outer && JsonSerializer.Serialize(outer.Style) == JsonSerializer.Serialize(new ShapeStyle())) outer.Style = node.Style;
                templates.Add(node, template);
            }
            return template;
        }

        /// <summary>Adds the nodes to the page's collection, in order.</summary>
        public Task AddDiagramElements(DiagramObjectCollection<NodeBase> items)
        {
            StartGroupAction();
            foreach (var item in items)
            {
                if (item is Node node) Nodes.Add(node);
                if (item is Connector connector) Connectors.Add(connector);
            }
            EndGroupAction();
            StateHasChanged();
            return Task.CompletedTask;
        }

        List<NodeBase> copied = new List<NodeBase>();

        /// <summary>The nodes a group or sub-process holds, each before its parent, then the item itself.</summary>
        IEnumerable<NodeBase> WithParts(NodeBase item) =>
            (item is Node node ? Parts(node).OfType<NodeBase>().Concat(Processes(node)).SelectMany(WithParts) : Enumerable.Empty<NodeBase>()).Append(item);

        /// <summary>The selected nodes and connectors, with what the selected groups and sub-processes hold.</summary>
        List<NodeBase> SelectedWithParts() =>
            SelectedItems.Nodes.Cast<NodeBase>().Concat(SelectedItems.Connectors).SelectMany(WithParts).Distinct().ToList();

        /// <summary>Copies of the items under fresh IDs; a copied group or sub-process names the copies of its children.</summary>
        static List<NodeBase> CloneAll(IEnumerable<NodeBase> items)
        {
            var ids = new Dictionary<string, string>();
            var clones = items.Select(item => (NodeBase)item.Clone()).ToList();
            foreach (var (item, clone) in items.Zip(clones)) if (item.ID != null) ids[item.ID] = clone.ID;
            foreach (var clone in clones)
            {
                if (clone is Group group) group.Children = group.Children.Select(id => ids.GetValueOrDefault(id, id)).ToArray();
                if (clone is Node { Shape: BpmnShape shape })
                    shape.Activity.SubProcess.Processes = new DiagramObjectCollection<string>(shape.Activity.SubProcess.Processes.Select(id => ids.GetValueOrDefault(id, id)));
            }
            return clones;
        }

        /// <summary>Keeps copies of the selected nodes and connectors, and of what the selected groups and sub-processes hold, for <see cref="Paste"/>.</summary>
        public void Copy()
        {
            copied = CloneAll(SelectedWithParts());
        }

        /// <summary>Copies the selected nodes and connectors, then removes them with what the groups and sub-processes hold.</summary>
        public void Cut()
        {
            var items = SelectedWithParts();
            Copy();
            StartGroupAction();
            // the connectors of the cut nodes are freed first, at the ends drawn while all those nodes are there
            var nodes = items.OfType<Node>().ToList();
            var joins = Free(nodes);
            if (joins.Count > 0) Record(() => joins.ForEach(join => join()), () => Free(nodes));
            foreach (var node in nodes) Nodes.Remove(node);
            foreach (var connector in items.OfType<Connector>()) Connectors.Remove(connector);
            EndGroupAction();
            SelectedItems.Nodes.Clear();
            SelectedItems.Connectors.Clear();
            StateHasChanged();
        }

        /// <summary>Adds fresh copies of what was copied, 10 further right and down on each paste.</summary>
        public Task Paste()
        {
            foreach (var item in copied)
            {
                if (item is Node node) { node.OffsetX += 10; node.OffsetY += 10; }
                if (item is Connector connector) foreach (var point in new[] { connector.SourcePoint, connector.TargetPoint }) { point.X += 10; point.Y += 10; }
            }
            return AddDiagramElements(new DiagramObjectCollection<NodeBase>(CloneAll(copied)));
        }

        class DiagramData
        {
            public List<Node> Nodes { get; set; } = new List<Node>();
            public List<Connector> Connectors { get; set; } = new List<Connector>();
            public List<ICommonElement> BasicElements { get; set; } = new List<ICommonElement>();
        }

        /// <summary>The nodes, connectors and basic elements as JSON.</summary>
        public string SaveDiagram()
        {
            return JsonSerializer.Serialize(new DiagramData
            {
                Nodes = new List<Node>(Nodes ?? new DiagramObjectCollection<Node>()),
                Connectors = new List<Connector>(Connectors ?? new DiagramObjectCollection<Connector>()),
                BasicElements = new List<ICommonElement>(BasicElements ?? new DiagramObjectCollection<ICommonElement>())
            }, NodeBase.Json);
        }

        /// <summary>Refills the page's collections from a string of <see cref="SaveDiagram"/>, with an empty history; null does nothing.</summary>
        public async Task LoadDiagram(string data)
        {
            if (data == null) return;
            var saved = JsonSerializer.Deserialize<DiagramData>(data, NodeBase.Json);
            if (Nodes != null)
            {
                Nodes.Clear();
                foreach (var node in saved.Nodes)
                {
                    defaulted.Add(node, null);
                    Nodes.Add(node);
                }
                PlaceProcesses(loaded: true);
                await NodesChanged.InvokeAsync(Nodes);
            }
            if (Connectors != null)
            {
                Connectors.Clear();
                foreach (var connector in saved.Connectors)
                {
                    defaulted.Add(connector, null);
                    Connectors.Add(connector);
                }
                await ConnectorsChanged.InvokeAsync(Connectors);
            }
            if (BasicElements != null)
            {
                BasicElements.Clear();
                foreach (var element in saved.BasicElements) BasicElements.Add(element);
            }
            ClearSelection();
            HistoryManager.UndoStack.Clear();
            HistoryManager.RedoStack.Clear();
            StateHasChanged();
        }
    }
}
