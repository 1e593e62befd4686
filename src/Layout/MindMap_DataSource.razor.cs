/*
 * Drives a mind-map diagram from a flat list of entries, where each entry's Category holds the
 * Name of its parent. NodeDefaults gives each node a position, colour, rounded shape, label, and a
 * left and a right port. ConnectorDefaults then chooses which of those ports each connector joins,
 * based on the child entry's branch, so it depends on the port order that NodeDefaults creates.
 * The x and y fields are shared placement counters: NodeDefaults advances them, and Add, Remove,
 * Modify and Reset set them back. Add, Remove and Modify edit DataSource and then ask the diagram
 * to refresh, while the two change handlers parse spacing values from input events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Net.Http;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Components.Routing;

namespace WasmNativeImplementation.Pages.layout
{
    public partial class MindMapDataSource : ComponentBase
    {
        /// <summary>
        /// Both spacings start at 40 and are changed only through NodeWidthChange and
        /// NodeHeightChange.
        /// </summary>
        private int HorizontalSpacing = 40;
        private int VerticalSpacing = 40;
        /// <summary>
        /// Placement counters read by NodeDefaults. Only x moves between nodes, so y stays at
        /// whatever value was last set.
        /// </summary>
        float x = 100,y = 100;
        /// <summary>
        /// Replaced with a fresh collection on every NodeDefaults call, so each node gets its own
        /// ports, and this field is left holding the ports of the last node processed.
        /// </summary>
        public DiagramObjectCollection<PointPort> NodePorts2 = new DiagramObjectCollection<PointPort>();
        /// <summary>
        /// Seventeen entries form one tree through Category. For example, Tree layout names Layout
        /// as its parent, and Layout names Diagram, the only entry with an empty Category.
        /// </summary>
        public List<HierarchicalDetails> DataSource = new List<HierarchicalDetails>() {
                            new HierarchicalDetails() { Name= "Diagram", Category="", FillColor="#659be5", branch= BranchTypes.Root},
                            new HierarchicalDetails() { Name= "Layout", Category = "Diagram", FillColor="#659be5", branch = BranchTypes.Right },
                            new HierarchicalDetails() { Name= "Organizational chart", Category = "Diagram", FillColor="#659be5", branch= BranchTypes.SubLeft },
                            new HierarchicalDetails() { Name= "Tree layout", Category = "Layout", FillColor="#659be5", branch= BranchTypes.SubRight },
                            new HierarchicalDetails() { Name= "Hierarchical tree", Category = "Organizational chart", FillColor="#659be5", branch= BranchTypes.SubLeft },
                            new HierarchicalDetails() { Name= "Mind map", Category = "Hierarchical tree", FillColor="#659be5", branch= BranchTypes.SubLeft },
                            new HierarchicalDetails() { Name= "Family tree", Category = "Hierarchical tree", FillColor="#659be5", branch = BranchTypes.SubLeft },
                            { new HierarchicalDetails() { Name= "Management", Category="Organizational chart", FillColor="#659be5", branch= BranchTypes.SubLeft } },
                            { new HierarchicalDetails() { Name= "Human resources", Category="Management", FillColor="#659be5", branch= BranchTypes.SubLeft } },
                            { new HierarchicalDetails() { Name= "University", Category="Management", FillColor="#659be5", branch= BranchTypes.SubLeft } },
                            { new HierarchicalDetails() { Name= "Business", Category="Management", FillColor="#659be5", branch= BranchTypes.SubLeft } },
                            { new HierarchicalDetails() { Name= "Mind maps", Category="Tree layout", FillColor="#659be5", branch= BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Family trees", Category="Tree layout" , FillColor="#659be5", branch= BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Managements", Category="Mind maps" , FillColor="#659be5", branch= BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Human resourcess", Category="Mind maps", FillColor="#659be5", branch= BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Universitys", Category="Human resourcess", FillColor="#659be5", branch = BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Businesss", Category="Human resourcess", FillColor="#659be5", branch = BranchTypes.SubRight } }

                        };

        /// <summary>
        /// One row of the data source. Category links to the parent's Name, and branch decides the
        /// port pairing in ConnectorDefaults.
        /// </summary>
        public class HierarchicalDetails
        {
            public string Name { get; set; }
            public string FillColor { get; set; }
            public string Category { get; set; }
            public BranchTypes branch { get; set; }
        }

        /// <summary>
        /// Used by Add, Remove and Modify to refresh the diagram after DataSource changes.
        /// </summary>
        SfDiagramWasm Diagram;

        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            // The node is placed at the current counters, and x then moves on by 100. With the
            // counters at 100,100, the first node sits at (100,100), the second at (200,100) and
            // the third at (300,100).
            node.OffsetX = x; node.OffsetY = y; x += 100;
            HierarchicalDetails data =  node.Data as HierarchicalDetails;
            node.Style.Fill = data.FillColor;
            node.Shape = new BasicShape { Type = Shapes.Basic, Shape = BasicShapes.RoundedRectangle };
            NodePorts2 = new DiagramObjectCollection<PointPort>();
            // Ports are added left first, then right, so Ports[0] is the left side (X = 0) and
            // Ports[1] is the right side (X = 1). ConnectorDefaults indexes them in that order.
            PointPort leftPort = new PointPort { ID = "left", Offset = new Point() { X = 0, Y = 0.5,  }, Height = 10, Width = 10 };
            NodePorts2.Add(leftPort);
            PointPort rightPort = new PointPort { ID = "right", Offset = new Point() { X = 1, Y = 0.5 }, Height = 10, Width = 10 };
            NodePorts2.Add(rightPort);
            node.Ports = NodePorts2;
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>() { new ShapeAnnotation { Content = data.Name } };
        }
        private void ConnectorDefaults(IDiagramObject connector)
        {
            (connector as Connector).Type = Segments.Orthogonal;
            // The parent diagram is needed to turn the connector's SourceID and TargetID into node
            // objects.
            SfDiagramWasm diagram = (connector as Connector).GetParent() as SfDiagramWasm;
            (connector as Connector).SourceDecorator.Shape = DecoratorShapes.OpenArrow;
            (connector as Connector).TargetDecorator.Shape = DecoratorShapes.OpenArrow;
            Node sourceNode = diagram.GetObject((connector as Connector).SourceID) as Node;
            Node targetNode = diagram.GetObject((connector as Connector).TargetID) as Node;
            var data = targetNode.Data as HierarchicalDetails;
            // The child's branch sets the direction. For Right or SubRight, the connector runs
            // from the parent's right port to the child's left port. For Left or SubLeft, it runs
            // from the parent's left port to the child's right port. For any other branch, such as
            // Root, the ports are left unset.
            if (data.branch == BranchTypes.Right || data.branch == BranchTypes.SubRight)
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
        private ICommonElement SetTemplate(IDiagramObject node)
        {
            return null;
        }
        private void Add()
        {
            // Name is the Id field, so pressing Add again adds an entry with the next free Name,
            // "Radial tree 2", then "Radial tree 3" and so on.
            string name = "Radial tree";
            for (int i = 2; DataSource.Exists(d => d.Name == name); i++) name = "Radial tree " + i;
            DataSource.Add(new HierarchicalDetails() { Name = name, Category = "Tree layout", FillColor = "#659be5", branch = BranchTypes.SubRight });
            // Puts the placement counters back, so the next NodeDefaults placement starts at
            // 100,100 instead of continuing from the last node.
            x = 100; y = 100;
            Diagram.RefreshDataSource();
        }
        private void Remove()
{
            // This removes the fifth entry, so it needs at least five items in the list. With
            // fewer, the first four entries stay and nothing is removed.
            if (DataSource.Count <= 4) return;
            // In the initial list, index 4 is Hierarchical tree. The item is removed by reference,
            // so the entry at that index is the one taken out.
            DataSource.Remove(DataSource[4]);
            x = 100; y = 100;
            Diagram.RefreshDataSource();
}
        private async Task Reset()
        {
            // Here the counters restart at 200,200 rather than 100,100.
            x = 200; y = 200;
            // A new ten-entry list replaces DataSource instead of editing the old one. In this
            // list Organizational chart has branch Left, which uses the same left-to-right port
            // pairing in ConnectorDefaults as SubLeft.
            DataSource = new List<HierarchicalDetails>() {
                            new HierarchicalDetails() { Name= "Diagram", Category="", FillColor="#659be5", branch= BranchTypes.Root},
                            new HierarchicalDetails() { Name= "Layout", Category = "Diagram", FillColor="#659be5", branch = BranchTypes.Right },
                            new HierarchicalDetails() { Name= "Organizational chart", Category = "Diagram", FillColor="#659be5", branch= BranchTypes.Left },
                            new HierarchicalDetails() { Name= "Tree layout", Category = "Layout", FillColor="#659be5", branch= BranchTypes.SubRight },
                            new HierarchicalDetails() { Name= "Hierarchical tree", Category = "Organizational chart", FillColor="#659be5", branch= BranchTypes.SubLeft },
                            new HierarchicalDetails() { Name= "Mind map", Category = "Hierarchical tree", FillColor="#659be5", branch= BranchTypes.SubLeft },
                            new HierarchicalDetails() { Name= "Family tree", Category = "Hierarchical tree", FillColor="#659be5", branch = BranchTypes.SubLeft },
                            { new HierarchicalDetails() { Name= "Business", Category="#Management", FillColor="#659be5", branch= BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Mind maps", Category="Tree layout", FillColor="#659be5", branch= BranchTypes.SubRight } },
                            { new HierarchicalDetails() { Name= "Family trees", Category="Tree layout" , FillColor="#659be5", branch= BranchTypes.SubRight } }

                        };

        }
        private async Task Modify()
        {
            x = 100; y = 100;
            // Index 0 is the root entry Diagram in both the initial and the Reset lists. Add only
            // appends and Remove only takes index 4, so this always recolours the root.
            DataSource[0].FillColor = "red";
            await Diagram.RefreshDataSource();
        }
        private void NodeWidthChange(ChangeEventArgs args)
        {
            // The value arrives as text. Text that is not a whole number, such as a cleared box,
            // leaves the spacing as it is. The min and max on the input are enforced only by the
            // browser control, not here.
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int width)) return;
            // NumberStyles.Integer accepts surrounding spaces and a leading sign, so " 60" sets
            // the spacing to 60 and "-5" sets it to -5.
            this.HorizontalSpacing = width;
        }
        private void NodeHeightChange(ChangeEventArgs args)
        {
            // The same parsing rules as for the width apply. A value such as "3.5" is not an
            // integer, so it fails and the vertical spacing keeps its current value.
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int height)) return;
            this.VerticalSpacing = height;
        }

    }
}
