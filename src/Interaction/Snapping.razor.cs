/*
 * Builds a Blazor page at /Snapping that shows a diagram beside a panel of checkboxes and
 * Save/Load buttons. OnInitialized fills Nodes and Connectors with four nodes, each carrying one
 * port, and three connectors defined only by points, and the first render hands them to
 * SfDiagramWasm. Each checkbox handler sets or clears flags in the shared Constraints field. The
 * next render passes that value to the nested SnapSettings component, which can also write it back
 * through ConstraintsChanged. Save stores the diagram's serialized state in data, and Load hands
 * that string back to the diagram, so Load depends on a Save having run first.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
namespace WasmNativeImplementation.Pages.Interaction
{
    [Route("/Snapping")]
    public class Snapping : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture during rendering, so it is null until the first render has
        /// completed; OnSave and OnLoad rely on it being set by the time a button is clicked.
        /// </summary>
        private SfDiagramWasm? diagram;
        /// <summary>
        /// Filled by the reference capture on the nested SnapSettings component during rendering.
        /// </summary>
        private SnapSettings? snapSettings;
        /// <summary>
        /// Replaced in OnInitialized, which runs before the first render, so this empty collection
        /// is never the one handed to the diagram.
        /// </summary>
        private DiagramObjectCollection<Connector> Connectors = new DiagramObjectCollection<Connector>();
        private DiagramObjectCollection<Node> Nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Starts with every snap flag set, which is why every checkbox except None is rendered
        /// checked. Handlers edit only this value, and it reaches the diagram through the
        /// SnapSettings attribute on the next render.
        /// </summary>
        private SnapConstraints Constraints = SnapConstraints.All;
        /// <summary>
        /// Holds the string returned by SaveDiagram; it stays unset until Save is clicked, and each
        /// Save overwrites the previous one.
        /// </summary>
        private string data;
        /// <summary>
        /// The sequence numbers are fixed per source position so the renderer can diff one render
        /// against the next; when adding markup, keep each number unique and increasing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Splits the page so the properties panel floats right at 25% and the diagram floats
            // left at 70%.
            builder.AddMarkupContent(0, "<style>\n    #diagram-space {\n        width: 70%;\n        float: left;\n    }\n\n    #properties {\n        width: 25%;\n        float: right;\n    }\n</style>\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\n    <input type=\"text\" value=\"SnapConstraints\">\n    <br>\n    ");

            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "type", "checkbox");
            builder.AddAttribute(6, "value", "None");
            // Each checkbox uses this component as the EventCallback receiver, so the component
            // re-renders after the handler returns and the changed Constraints flows into
            // SnapSettings.
            builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapNone));
            builder.CloseElement();
            builder.AddMarkupContent(8, "None\n    <br>\n    ");

            builder.OpenElement(9, "input");
            builder.AddAttribute(10, "type", "checkbox");
            builder.AddAttribute(11, "value", "ShowHorizontalLines");
            // The checked values are literals rather than reads of Constraints; they match the
            // starting All value and are not recalculated when a handler changes the flags.
            builder.AddAttribute(12, "checked", true);
            builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ShowHorizontalLines));
            builder.CloseElement();
            builder.AddMarkupContent(14, "ShowHorizontalLines\n    <br>\n    ");

            builder.OpenElement(15, "input");
            builder.AddAttribute(16, "type", "checkbox");
            builder.AddAttribute(17, "value", "ShowVerticalLines");
            builder.AddAttribute(18, "checked", true);
            builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ShowVerticalLines));
            builder.CloseElement();
            builder.AddMarkupContent(20, "ShowVerticalLines\n    <br>\n    ");

            builder.OpenElement(21, "input");
            builder.AddAttribute(22, "type", "checkbox");
            builder.AddAttribute(23, "value", "ShowLines");
            builder.AddAttribute(24, "checked", true);
            builder.AddAttribute(25, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ShowLines));
            builder.CloseElement();
            builder.AddMarkupContent(26, "ShowLines\n    <br>\n    ");

            builder.OpenElement(27, "input");
            builder.AddAttribute(28, "type", "checkbox");
            builder.AddAttribute(29, "value", "SnapToHorizontalLines");
            builder.AddAttribute(30, "checked", true);
            builder.AddAttribute(31, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapToHorizontalLines));
            builder.CloseElement();
            builder.AddMarkupContent(32, "SnapToHorizontalLines\n    <br>\n    ");

            builder.OpenElement(33, "input");
            builder.AddAttribute(34, "type", "checkbox");
            builder.AddAttribute(35, "value", "SnapToVerticalLines");
            builder.AddAttribute(36, "checked", true);
            builder.AddAttribute(37, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapToVerticalLines));
            builder.CloseElement();
            builder.AddMarkupContent(38, "SnapToVerticalLines\n    <br>\n    ");

            builder.OpenElement(39, "input");
            builder.AddAttribute(40, "type", "checkbox");
            builder.AddAttribute(41, "value", "SnapToLines");
            builder.AddAttribute(42, "checked", true);
            builder.AddAttribute(43, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapToLines));
            builder.CloseElement();
            builder.AddMarkupContent(44, "SnapToLines\n    <br>\n    ");

            builder.OpenElement(45, "input");
            builder.AddAttribute(46, "type", "checkbox");
            builder.AddAttribute(47, "value", "SnapToObject");
            builder.AddAttribute(48, "checked", true);
            builder.AddAttribute(49, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapToObject));
            builder.CloseElement();
            builder.AddMarkupContent(50, "SnapToObject\n    <br>\n    ");

            builder.OpenElement(51, "input");
            builder.AddAttribute(52, "id", "all");
            builder.AddAttribute(53, "type", "checkbox");
            builder.AddAttribute(54, "value", "All");
            builder.AddAttribute(55, "checked", true);
            builder.AddAttribute(56, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SnapAll));
            builder.CloseElement();
            builder.AddMarkupContent(57, "All\n    <br>\n    ");

            builder.OpenElement(58, "button");
            // Save and Load share the data field: Load replays whatever the most recent Save
            // stored.
            builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSave));
            builder.AddContent(60, "Save");
            builder.CloseElement();
            builder.AddMarkupContent(61, "\n    ");
            builder.OpenElement(62, "button");
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLoad));
            builder.AddContent(64, "Load");
            builder.CloseElement();
            builder.AddMarkupContent(65, "<br>\n");
            builder.CloseElement();
            builder.AddMarkupContent(66, "\n");

            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "id", "diagram-space");
            builder.AddMarkupContent(69, "\n    ");
            builder.OpenComponent<SfDiagramWasm>(70);
            builder.AddAttribute(71, "Width", "850px");
            builder.AddAttribute(72, "Height", "700px");
            builder.AddAttribute(73, "Nodes", Nodes);
            builder.AddAttribute(74, "Connectors", Connectors);
            builder.AddAttribute(75, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(76, "\n        ");
                childBuilder.OpenComponent<SnapSettings>(77);
                childBuilder.AddAttribute(78, "Constraints", Constraints);
                // Writes back any value SnapSettings reports, so the field and the component stay
                // in step in both directions.
                childBuilder.AddAttribute(79, "ConstraintsChanged", EventCallback.Factory.Create<SnapConstraints>(this, value => { Constraints = value; }));
                childBuilder.AddComponentReferenceCapture(80, reference => snapSettings = (SnapSettings)reference);
                childBuilder.CloseComponent();
                childBuilder.AddMarkupContent(81, "\n    ");
            }));
            // Captures the diagram instance that OnSave and OnLoad call into.
            builder.AddComponentReferenceCapture(82, reference => diagram = (SfDiagramWasm)reference);
            builder.CloseComponent();
            builder.AddMarkupContent(83, "\n    ");
            builder.CloseElement();
        }
        protected override void OnInitialized()
        {
            // Port offsets are fractions of the node's bounds. Node1 is 100 by 100 and centred at
            // (100,300), so it spans x 50–150 and y 250–350, and the offset (0.5,0) places its
            // port at the top-edge midpoint (100,250).
            Nodes.Add(new Node()
			{
				ID = "node1",
				OffsetX = 100,
				OffsetY = 300,
				Width = 100,
				Height = 100,
				Ports = new DiagramObjectCollection<PointPort>()
				{
					new PointPort()
					{
						ID = "Port1",
						Visibility =  PortVisibility.Visible,
						Offset = new Point { X=0.5,Y=0},
                        Height = 20,
                        Width = 20,
					}
				}
            });
			Nodes.Add(new Node()
			{
				ID = "node2",
				OffsetX = 300,
				OffsetY = 400,
				Width = 100,
				Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
				{
					new PointPort()
					{
						ID = "Port1",
						Visibility =  PortVisibility.Visible,
						Offset = new Point { X=0.5,Y=0},
                        Height = 20,
                        Width = 20,
					}
				}
            });
			// Offset (0,0.5) puts this port on the left-edge midpoint: the node spans x 450–550
			// around centre (500,300), giving (450,300).
			Nodes.Add(new Node()
			{
				ID = "node3",
				OffsetX = 500,
				OffsetY = 300,
				Width = 100,
				Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
				{
					new PointPort()
					{
						ID = "Port1",
						Visibility =  PortVisibility.Visible,
						Offset = new Point { X=0,Y=0.5},
                        Height = 20,
                        Width = 20,
					}
				}
            });
			// Offset (1,0.5) puts this port on the right-edge midpoint. The node is centred at
			// (700,400), giving (750,400).
			Nodes.Add(new Node()
			{
				ID = "node4",
				OffsetX = 700,
				OffsetY = 400,
				Width = 100,
				Height = 100,
                Ports = new DiagramObjectCollection<PointPort>()
				{
					new PointPort()
					{
						ID = "Port1",
						Visibility =  PortVisibility.Visible,
						Offset = new Point { X=1,Y=0.5},
                        Height = 20,
                        Width = 20,
					}
				}
            });
			// These connectors name no source or target node, so only their end points fix their
			// position; Type selects orthogonal, straight or polyline routing.
			Connectors = new()
			{
				new Connector()
				{
					ID = "Connector1",
					SourcePoint = new Point { X = 100 , Y =  400 },
					TargetPoint = new Point { X = 200 , Y = 500 },
					CornerRadius = 10,
					Type = Segments.Orthogonal
				},
				new Connector()
				{
					ID = "Connector2",
					SourcePoint = new Point { X = 100 , Y =  200 },
					TargetPoint = new Point { X = 250 , Y = 200 },
					Type = Segments.Straight
				},
				new Connector()
				{
					ID = "Connector3",
					SourcePoint = new Point { X = 700 , Y =  100 },
					TargetPoint = new Point { X = 800 , Y = 200},
					Type = Segments.Polyline
				},
			};
        }
        private void SnapNone(object value)
        {
            // Handlers take object so they fit the ChangeEventArgs callback. The cast and
            // null-forgiving operators assume a checkbox change whose Value is a bool, and any
            // other argument throws.
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                // Checking None replaces the whole value, dropping every flag that was set before.
                Constraints = SnapConstraints.None;
            }
            else
            {
                Constraints &= ~SnapConstraints.None;
            }
        }
        private void ShowHorizontalLines(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                // OR sets this flag and leaves the others alone, while AND with the complement
                // clears only this flag's bits. Example: from All, unchecking this box leaves All
                // without ShowHorizontalLines, and checking it again restores All.
                Constraints |= SnapConstraints.ShowHorizontalLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.ShowHorizontalLines;
            }
        }
        private void ShowVerticalLines(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                Constraints |= SnapConstraints.ShowVerticalLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.ShowVerticalLines;
            }
        }
        private void ShowLines(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                // If ShowLines covers more than one bit, unchecking it clears all of them,
                // including any bits the separate horizontal or vertical boxes also control.
                Constraints |= SnapConstraints.ShowLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.ShowLines;
            }
        }
        private void SnapToHorizontalLines(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                Constraints |= SnapConstraints.SnapToHorizontalLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.SnapToHorizontalLines;
            }
        }
        private void SnapToVerticalLines(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                Constraints |= SnapConstraints.SnapToVerticalLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.SnapToVerticalLines;
            }
        }
        private void SnapToLines(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                // If SnapToLines spans the horizontal and vertical snap bits, toggling it changes
                // both of them at once.
                Constraints |= SnapConstraints.SnapToLines;
            }
            else
            {
                Constraints &= ~SnapConstraints.SnapToLines;
            }
        }
        private void SnapToObject(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                // Setting or clearing SnapToObject changes only its own bits, so the grid-line
                // flags keep their state.
                Constraints |= SnapConstraints.SnapToObject;
            }
            else
            {
                Constraints &= ~SnapConstraints.SnapToObject;
            }
        }
        private void SnapAll(object value)
        {
            ChangeEventArgs? eventArgs = value as ChangeEventArgs;
            if ((bool)eventArgs!.Value!)
            {
                // OR with All sets every flag in one step, whatever was cleared before.
                Constraints |= SnapConstraints.All;
            }
            else
            {
                // Clears every bit All contains, so no individual flag survives unchecking this
                // box.
                Constraints &= ~SnapConstraints.All;
            }
        }
        private void OnSave()
        {
            // Dereferences diagram directly, so a click before the component reference is captured
            // would throw.
            data = diagram.SaveDiagram();
        }
		private async Task OnLoad()
        {
            // Passes the last saved string back to the diagram, and the component re-renders once
            // the awaited load completes.
            await diagram.LoadDiagram(data);
        }
    }
}
