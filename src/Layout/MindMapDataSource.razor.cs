/*
 * Shows a mind map built from a flat list of HierarchicalDetails records, next to a panel of four
 * buttons and two number boxes that edit that list or the layout spacing. BuildRenderTree writes
 * the markup by hand, and RenderDiagramSettings hands the diagram the list, the id and parent-id
 * property names, and a MindMap layout. As the diagram creates items, NodeDefaults places and
 * styles each node and gives it a left and a right port, and ConnectorDefaults joins each link to
 * the ports on the side named by the child's branch. Add, Modify and, when it removes an entry,
 * Remove change the data and the shared x and y offsets, then call RefreshDataSource. The spacing
 * boxes only change fields that the next render passes to the layout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.Layout
{
    [Route("/MindMapDatasource")]
    public class MindMapDataSource : ComponentBase
    {
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree, so it is null until the first
        /// render; the button handlers dereference it.
        /// </summary>
        SfDiagramWasm Diagram;
        /// <summary>
        /// The layout starts at 40 on both axes, while the number boxes show 30 until the user
        /// changes them.
        /// </summary>
        int HorizontalSpacing = 40;
        int VerticalSpacing = 40;
        /// <summary>
        /// Running position handed to each new node by NodeDefaults; x grows by 100 per node and y
        /// is never advanced there.
        /// </summary>
        private float x = 100;
        private float y = 100;
        /// <summary>
        /// Replaced with a fresh collection for each node, so after a build it holds only the last
        /// node's ports.
        /// </summary>
        public DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
        /// <summary>
        /// Name is the node id and Category names the parent's Name; the root has an empty
        /// Category. The branch value is read only by ConnectorDefaults to choose ports.
        /// </summary>
        public List<HierarchicalDetails> DataSource = new List<HierarchicalDetails>
   {
            new HierarchicalDetails() { Name = "Diagram", Category = "", FillColor = "#659be5",branch=BranchTypes.Root},
            new HierarchicalDetails() { Name = "Layout", Category = "Diagram", FillColor = "#659be5",branch=BranchTypes.Right},
            new HierarchicalDetails() { Name = "Organizational chart", Category = "Diagram", FillColor = "#659be5",branch=BranchTypes.SubLeft },
            new HierarchicalDetails() { Name = "Tree layout", Category = "Layout", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Hierarchical tree", Category = "Organizational chart", FillColor = "#659be5",branch=BranchTypes.SubLeft },
            new HierarchicalDetails() { Name = "Mind map", Category = "Hierarchical tree", FillColor = "#659be5",branch=BranchTypes.SubLeft },
            new HierarchicalDetails() { Name = "Family tree", Category = "Hierarchical tree", FillColor = "#659be5" ,branch=BranchTypes.SubLeft},
            new HierarchicalDetails() { Name = "Management", Category = "Organizational chart", FillColor = "#659be5",branch=BranchTypes.SubLeft},
            new HierarchicalDetails() { Name = "Human resources", Category = "Management",  FillColor = "#659be5",branch=BranchTypes.SubLeft},
            new HierarchicalDetails() { Name = "University", Category = "Management",  FillColor = "#659be5" ,branch=BranchTypes.SubLeft},
            new HierarchicalDetails() { Name = "Business", Category = "Management", FillColor = "#659be5",branch=BranchTypes.SubLeft },
            new HierarchicalDetails() { Name = "Mind maps", Category = "Tree layout", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Family trees", Category = "Tree layout", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Managements", Category = "Mind maps", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Human resourcess", Category = "Mind maps",  FillColor = "#659be5",branch=BranchTypes.SubRight},
            new HierarchicalDetails() { Name = "Universitys", Category = "Human resourcess",  FillColor = "#659be5" ,branch=BranchTypes.SubRight},
            new HierarchicalDetails() { Name = "Businesss", Category = "Human resourcess", FillColor = "#659be5",branch=BranchTypes.SubRight},
        };


        /// <summary>
        /// One record per node: Name and Category give the tree shape, FillColor the node fill, and
        /// branch the side its incoming link attaches to.
        /// </summary>
        public class HierarchicalDetails
        {
            public string? Name { get; set; }
            public string? FillColor { get; set; }
            public string? Category { get; set; }
            public BranchTypes branch { get; set; }
        }

        /// <summary>
        /// Sequence numbers here are fixed literals so Blazor can match frames between renders;
        /// each helper call gets its own number and opens a region.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Floats the properties panel to the right at 20% width.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 80%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 20%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            RenderButton(builder, 3, "Add", EventCallback.Factory.Create<MouseEventArgs>(this, Add));
            RenderButton(builder, 4, "Remove", EventCallback.Factory.Create<MouseEventArgs>(this, Remove));
            RenderButton(builder, 5, "Reset", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
            RenderButton(builder, 6, "Modify", EventCallback.Factory.Create<MouseEventArgs>(this, Modify));
            RenderSpacingInput(builder, 7, "HorizontalSpacing", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeWidthChange));
            RenderSpacingInput(builder, 8, "VerticalSpacing", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeHeightChange));
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "style", "width:70%");
            builder.OpenComponent<SfDiagramWasm>(12);
            builder.AddAttribute(13, "Width", "1000px");
            builder.AddAttribute(14, "Height", "500px");
            builder.AddAttribute(15, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
            builder.AddAttribute(16, "ConnectorDefaults", EventCallback.Factory.Create<IDiagramObject>(this, ConnectorDefaults));
            // Passed as a Func rather than an EventCallback because the diagram needs a return
            // value from it.
            builder.AddAttribute(17, "SetNodeTemplate", new Func<IDiagramObject, ICommonElement>(SetTemplate));
            // Runs again on each render of this component, so the current DataSource and spacing
            // fields reach the child components.
            builder.AddAttribute(18, "ChildContent", (RenderFragment)RenderDiagramSettings);
            builder.AddComponentReferenceCapture(19, reference => Diagram = (SfDiagramWasm)reference);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// Diagram data source, scroll and layout settings.
        private void RenderDiagramSettings(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DataSourceSettings>(0);
            builder.AddAttribute(1, "DataSource", DataSource);
            // These strings are property names on HierarchicalDetails, so renaming Name or
            // Category breaks the tree links.
            builder.AddAttribute(2, "Id", "Name");
            builder.AddAttribute(3, "ParentId", "Category");
            builder.CloseComponent();

            builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.ScrollSettings>(4);
            builder.CloseComponent();

            builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.Layout>(5);
            builder.AddAttribute(6, "HorizontalSpacing", HorizontalSpacing);
            builder.AddAttribute(7, "VerticalSpacing", VerticalSpacing);
            builder.AddAttribute(8, "Type", LayoutType.MindMap);
            builder.CloseComponent();
        }

        /// <summary>
        /// The region gives the helper its own sequence space, so its 0 to 4 numbers do not clash
        /// across the four calls.
        /// </summary>
        private void RenderButton(RenderTreeBuilder builder, int sequence, string label, EventCallback<MouseEventArgs> onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", label);
            builder.AddAttribute(3, "onclick", onClick);
            builder.CloseElement();
            builder.AddMarkupContent(4, "<br>\r\n    ");
            builder.CloseRegion();
        }

        /// <summary>
        /// Same region scheme as RenderButton, so both boxes can reuse sequence numbers 0 to 8.
        /// </summary>
        private void RenderSpacingInput(RenderTreeBuilder builder, int sequence, string caption, EventCallback<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.AddMarkupContent(0, "<br>\r\n    <b>" + caption + ":</b><br>\r\n    ");
            builder.OpenElement(1, "input");
            builder.AddAttribute(2, "type", "number");
            // The box accepts 30 to 1000 in steps of 10. Its change handler keeps the spacing as it
            // is when the text is not a whole number, such as a cleared box.
            builder.AddAttribute(3, "value", "30");
            builder.AddAttribute(4, "min", "30");
            builder.AddAttribute(5, "max", "1000");
            builder.AddAttribute(6, "step", "10");
            builder.AddAttribute(7, "onchange", onChange);
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n    <br>\r\n");
            builder.CloseRegion();
        }

        /// Node object assignment.
        private void NodeDefaults(IDiagramObject obj)
        {

            Node? node = obj as Node;
            // Example: with x starting at 100, the first three nodes get OffsetX 100, 200 and 300,
            // all at OffsetY 100.
            node.OffsetX = x;
            node.OffsetY = y;
            x += 100;
            var data = node.Data as HierarchicalDetails;
            node.Style.Fill = data.FillColor;
            node.Shape = new BasicShape() { Type = Shapes.Basic, Shape = BasicShapes.Ellipse };
            // A new collection per node keeps nodes from sharing one ports list.
            NodePorts2 = new DiagramObjectCollection<PointPort>();
            var PortLeft = new PointPort
            {
                ID = "left",
                Offset = new Point() { X = 0, Y = 0.5 },
                Height = 10,
                Width = 10
            };
            // Adding order matters: ConnectorDefaults uses Ports[0] as the left port and Ports[1]
            // as the right one.
            NodePorts2.Add(PortLeft);
            var PortRight = new PointPort
            {
                ID = "right",
                Offset = new Point() { X = 1, Y = 0.5 },
                Height = 10,
                Width = 10
            };
            NodePorts2.Add(PortRight);
            node!.Ports = NodePorts2;
            // The node's label is its Name, which is also its id.
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>() { new ShapeAnnotation() { Content = data.Name } };

        }
        /// Connector object assignment.
        private void ConnectorDefaults(IDiagramObject connector)
        {
            (connector as Connector).Type = Segments.Bezier;
            // The diagram is reached through the connector's parent, not the Diagram field.
            var dgm = (connector as Connector).GetParent() as SfDiagramWasm;
            (connector as Connector).SourceDecorator.Shape = DecoratorShapes.None;
            (connector as Connector).TargetDecorator.Shape = DecoratorShapes.None;
            // Endpoints are looked up by id, so both nodes must already exist when connector
            // defaults run.
            var sourceNode = dgm!.GetObject((connector as Connector).SourceID) as Node;
            var targetNode = dgm.GetObject((connector as Connector).TargetID) as Node;
            var data = targetNode!.Data as HierarchicalDetails;
            // Example: "Layout" is Right, so the link leaves "Diagram" by its right port and
            // enters "Layout" on its left. A SubLeft child such as "Organizational chart" gets the
            // mirror. A Root target matches neither branch and keeps its ports unset.
            if (data!.branch == BranchTypes.Right || data.branch == BranchTypes.SubRight)
            {
                (connector as Connector).SourcePortID = sourceNode.Ports[1].ID;
                (connector as Connector).TargetPortID = targetNode.Ports[0].ID;
            }
            else if (data.branch == BranchTypes.Left || data.branch == BranchTypes.SubLeft)
            {
                (connector as Connector).SourcePortID = sourceNode.Ports[0].ID;
                (connector as Connector).TargetPortID = targetNode.Ports[1].ID;
            }
        }
        /// Node Template Assignment
        private ICommonElement SetTemplate(IDiagramObject node)
        {
            // Returns null for every node, so no custom template element is supplied.
            return null!;
        }

        /// <summary>
        /// Appends a SubRight child of "Tree layout" and rebuilds the diagram from the list.
        /// </summary>
        private void Add()
        {
            // Each click appends another entry under "Tree layout": "Radial tree", then
            // "Radial tree 2" and so on, as Name is the node id and must not repeat.
            string name = "Radial tree";
            for (int i = 2; DataSource.Exists(d => d.Name == name); i++) name = "Radial tree " + i;
            DataSource.Add(new HierarchicalDetails() { Name = name, Category = "Tree layout", FillColor = "#659be5", branch = BranchTypes.SubRight });
            // Resetting the offsets before the refresh makes NodeDefaults number positions from
            // 100 again instead of continuing where the last build stopped.
            x = 100;
            y = 100;
            Diagram.RefreshDataSource();
        }
        /// <summary>
        /// Removes the fifth entry while more than four remain. Starting from the initial list, the
        /// first click removes "Hierarchical tree", and the next removes "Mind map", which has
        /// moved into index 4.
        /// </summary>
        private void Remove()
        {
            if (DataSource.Count <= 4)
            {
                return;
            }
            DataSource.Remove(DataSource[4]);
            x = 100;
            y = 100;
            Diagram.RefreshDataSource();
        }
        /// <summary>
        /// Replaces DataSource with a fresh ten-entry list and moves the starting offset to 200.
        /// RefreshDataSource is not called; the new list reaches DataSourceSettings on the
        /// re-render Blazor runs after this handler.
        /// </summary>
        private async Task Reset()
        {
            x = 200;
            y = 200;

            DataSource = new List<HierarchicalDetails>
            {
            new HierarchicalDetails() { Name = "Diagram", Category = "", FillColor = "#659be5",branch=BranchTypes.Root},
            new HierarchicalDetails() { Name = "Layout", Category = "Diagram", FillColor = "#659be5",branch=BranchTypes.Right},
            new HierarchicalDetails() { Name = "Organizational chart", Category = "Diagram", FillColor = "#659be5",branch=BranchTypes.Left },
            new HierarchicalDetails() { Name = "Tree layout", Category = "Layout", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Hierarchical tree", Category = "Organizational chart", FillColor = "#659be5",branch=BranchTypes.SubLeft },
            new HierarchicalDetails() { Name = "Mind map", Category = "Hierarchical tree", FillColor = "#659be5",branch=BranchTypes.SubLeft },
            new HierarchicalDetails() { Name = "Family tree", Category = "Hierarchical tree", FillColor = "#659be5" ,branch=BranchTypes.SubLeft},
            new HierarchicalDetails() { Name = "Business", Category = "#Management", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Mind maps", Category = "Tree layout", FillColor = "#659be5",branch=BranchTypes.SubRight },
            new HierarchicalDetails() { Name = "Family trees", Category = "Tree layout", FillColor = "#659be5",branch=BranchTypes.SubRight },
            };
        }
        /// <summary>
        /// Colours the root red; the change shows because NodeDefaults reads FillColor again when
        /// the refresh rebuilds the nodes.
        /// </summary>
        private async Task Modify()
        {
            x = 100;
            y = 100;
            DataSource[0].FillColor = "red";
            await Diagram.RefreshDataSource();
        }
        private void NodeWidthChange(ChangeEventArgs args)
        {
            // Parsed with the invariant culture and only an optional sign allowed, so "50" gives
            // 50 while "50.5" or "1,000" fail and return early.
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            // Only the field is stored here. The layout gets it through RenderDiagramSettings. A
            // cleared or non-numeric value leaves the spacing as it is.
            HorizontalSpacing = value;
        }
        /// <summary>
        /// Same parsing as NodeWidthChange, but the value goes to VerticalSpacing.
        /// </summary>
        private void NodeHeightChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            VerticalSpacing = value;
        }
    }
}
