using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.Diagrams.Wasm.Internal;
using Microsoft.AspNetCore.Components;
using System;

namespace WasmNativeImplementation.Pages.Layout
{
    [Route("/OrgChartRows")]
    public partial class OrgChartRows 
    {
        private SfDiagramWasm diagram;
        #region fields
        /// <summary>
        /// Margins of 50 on each side, in diagram units, kept around the laid-out tree.
        /// </summary>
        private double top = 50;
        private double bottom = 50;
        private double right = 50;
        private double left = 50;
        private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Auto;
        private VerticalAlignment verticalAlignment = VerticalAlignment.Auto;
        private int HorizontalSpacing = 30;
        private int VerticalSpacing = 30;
        private SubTreeOrientation subTreeOrientation = SubTreeOrientation.Horizontal;
        private LayoutOrientation oreintation;
        /// <summary>
        /// Row count that GetLayoutInfo applies to subtrees without their own subtrees;
        /// OnRowsChanged changes it and re-runs the layout.
        /// </summary>
        private int rows = 2;
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        private string pattern;
        private SubTreeAlignments subTreeAlignment;
        #endregion

        /// <summary>
        /// Starts with one parent-child pair: node0 connected to node1.
        /// </summary>
        protected override void OnInitialized()
        {
            Node node = new Node()
            {
                ID = "node0"
            };
            nodes.Add(node);
            Node node1 = new Node()
            {
                ID = "node1"
            };
            nodes.Add(node1);
            Connector connector = new Connector()
            {
                SourceID = "node0",
                TargetID = "node1"
            };
            connectors.Add(connector);
        }
        /// <summary>
        /// Layout callback: when options.HasSubTree is false, it arranges that subtree balanced and
        /// vertical across the current rows value; other subtrees keep the options they were given.
        /// </summary>
        private TreeInfo GetLayoutInfo(IDiagramObject obj, TreeInfo options)
        {
            if (!options.HasSubTree)
            {
                options.Type = SubTreeAlignments.Balanced;
                options.Orientation = SubTreeOrientation.Vertical;
                options.Rows = rows;
            }
            return options;
        }
        /// <summary>
        /// Gives every node a 150 by 50 size, so no node in OnInitialized or AddNode sets a size
        /// itself.
        /// </summary>
        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            node.Width = 150;
            node.Height = 50;
        }
        /// <summary>
        /// Draws each connector as orthogonal segments with no arrowhead at the target.
        /// </summary>
        private void ConnectorDefaults(IDiagramObject connector)
        {
            (connector as Connector).Type = Segments.Orthogonal;
            (connector as Connector).TargetDecorator.Shape = DecoratorShapes.None;
        }
        private async System.Threading.Tasks.Task OnRowsChanged(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // Only "0", "2", "3" and "4" change rows; any other value keeps the current count, but
            // the layout still runs again.
            switch (args.Value.ToString())
            {
                case "0":
                    rows = 0;
                    break;
                case "2":
                    rows = 2;
                    break;
                case "3":
                    rows = 3;
                    break;
                case "4":
                    rows = 4;
                    break;
                default: break;
            }
            await diagram.DoLayout();
        }
        private async System.Threading.Tasks.Task AddNode()
        {
            // The ID comes from the count before adding, so with three nodes the new one is
            // "node3"; IDs stay unique only while no node is removed.
            Node node = new Node()
            {
                ID = "node" + nodes.Count.ToString()
            };
            nodes.Add(node);
            if(nodes.Count>1)
            {
                // Every added node links to node0, so the root gains another direct child and
                // GetLayoutInfo's row setting spreads them out.
                Connector cn = new Connector()
                {
                    SourceID = "node0",
                    TargetID = node.ID
                };
                connectors.Add(cn);
            }
            await diagram.DoLayout();
        }
    }
}
