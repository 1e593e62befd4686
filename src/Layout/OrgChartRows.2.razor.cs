/*
 * Renders a page with a diagram and a side panel, and lays out an organizational chart whose
 * leaf-level children can be arranged in a chosen number of rows. OnInitialized seeds a root and
 * one child into the node and connector collections, which BuildRenderTree hands to the diagram.
 * GetLayoutInfo is called by the layout and reads the shared rows field. The row dropdown and the
 * AddNode button change that field or the collections, then call DoLayout through the captured
 * diagram reference so the chart is arranged again.
 */
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using System;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.Diagrams.Wasm.Internal;

namespace WasmNativeImplementation.Pages.layout
{
    public class OrgChartRows: ComponentBase
    {
        
        #region Layout margin

        /// <summary>
        /// Margins passed to the LayoutMargin child on each render, so changes take effect on the
        /// next render.
        /// </summary>
        double top = 50.0;
        
        double bottom = 50.0;

        double right = 50.0;

        double left = 50.0;
        #endregion

        private SfDiagramWasm diagram;

       #region Alignment

    HorizontalAlignment horizontalAlignment = HorizontalAlignment.Auto;

    VerticalAlignment verticalAlignment = VerticalAlignment.Auto;

    int HorizontalSpacing = 30;

    int VerticalSpacing = 30;

        SubTreeOrientation subTreeOrientation = SubTreeOrientation.Horizontal;

        LayoutOrientation oreintation;
        #endregion
        /// <summary>
        /// Row count applied by GetLayoutInfo; starts at 2 to match the second dropdown option.
        /// </summary>
        int rows = 2;

        SubTreeAlignments subTreeAlignment;
        string pattern;

        /// <summary>
        /// These collections are shared with the diagram component, so items added here appear in
        /// it on the next layout.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

        #region Page layout

        /// <summary>
        /// Values offered by the row dropdown; OnRowsChanged recognises exactly these strings.
        /// </summary>
        private static readonly string[] rowOptions = { "0", "2", "3", "4" };

        /// <summary>
        /// Sequence numbers are fixed per source position, so every loop iteration reuses 19 to 21
        /// and the renderer tells the options apart by order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.OpenElement(3, "table");

            builder.OpenElement(4, "tr");
            builder.OpenElement(5, "td");
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddNode));
            builder.AddContent(8, "AddNode");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(9, "tr");
            builder.AddMarkupContent(10, "<td>\r\n                <b> Rows Node </b>\r\n            </td>\r\n            ");
            builder.OpenElement(11, "td");
            builder.OpenElement(12, "select");
            builder.AddAttribute(13, "id", "selectionOption");
            builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnRowsChanged));
            builder.OpenElement(15, "option");
            // A disabled, preselected placeholder shows "Rows" without being selectable as a
            // value.
            builder.AddAttribute(16, "disabled", true);
            builder.AddAttribute(17, "selected", true);
            builder.AddContent(18, "Rows");
            builder.CloseElement();
            foreach (string option in rowOptions)
            {
                builder.OpenElement(19, "option");
                builder.AddAttribute(20, "value", option);
                // Only the label of "0" gets a trailing space; its value stays "0", so
                // OnRowsChanged still matches it.
                builder.AddContent(21, option == "0" ? "0 " : option);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(24);
            builder.AddAttribute(25, "ID", "diagram");
            builder.AddAttribute(26, "Width", "900px");
            builder.AddAttribute(27, "Height", "800px");
            builder.AddAttribute(28, "Nodes", nodes);
            builder.AddAttribute(29, "Connectors", connectors);
            // NodeDefaults and ConnectorDefaults are passed as callbacks that set size, segment
            // type and decorator on each diagram object.
            builder.AddAttribute(30, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
            builder.AddAttribute(31, "ConnectorDefaults", EventCallback.Factory.Create<IDiagramObject>(this, ConnectorDefaults));
            builder.AddAttribute(32, "ChildContent", (RenderFragment)(diagramContent =>
            {
                diagramContent.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.Layout>(33);
                diagramContent.AddAttribute(34, "Type", LayoutType.OrganizationalChart);
                // The layout calls this delegate for each node to adjust its subtree settings.
                diagramContent.AddAttribute(35, "GetLayoutInfo", new Func<IDiagramObject, TreeInfo, TreeInfo>(GetLayoutInfo));
                diagramContent.AddAttribute(36, "HorizontalSpacing", HorizontalSpacing);
                // Each Changed callback writes the diagram's value back into the matching field,
                // keeping the two-way binding in step.
                diagramContent.AddAttribute(37, "HorizontalSpacingChanged", EventCallback.Factory.Create<int>(this, value => HorizontalSpacing = value));
                diagramContent.AddAttribute(38, "Orientation", oreintation);
                diagramContent.AddAttribute(39, "OrientationChanged", EventCallback.Factory.Create<LayoutOrientation>(this, value => oreintation = value));
                diagramContent.AddAttribute(40, "VerticalSpacing", VerticalSpacing);
                diagramContent.AddAttribute(41, "VerticalSpacingChanged", EventCallback.Factory.Create<int>(this, value => VerticalSpacing = value));
                diagramContent.AddAttribute(42, "HorizontalAlignment", horizontalAlignment);
                diagramContent.AddAttribute(43, "HorizontalAlignmentChanged", EventCallback.Factory.Create<HorizontalAlignment>(this, value => horizontalAlignment = value));
                diagramContent.AddAttribute(44, "VerticalAlignment", verticalAlignment);
                diagramContent.AddAttribute(45, "VerticalAlignmentChanged", EventCallback.Factory.Create<VerticalAlignment>(this, value => verticalAlignment = value));
                diagramContent.AddAttribute(46, "ChildContent", (RenderFragment)(layoutContent =>
                {
                    layoutContent.OpenComponent<LayoutMargin>(47);
                    layoutContent.AddAttribute(48, "Top", top);
                    layoutContent.AddAttribute(49, "Bottom", bottom);
                    layoutContent.AddAttribute(50, "Right", right);
                    layoutContent.AddAttribute(51, "Left", left);
                    layoutContent.CloseComponent();
                }));
                diagramContent.CloseComponent();
                diagramContent.OpenComponent<SnapSettings>(52);
                diagramContent.CloseComponent();
            }));
            // The reference is set once the diagram renders; OnRowsChanged and AddNode need it to
            // call DoLayout.
            builder.AddComponentReferenceCapture(53, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Node IDs follow "node" plus the node's index, which AddNode relies on when naming new
        /// nodes.
        /// </summary>
        protected override void OnInitialized()
        {
            Node sourceNode = new Node()
            {
                ID = "node0"
            };
            nodes.Add(sourceNode);

            Node node = new Node()
            {
                ID = "node1"
            };
            nodes.Add(node);

            Connector connector = new Connector()
            {
                SourceID = "node0",
                TargetID = "node1"
            };
            connectors.Add(connector);
        }

        #endregion
        #region GetLayoutInfo

        /// <summary>
        /// When options.HasSubTree is false, the node gets a balanced, vertical arrangement with
        /// the current rows value. Example: with the seeded node0 and node1 and rows at 2, node0 is
        /// set to Balanced, Vertical, Rows 2. Options for other nodes are returned unchanged.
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
        #endregion
        
        #region Set default properties to nodes
        /// <summary>
        /// Every node gets a fixed 150 by 50 size, whatever its ID.
        /// </summary>
        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            node.Width = 150;
            node.Height = 50;
        }
        #endregion

        /// <summary>
        /// Connectors are drawn orthogonally with an arrow at the target end.
        /// </summary>
        private void ConnectorDefaults(IDiagramObject connector)
        {
            (connector as Connector).Type = Segments.Orthogonal;
            (connector as Connector).TargetDecorator.Shape = DecoratorShapes.Arrow;
        }

        #region Rows Node
        /// <summary>
        /// Maps the selected text to the rows field, then runs the layout again so GetLayoutInfo
        /// reads the new value.
        /// </summary>
        private async Task OnRowsChanged(ChangeEventArgs args)
        {
            // A value outside the four cases leaves rows as it was, but the layout still runs.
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
            }
            await diagram.DoLayout();
        }
        #endregion

        /// <summary>
        /// Names the node from the count before adding it, so with node0 and node1 present the new
        /// node becomes node2.
        /// </summary>
        private async Task AddNode()
        {
            Node newChild = new Node()
            {
                ID = "node" + nodes.Count.ToString(),
            };

            nodes.Add(newChild);

            // After the add, the count is 1 only if the collection was empty, in which case the
            // new node is node0 and a connector would point to itself.
            if (nodes.Count > 1)
            {
                Connector connector = new Connector()
                {
                    SourceID = "node0",
                    TargetID = newChild.ID
                };
                connectors.Add(connector);
            }
            // Runs the layout so the new node is placed alongside the existing children of node0.
            await diagram.DoLayout();
        }
    }
}
