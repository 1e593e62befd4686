/*
 * A Blazor test page that puts a Syncfusion WebAssembly diagram under a row of checkboxes and a
 * button, all of which change how text editing behaves. Each checkbox handler flips a field (the
 * diagram-wide constraint flags, a cancel switch, or the first selected node's constraints). The
 * re-render after each event then passes the new values to the diagram. The button starts editing
 * on the current selection through the component reference captured during rendering.
 * OnInitialized builds three connectors and two card-shaped flow nodes before the first render.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.Nodes
{
    [Route("/TextEditing")]
    public class TextEditing : ComponentBase
    {
        /// <summary>
        /// Two-way bound: the ConnectorsChanged callback below replaces this field whenever the
        /// diagram reports a new collection.
        /// </summary>
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        /// <summary>
        /// Read by the TextEdit handler. It starts false and is flipped on every change of the
        /// Cancel Edit checkbox, whatever the box's checked value.
        /// </summary>
        bool cancelEdit;
        /// <summary>
        /// Passed to the diagram as its Constraints parameter on each render, so bit changes made
        /// by the handlers take effect on the next render.
        /// </summary>
        DiagramConstraints diagramConstraints = DiagramConstraints.Default;
        /// <summary>
        /// Assigned by the reference capture only after the diagram has rendered, so handlers that
        /// use it depend on that first render.
        /// </summary>
        SfDiagramWasm diagram;
        /// <summary>
        /// Holds the serialized diagram from Save; Load reads it back, so Load needs Save to have
        /// run first.
        /// </summary>
        string data;
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers in this method are fixed constants so the renderer can match
            // elements between renders. The checkboxes ignore their own checked value, and each
            // handler simply toggles state.
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "checked", "checked");
            builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, PageEditableChange));
            builder.CloseElement();
            builder.AddMarkupContent(4, " Page Editable\r\n");

            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "checkbox");
            builder.AddAttribute(7, "checked", "checked");
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeEditableChange));
            builder.CloseElement();
            builder.AddMarkupContent(9, " Node Editable\r\n");

            builder.OpenElement(10, "input");
            builder.AddAttribute(11, "type", "checkbox");
            builder.AddAttribute(12, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ZoomTextEditChange));
            builder.CloseElement();
            builder.AddMarkupContent(13, "ZoomTextEdit\r\n");

            builder.OpenElement(14, "input");
            builder.AddAttribute(15, "type", "checkbox");
            builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, CancelEditChange));
            builder.CloseElement();
            builder.AddMarkupContent(17, "Cancel Edit\r\n");

            builder.OpenElement(18, "input");
            builder.AddAttribute(19, "type", "button");
            builder.AddAttribute(20, "value", "starttextedit");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnStartTextEdit));
            builder.CloseElement();
            builder.AddMarkupContent(22, "\r\n");

            builder.OpenComponent<SfDiagramWasm>(23);
            builder.AddAttribute(24, "Constraints", diagramConstraints);
            // Every text edit goes through textedit, which can veto it.
            builder.AddAttribute(25, "TextEdit", EventCallback.Factory.Create<TextEditEventArgs>(this, textedit));
            builder.AddAttribute(26, "Width", "1000px");
            builder.AddAttribute(27, "Height", "1000px");
            builder.AddAttribute(28, "Connectors", connectors);
            builder.AddAttribute(29, "ConnectorsChanged",
                EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, (DiagramObjectCollection<Connector> value) => { connectors = value; }));
            builder.AddAttribute(30, "Nodes", nodes);
            builder.AddAttribute(31, "NodesChanged",
                EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, (DiagramObjectCollection<Node> value) => { nodes = value; }));
            // Stores the rendered diagram instance so event handlers can call its selection and
            // editing methods.
            builder.AddComponentReferenceCapture(32, value => { diagram = (SfDiagramWasm)value; });
            builder.CloseComponent();
        }

        void textedit(TextEditEventArgs args)
        {
            // The edit is cancelled whenever the Cancel Edit box has been toggled an odd number of
            // times.
            args.Cancel = cancelEdit;
        }
        void CancelEditChange(ChangeEventArgs args)
        {
            cancelEdit = !cancelEdit;
        }
        void ZoomTextEditChange(ChangeEventArgs args)
        {
            // Flips only the ZoomTextEdit bit and leaves the other constraint flags as they are.
            if ((diagramConstraints & DiagramConstraints.ZoomTextEdit) != 0)
            {
                diagramConstraints &= ~DiagramConstraints.ZoomTextEdit;
            }
            else
            {
                diagramConstraints |= DiagramConstraints.ZoomTextEdit;
            }
        }

        void NodeEditableChange(ChangeEventArgs args)
        {
            // Does nothing when no node is selected. Only the first selected node is affected.
            if (diagram.SelectedItems.Nodes.Count == 0)
                return;
            // If the node has every Default bit, its constraints are cleared to the empty flag
            // value. In every other case, including when only some Default bits are present, they
            // go back to Default.
            if ((diagram.SelectedItems.Nodes[0].Constraints & Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Default) == Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Default)
            {
                diagram.SelectedItems.Nodes[0].Constraints = new Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints();
            }
            else
                diagram.SelectedItems.Nodes[0].Constraints = Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Default;
        }
        void PageEditableChange(ChangeEventArgs args)
        {
            // ToolTip and PageEditable are toggled as a pair. They are removed only when both are
            // set; if just one is set, the else branch sets both.
            if ((diagramConstraints &
                (DiagramConstraints.ToolTip | DiagramConstraints.PageEditable)) == (DiagramConstraints.ToolTip | DiagramConstraints.PageEditable))
            {
                diagramConstraints &= ~(DiagramConstraints.ToolTip | DiagramConstraints.PageEditable);
            }
            else
            {
                diagramConstraints |=
                    (DiagramConstraints.ToolTip | DiagramConstraints.PageEditable);
            }
        }

        protected override void OnInitialized()
        {
            // The three connectors share one size but use straight, orthogonal and Bezier segments
            // and sit 200 units apart horizontally.
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourcePoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 100, Y = 10 },
                TargetPoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 200, Y = 100 },
                Type = Segments.Straight,
            };
            connectors.Add(connector1);
            Connector connector2 = new Connector()
            {
                ID = "connector2",
                Annotations = new DiagramObjectCollection<PathAnnotation>()
                {
                       new PathAnnotation()
                        {
                            // An Offset of 0 puts this label at the connector's source end, and
                            // the next label's 0.5 puts it at the midpoint.
                            ID = "connector1",
                            Content = "Welcomed ",
                            Offset = 0,
                            Visibility = true,
                            Style = new TextShapeStyle
                            {
                                Color = "red",
                                FontSize = 12,
                                TextAlign = TextAlign.Center,
                                TextWrapping = TextWrap.Wrap,
                                TextOverflow = TextOverflow.Clip

                            }
                        },
                        new PathAnnotation()
                    {
                        ID = "connector2",
                        Content = "Diagram ",
                        Offset = 0.5,
                        Visibility = true,
                        Style = new TextShapeStyle
                        {
                            Color = "red",
                            FontSize = 12,
                            TextWrapping = TextWrap.Wrap,
                            TextOverflow = TextOverflow.Clip

                        }
                        }
                },
                SourcePoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 300, Y = 10 },
                TargetPoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 400, Y = 100 },
                Type = Segments.Orthogonal,
            };
            connectors.Add(connector2);
            Connector connector3 = new Connector()
            {
                ID = "connector3",
                SourcePoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 500, Y = 10 },
                TargetPoint = new Syncfusion.Blazor.Diagrams.Wasm.Point() { X = 600, Y = 100 },
                Type = Segments.Bezier,
            };
            connectors.Add(connector3);

            // The two nodes differ only in label text and overflow mode (Clip versus Ellipsis), so
            // the two behaviours can be compared while editing. Their IDs, sizes and positions are
            // set in the loop below.
            nodes = new DiagramObjectCollection<Node>() {
            new Node()
            {

                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                    new ShapeAnnotation()
                        {
                            Content = "label1 ",
                            Style = {
                                TextOverflow = TextOverflow.Clip,
                                TextWrapping = TextWrap.Normal
                        }
                        },

            },
                Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Card }

            },
            new Node()
            {

                Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                    new ShapeAnnotation()
                        {
                            Style = {
                                TextOverflow = TextOverflow.Ellipsis,
                                TextWrapping = TextWrap.Normal
                        },
                            Content="label2"

                        },

            },
                Shape = new FlowShape() { Type = Shapes.Flow, Shape = FlowShapes.Card }
            }
            };
            // x is the horizontal step unit, y the row's centre line, and w and h the size of each
            // node.
            int x = 100;
            int y = 300;
            int w = 100;
            int h = 100;
            double count = 1;
            // The loop is 1-based so that i can go into IDs and into the every-sixth test; nodes
            // are indexed with i - 1.
            for (int i = 1; i <= nodes.Count; i++)
            {
                nodes[i - 1].ID = "node" + i;
                nodes[i - 1].Width = w;
                nodes[i - 1].Height = h;
                // Positions grow by 1.5 steps: node1 gets OffsetX 1 × 100 = 100 and node2 gets 2.5
                // × 100 = 250, both at OffsetY 300.
                nodes[i - 1].OffsetX = count * x;
                nodes[i - 1].OffsetY = y;
                count = count + 1.5;
                // After each sixth node, layout starts a new row 200 units lower at the first
                // column. With two nodes this is never reached.
                if (i % 6 == 0)
                {
                    count = 1;
                    x = 100;
                    y = y + 200;
                }
                //Sets the fill appearance.
                nodes[i - 1].Style.Fill = "#19aa8d";
                //Sets the StrokeColor appearance.
                nodes[i - 1].Style.StrokeColor = "#ff2020";
                //Sets the StrokeWidth appearance.
                nodes[i - 1].Style.StrokeWidth = 2;
                //Sets the StrokeDashArray appearance.
                nodes[i - 1].Style.StrokeDashArray = "2,2";
                //Sets the Opacity appearance.
                nodes[i - 1].Style.Opacity = 0.9;
            }
        }
        void Save()
        {
            // Overwrites any earlier saved string.
            data = diagram.SaveDiagram();
        }
        async Task Load()
        {
            await diagram.LoadDiagram(data);
        }

        async Task OnStartTextEdit()
        {
            // Nodes take priority over connectors. For a node, editing opens on the ID of its
            // first annotation; for a connector, null is passed as the annotation ID.
            if (diagram.SelectedItems.Nodes.Count > 0)
                diagram.StartTextEdit(diagram.SelectedItems.Nodes[0], diagram.SelectedItems.Nodes[0].Annotations[0].ID);
            else if (diagram.SelectedItems.Connectors.Count > 0)
                diagram.StartTextEdit(diagram.SelectedItems.Connectors[0], null);
        }
    }
}
