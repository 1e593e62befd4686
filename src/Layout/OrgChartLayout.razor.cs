/*
 * Renders a page with a table of drop-down and number controls beside an organizational-chart
 * diagram built from a fixed list of hierarchical records. Each control's change handler writes a
 * private field. Those fields reach the diagram as parameters of the Layout and LayoutMargin
 * components on the next render. GetLayoutInfo is handed to the layout as a callback and reads the
 * rows, pattern and sub-tree fields to reshape each sub tree, so the handlers that change those
 * fields call DoLayout on the captured diagram right after. NodeDefaults and ConnectorDefaults
 * style nodes and connectors as the diagram creates them from the data.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.Diagrams.Wasm.Internal;
using System.Collections.Generic;
using System;
using System.Globalization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Runtime.CompilerServices;
using Microsoft.JSInterop;

namespace WasmNativeImplementation.Pages.layout
{
    /// <summary>
    /// Represents the OrgChart layout.
    /// </summary>
    [Route("/OrgChartLayout")]
    public class OrgChartLayout : ComponentBase
    {
        #region Private Field

        /// <summary>
        /// Set by the component reference capture while rendering; the event handlers dereference
        /// it, so they assume the diagram has rendered once.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Margins handed to LayoutMargin in BuildLayoutMargin; they are doubles, though the margin
        /// handlers only ever store whole numbers.
        /// </summary>
        private double top = 50, bottom = 50, right = 50, left = 50;
        /// <summary>
        /// Until the Orientation select raises a change event, the chart is laid out bottom to top.
        /// </summary>
        private LayoutOrientation oreintation = LayoutOrientation.BottomToTop;
        private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Auto;
        private VerticalAlignment verticalAlignment = VerticalAlignment.Auto;
        /// <summary>
        /// Starts at 30, matching the initial value and the minimum of the spacing number inputs
        /// built in AddSpacingRow.
        /// </summary>
        private int HorizontalSpacing = 30;
        private int VerticalSpacing = 30;
        /// <summary>
        /// Left at its enum default until a subtree pattern is chosen; GetLayoutInfo applies it to
        /// nodes without a sub tree whenever rows is 0.
        /// </summary>
        private SubTreeAlignments subTreeAlignment;
        private SubTreeOrientation subTreeOrientation = SubTreeOrientation.Vertical;
        /// <summary>
        /// Last chosen pattern value; GetLayoutInfo checks it for Pattern3Select and
        /// Pattern4Select.
        /// </summary>
        private string pattern;
        /// <summary>
        /// ID handed to the layout as its fixed node, or null when none is chosen; a non-null value
        /// also means the node at fixedNodeIndex currently carries the red highlight.
        /// </summary>
        private string FixedNode;
        /// <summary>
        /// Index and saved stroke of the highlighted node, kept so OnFixedNode can give it back its
        /// own look when another choice is made.
        /// </summary>
        private int fixedNodeIndex;
        private double fixedNodeStrokeWidth = 5;
        private string fixedNodeStrokeColor = "Red";
        /// <summary>
        /// 0 means no row arrangement; 2, 3 or 4 makes GetLayoutInfo arrange each node without a
        /// sub tree into that many rows.
        /// </summary>
        private int rows;

        #endregion

        /// <summary>
        /// Flat records linked into a tree by DataSourceSettings: Manager holds the parent's Id,
        /// and the root "parent" has none. Record "11" is the first listed under "1", the General
        /// Manager node that GetLayoutInfo gives an assistant.
        /// </summary>
        public List<HierarchicalDetails> DataSource = new List<HierarchicalDetails>
    {
         new HierarchicalDetails(){ Id = "parent", Role = "Board", Color = "#71AF17" },
            new HierarchicalDetails(){ Id = "1",Role= "General Manager",Manager="parent",ChartType="right",Color = "#71AF17"},
               new HierarchicalDetails(){ Id = "11",Role= "Assistant Manager",Manager="1", Color = "#71AF17"},
            new HierarchicalDetails(){ Id = "2",Role= "Human Resource Manager",Manager="1",ChartType="right", Color = "#1859B7"},
               new HierarchicalDetails(){ Id = "3",Role= "Trainers",Manager="2",Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "4",Role= "Recruiting Team",Manager="2", Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "5",Role= "Finance Asst. Manager",Manager="2", Color = "#2E95D8"},
            new HierarchicalDetails(){ Id = "6",Role= "Design Manager",Manager="1",ChartType="right",Color = "#1859B7"},
               new HierarchicalDetails(){ Id = "7",Role= "Design Supervisor",Manager="6", Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "8",Role= "Development Supervisor",Manager="6",Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "9",  Role= "Drafting Supervisor",Manager="6",Color = "#2E95D8"},
            new HierarchicalDetails(){ Id = "10",Role= "Operation Manager",Manager="1",ChartType="right", Color = "#1859B7"},
               new HierarchicalDetails(){ Id = "13",Role= "Statistic Department",Manager="10", Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "12",Role= "Logistic Department",Manager="10", Color = "#2E95D8"},
            new HierarchicalDetails(){ Id = "16",Role= "Marketing Manager",Manager="1",ChartType="right", Color = "#1859B7"},
               new HierarchicalDetails(){ Id = "17",Role= "Oversea sales Manager",Manager="16", Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "18",Role= "Petroleum Manager",Manager="16",Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "20",Role= "Service Dept. Manager",Manager="16",Color = "#2E95D8"},
               new HierarchicalDetails(){ Id = "21",Role= "Quality Department",Manager="16",Color = "#2E95D8"},
        };

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Inline styles put the diagram on the left at 70% width and the control table on the
            // right at 25%.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.OpenElement(3, "table");
            // Each row takes its own outer sequence number, 4 to 11, and the helpers open a region
            // with it, so the small inner sequence numbers they reuse never clash between rows.
            AddSelectRow(builder, 4, " Fixed Node ", OnFixedNode, "FixedNode",
                ("Null", "Null "), ("Node1", "Node1 "), ("Node2", "Node2"), ("Node3", "Node3"), ("Node4", "Node4"));
            AddSelectRow(builder, 5, " Orientation ", OnOrientationChanged, "Orientation",
                ("topToBottom", "Top to Bottom "), ("bottomToTop", "Bottom to top"), ("rightToLeft", "Right to left"), ("leftToRight", "Left to right"));
            // Option values reuse the orientation keys; the horizontal handler maps them to
            // alignments, for example "bottomToTop" becomes Left, which matches the shown text.
            AddSelectRow(builder, 6, " Horizontal Alignment ", horizontal, "HorizontalAlignment",
                ("topToBottom", "Auto"), ("bottomToTop", "Left"), ("rightToLeft", "Right"), ("leftToRight", "Center"));
            // Mapped by the vertical handler: "topToBottom" to Top, "bottomToTop" to Auto and
            // "rightToLeft" to Center.
            AddSelectRow(builder, 7, " Vertical Alignment ", vertical, "VerticalAlignment",
                ("topToBottom", "Top"), ("bottomToTop", "Auto"), ("rightToLeft", "Center"));
            // Each pattern is turned into a sub tree orientation and alignment by the
            // SubtreeAlignment handler.
            AddSelectRow(builder, 8, " Subtree Alignment ", SubtreeAlignment, "SubtreeAlignment",
                ("Pattern1Select", "Pattern1Select"), ("Pattern2Select", "Pattern2Select"), ("Pattern3Select", "Pattern3Select"),
                ("Pattern4Select", "Pattern4Select"), ("Pattern5Select", "Pattern5Select"), ("Pattern6Select", "Pattern6Select"),
                ("Pattern7Select", "Pattern7Select"), ("Pattern8Select", "Pattern8Select"), ("Pattern9Select", "Pattern9Select"));
            AddSpacingRow(builder, 9, "HorizontalSpacing:", NodeWidthChange);
            AddSpacingRow(builder, 10, "VerticalSpacing:", NodeHeightChange);
            // Parsed by OnRowsChanged; "0" turns the row arrangement off.
            AddSelectRow(builder, 11, " Rows Node ", OnRowsChanged, "Rows",
                ("0", "0 "), ("2", "2"), ("3", "3"), ("4", "4"));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "id", "diagram-space");
            builder.OpenComponent<SfDiagramWasm>(14);
            builder.AddAttribute(15, "ID", "diagram");
            builder.AddAttribute(16, "Width", "900px");
            builder.AddAttribute(17, "Height", "800px");
            // The diagram calls these callbacks for the nodes and connectors it creates, which is
            // how the generated chart gets its size, colours and line style.
            builder.AddAttribute(18, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
            builder.AddAttribute(19, "ConnectorDefaults", EventCallback.Factory.Create<IDiagramObject>(this, ConnectorDefaults));
            builder.AddAttribute(20, "ChildContent", (RenderFragment)BuildDiagramContent);
            // Stores the rendered diagram instance so the handlers can reach its nodes and call
            // DoLayout.
            builder.AddComponentReferenceCapture(21, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void BuildDiagramContent(RenderTreeBuilder builder)
        {
            // Builds one node per record, joining each record's Manager value to another record's
            // Id.
            builder.OpenComponent<DataSourceSettings>(0);
            builder.AddAttribute(1, "DataSource", DataSource);
            builder.AddAttribute(2, "Id", "Id");
            builder.AddAttribute(3, "ParentId", "Manager");
            builder.CloseComponent();

            builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.Layout>(4);
            builder.AddAttribute(5, "Type", LayoutType.OrganizationalChart);
            // null leaves no node fixed; otherwise this is the node ID set in OnFixedNode.
            builder.AddAttribute(6, "FixedNode", FixedNode);
            // The layout calls this for the nodes it arranges, letting the page adjust each sub
            // tree's options.
            builder.AddAttribute(7, "GetLayoutInfo", new Func<IDiagramObject, TreeInfo, TreeInfo>(GetLayoutInfo));
            builder.AddAttribute(8, "HorizontalSpacing", HorizontalSpacing);
            // The Changed callbacks write values reported back by the layout into the same fields,
            // so the next render passes them on instead of resetting them.
            builder.AddAttribute(9, "HorizontalSpacingChanged", EventCallback.Factory.Create<int>(this, (int value) => HorizontalSpacing = value));
            builder.AddAttribute(10, "Orientation", oreintation);
            builder.AddAttribute(11, "OrientationChanged", EventCallback.Factory.Create<LayoutOrientation>(this, (LayoutOrientation value) => oreintation = value));
            builder.AddAttribute(12, "VerticalSpacing", VerticalSpacing);
            builder.AddAttribute(13, "VerticalSpacingChanged", EventCallback.Factory.Create<int>(this, (int value) => VerticalSpacing = value));
            builder.AddAttribute(14, "HorizontalAlignment", horizontalAlignment);
            builder.AddAttribute(15, "HorizontalAlignmentChanged", EventCallback.Factory.Create<HorizontalAlignment>(this, (HorizontalAlignment value) => horizontalAlignment = value));
            builder.AddAttribute(16, "VerticalAlignment", verticalAlignment);
            builder.AddAttribute(17, "VerticalAlignmentChanged", EventCallback.Factory.Create<VerticalAlignment>(this, (VerticalAlignment value) => verticalAlignment = value));
            builder.AddAttribute(18, "ChildContent", (RenderFragment)BuildLayoutMargin);
            builder.CloseComponent();

            builder.OpenComponent<SnapSettings>(19);
            builder.CloseComponent();
        }

        private void BuildLayoutMargin(RenderTreeBuilder builder)
        {
            builder.OpenComponent<LayoutMargin>(0);
            builder.AddAttribute(1, "Top", top);
            builder.AddAttribute(2, "Bottom", bottom);
            builder.AddAttribute(3, "Right", right);
            builder.AddAttribute(4, "Left", left);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a table row with a bold label cell and a select. The disabled, preselected first
        /// option shows the placeholder, so picking any real option, even the first, raises a
        /// change event. The option loop can repeat sequences 10 to 12 on each pass because a
        /// sequence number only has to match its position in the source.
        /// </summary>
        private void AddSelectRow(RenderTreeBuilder builder, int sequence, string label, Action<ChangeEventArgs> onChange, string placeholder, params (string Value, string Text)[] options)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "tr");
            builder.AddMarkupContent(1, "<td><b>" + label + "</b></td>");
            builder.OpenElement(2, "td");
            builder.OpenElement(3, "select");
            builder.AddAttribute(4, "id", "selectionOption");
            // Using this component as the EventCallback receiver makes it re-render after the
            // handler runs, which is how field changes reach the diagram's parameters.
            builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.OpenElement(6, "option");
            builder.AddAttribute(7, "disabled", true);
            builder.AddAttribute(8, "selected", true);
            builder.AddContent(9, placeholder);
            builder.CloseElement();
            foreach (var option in options)
            {
                builder.OpenElement(10, "option");
                builder.AddAttribute(11, "value", option.Value);
                builder.AddContent(12, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds a row with a number input that starts at 30 and is limited in the browser to 30
        /// through 1000 in steps of 10.
        /// </summary>
        private void AddSpacingRow(RenderTreeBuilder builder, int sequence, string label, Action<ChangeEventArgs> onChange)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "tr");
            builder.AddMarkupContent(1, "<td><b>" + label + "</b></td>");
            builder.OpenElement(2, "td");
            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "type", "number");
            builder.AddAttribute(5, "value", "30");
            builder.AddAttribute(6, "min", "30");
            builder.AddAttribute(7, "max", "1000");
            builder.AddAttribute(8, "step", "10");
            builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        #endregion

        #region Layout
        /// <summary>
        /// Generates the layout info of each sub tree.
        /// </summary>
        /// <param name="obj">Node object for which sub tree has to be generated.</param>
        /// <param name="options">Sub tree layout options.</param>
        /// <returns>Returns the updated layout options.</returns>
        private TreeInfo GetLayoutInfo(IDiagramObject obj, TreeInfo options)
        {
            // Two modes: with rows at 0 the chosen pattern shapes the tree; otherwise every node
            // without a sub tree is arranged into rows and the pattern is not consulted.
            if (rows == 0)
            {
                // Clears any Rows value the options carry, so a rows setting of 0 never arranges
                // nodes into rows.
                if (rows == 0 && options.Rows.HasValue)
                {
                    options.Rows = null;
                }
                // Assumes every laid-out object is a Node whose Data is a HierarchicalDetails;
                // otherwise the dereferences below throw.
                Node node = obj as Node;
                // Patterns 3 and 4 share orientation and alignment with patterns 2 and 5; this -50
                // offset is what sets them apart.
                if (pattern == "Pattern3Select" || pattern == "Pattern4Select")
                {
                    options.Offset = -50;
                }

                HierarchicalDetails emp = node.Data as HierarchicalDetails;
                // Moves the first child of the General Manager node into its assistants list; this
                // expects that node to have at least one child.
                if (emp.Role == "General Manager")
                {
                    options.Assistants.Add(options.Children[0]);
                    options.Children.RemoveAt(0);
                }
                // Only nodes whose options report no sub tree take the chosen pattern; after
                // Pattern8Select, for example, they become Horizontal with Left alignment.
                if (!options.HasSubTree)
                {
                    options.Orientation = subTreeOrientation;
                    options.Type = subTreeAlignment;
                }
            }
            else
            {
                if (!options.HasSubTree)
                {
                    // With rows set to 3, for example, each such node gets a balanced horizontal
                    // arrangement in three rows.
                    options.Type = SubTreeAlignments.Balanced;
                    options.Orientation = SubTreeOrientation.Horizontal;
                    options.Rows = rows;
                }
            }
            // Returns the same options object, modified in place.
            return options;
        }

        #endregion
        #region Event handler
        /// <summary>
        /// Stores the choice for GetLayoutInfo and maps it to an orientation and alignment. An
        /// unlisted value still updates pattern but keeps the previous orientation and alignment.
        /// </summary>
        private void SubtreeAlignment(ChangeEventArgs args)
        {
            string selectedValue = args.Value.ToString();
            pattern = selectedValue;
            switch (selectedValue)
            {
                case "Pattern1Select":
                    subTreeOrientation = SubTreeOrientation.Vertical;
                    subTreeAlignment = SubTreeAlignments.Alternate;
                    break;
                case "Pattern2Select":
                    subTreeOrientation = SubTreeOrientation.Vertical;
                    subTreeAlignment = SubTreeAlignments.Left;
                    break;
                case "Pattern3Select":
                    subTreeOrientation = SubTreeOrientation.Vertical;
                    subTreeAlignment = SubTreeAlignments.Left;
                    break;
               
                case "Pattern4Select":
                    subTreeOrientation = SubTreeOrientation.Vertical;
                    subTreeAlignment = SubTreeAlignments.Right;
                    break;
                case "Pattern5Select":
                    subTreeOrientation = SubTreeOrientation.Vertical;
                    subTreeAlignment = SubTreeAlignments.Right;
                    break;
                case "Pattern6Select":
                    subTreeOrientation = SubTreeOrientation.Horizontal;
                    subTreeAlignment = SubTreeAlignments.Balanced;
                    break;
                case "Pattern7Select":
                    subTreeOrientation = SubTreeOrientation.Horizontal;
                    subTreeAlignment = SubTreeAlignments.Center;
                    break;
                case "Pattern8Select":
                    subTreeOrientation = SubTreeOrientation.Horizontal;
                    subTreeAlignment = SubTreeAlignments.Left;
                    break;
                case "Pattern9Select":
                    subTreeOrientation = SubTreeOrientation.Horizontal;
                    subTreeAlignment = SubTreeAlignments.Right;
                    break;                   
            }
            // GetLayoutInfo reads these fields when the layout calls it, so the layout is run
            // again here.
            diagram.DoLayout();
        }
        /// <summary>
        /// Only sets the field; the new value reaches the Layout component's Orientation parameter
        /// when the page re-renders after this event. An unlisted value leaves the orientation
        /// unchanged.
        /// </summary>
        private void OnOrientationChanged(ChangeEventArgs args)
        {
            switch (args.Value.ToString())
            {
                case "topToBottom":
                    oreintation = LayoutOrientation.TopToBottom;
                    break;
                case "bottomToTop":
                    oreintation = LayoutOrientation.BottomToTop;
                    break;
                case "rightToLeft":
                    oreintation = LayoutOrientation.RightToLeft;
                    break;
                case "leftToRight":
                    oreintation = LayoutOrientation.LeftToRight;
                    break;
            }
        }
        /// <summary>
        /// Moves the red highlight and the layout's fixed node to the chosen node. The old
        /// highlight must be undone first: if Node1 is picked twice, index 4 gets its own stroke
        /// back before that stroke is saved again, so the saved stroke is never the red one.
        /// </summary>
        private void OnFixedNode(ChangeEventArgs args)
        {
            string fixedNodeValue = args.Value.ToString();
            if (FixedNode != null)
            {
                diagram.Nodes[fixedNodeIndex].Style.StrokeColor = fixedNodeStrokeColor;
                diagram.Nodes[fixedNodeIndex].Style.StrokeWidth = fixedNodeStrokeWidth;
            }
            switch (fixedNodeValue)
            {
                case "Node1":
                    // Node1 to Node4 refer to positions 4, 6, 11 and 16 in diagram.Nodes, so the
                    // diagram must hold at least 17 nodes.
                    fixedNodeIndex = 4;
                    fixedNodeStrokeColor = diagram.Nodes[4].Style.StrokeColor;
                    fixedNodeStrokeWidth = diagram.Nodes[4].Style.StrokeWidth;
                    FixedNode = diagram.Nodes[4].ID;
                    diagram.Nodes[4].Style.StrokeColor = "Red";
                    diagram.Nodes[4].Style.StrokeWidth = 5;
                    break;
                case "Node2":
                    fixedNodeIndex = 6;
                    fixedNodeStrokeColor = diagram.Nodes[6].Style.StrokeColor;
                    fixedNodeStrokeWidth = diagram.Nodes[6].Style.StrokeWidth;
                    FixedNode = diagram.Nodes[6].ID;
                    diagram.Nodes[6].Style.StrokeColor = "Red";
                    diagram.Nodes[6].Style.StrokeWidth = 5;
                    break;
                case "Node3":
                    fixedNodeIndex = 11;
                    fixedNodeStrokeColor = diagram.Nodes[11].Style.StrokeColor;
                    fixedNodeStrokeWidth = diagram.Nodes[11].Style.StrokeWidth;
                    FixedNode = diagram.Nodes[11].ID;
                    diagram.Nodes[11].Style.StrokeColor = "Red";
                    diagram.Nodes[11].Style.StrokeWidth = 5;
                    break;
                case "Node4":
                    fixedNodeIndex = 16;
                    fixedNodeStrokeColor = diagram.Nodes[16].Style.StrokeColor;
                    fixedNodeStrokeWidth = diagram.Nodes[16].Style.StrokeWidth;
                    FixedNode = diagram.Nodes[16].ID;
                    diagram.Nodes[16].Style.StrokeColor = "Red";
                    diagram.Nodes[16].Style.StrokeWidth = 5;
                    break;
                default:
                    // Any other value, "Null" included, clears the fixed node; the earlier
                    // highlight was already restored above, and the null value stops the next call
                    // from restoring again.
                    FixedNode = null;
                    break;
            }     
        }

        /// <summary>
        /// Sets the row count read by GetLayoutInfo; an unlisted value leaves rows unchanged but
        /// still reruns the layout.
        /// </summary>
        private void OnRowsChanged(ChangeEventArgs args)
        {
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
            diagram.DoLayout();
        }

        /// <summary>
        /// Maps the option value to the horizontal alignment passed to the Layout component on the
        /// next render; no layout is run here.
        /// </summary>
        private void horizontal(ChangeEventArgs args)
        {
            switch (args.Value.ToString())
            {
                case "topToBottom":
                    horizontalAlignment = HorizontalAlignment.Auto;
                    break;
                case "bottomToTop":
                    horizontalAlignment = HorizontalAlignment.Left;
                    break;
                case "rightToLeft":
                    horizontalAlignment = HorizontalAlignment.Right;
                    break;
                case "leftToRight":
                    horizontalAlignment = HorizontalAlignment.Center;
                    break;
            }
        }
        /// <summary>
        /// Same scheme for the vertical alignment; an unlisted value keeps the current one.
        /// </summary>
        private void vertical(ChangeEventArgs args)
        {
            switch (args.Value.ToString())
            {
                case "topToBottom":
                    verticalAlignment = VerticalAlignment.Top;
                    break;
                case "bottomToTop":
                    verticalAlignment = VerticalAlignment.Auto;
                    break;
                case "rightToLeft":
                    verticalAlignment = VerticalAlignment.Center;
                    break;
                case "leftToRight":
                    verticalAlignment = VerticalAlignment.Bottom;
                    break;
            }
        }
        /// <summary>
        /// A value that is not a whole number, such as an empty box, leaves the spacing as it is.
        /// </summary>
        private void NodeWidthChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            // Stored with no range check of its own; the 30 to 1000 limits exist only on the input
            // element.
            HorizontalSpacing = value;
        }
        /// <summary>
        /// Same parsing rule as NodeWidthChange, applied to the vertical spacing.
        /// </summary>
        private void NodeHeightChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            VerticalSpacing = value;
        }

        /// <summary>
        /// The value is parsed as an int before being stored in a double field, so an input with a
        /// fractional part, or an empty one, leaves the margin as it is.
        /// </summary>
        private void MarginLeftChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            left = value;
        }
        /// <summary>
        /// Same parsing rule as MarginLeftChange; the stored value feeds LayoutMargin's Top on the
        /// next render.
        /// </summary>
        private void MarginTopChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            top = value;
        }
        /// <summary>
        /// Same parsing rule as MarginLeftChange, for the bottom margin.
        /// </summary>
        private void MarginBottomChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            bottom = value;
        }
        /// <summary>
        /// Same parsing rule as MarginLeftChange, for the right margin.
        /// </summary>
        private void MarginRightChange(ChangeEventArgs args)
        {
            if (!int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value)) return;
            right = value;
        }

        /// <summary>
        /// Gives each node a 150 by 50 size, its record's Color as fill and its Role as white text;
        /// it relies on Data being a HierarchicalDetails.
        /// </summary>
        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            HierarchicalDetails data = node.Data as HierarchicalDetails;
            node.Width = 150;
            node.Height = 50;
            node.Style.Fill = data.Color;
            // Replaces the annotation collection rather than adding to it, so each node carries
            // exactly this one label.
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>
            {
                new ShapeAnnotation{ Content = data.Role,  Style  = new TextShapeStyle() { Color = "white" } },
               
            };

        }
        /// <summary>
        /// Orthogonal segments with no target decorator draw links as right-angled lines with no
        /// shape at the target end.
        /// </summary>
        private void ConnectorDefaults(IDiagramObject connector)
        {
            (connector as Connector).Type = Segments.Orthogonal;
            (connector as Connector).TargetDecorator.Shape = DecoratorShapes.None;
        }
        #endregion

        #region Data

        /// <summary>
        /// One chart record: Id and Manager are the fields named in DataSourceSettings, Color fills
        /// the node, and Role labels it and is checked in GetLayoutInfo.
        /// </summary>
        public class HierarchicalDetails
        {
            public string Id { get; set; }
            public string Role { get; set; }
            public string Manager { get; set; }
            public string ChartType { get; set; }
            public string Color { get; set; }
        }

        #endregion

    }
}
