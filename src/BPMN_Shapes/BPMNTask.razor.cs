/*
 * Shows a page of BPMN task shapes, one for each task type, with Save and Load buttons and a
 * clipboard panel. OnInitialized fills the node collection before the first render.
 * BuildRenderTree binds that collection two-way to the diagram component and captures references
 * to the diagram and the clipboard. After each render, the diagram is handed to the clipboard.
 * Save keeps the serialized diagram in a string field, and Load gives that string back to the
 * diagram.
 */
using System.Threading.Tasks;
using Diagram = Syncfusion.Blazor.Diagrams.Wasm;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WasmNativeImplementation.Shared;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
	/// <summary>
	/// Markup is emitted in code by BuildRenderTree, not from a template.
	/// </summary>
	[Route("/BPMNTask")]
	public class BPMNTask : ComponentBase
	{
		/// <summary>
		/// Null until the first render's reference capture runs.
		/// </summary>
		SfDiagramWasm diagram;

		private Clipboard clipboard;

		/// <summary>
		/// Filled in OnInitialized and replaced by NodesChanged when the diagram reports a new
		/// collection.
		/// </summary>
		DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

		/// <summary>
		/// Sequence numbers are fixed literals in source order for Blazor's diffing; new markup
		/// needs new unique literals.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

			builder.OpenElement(1, "div");
			builder.AddAttribute(2, "id", "properties");
			builder.AddMarkupContent(3, "\r\n    ");
			builder.OpenComponent<Clipboard>(4);
			builder.AddComponentReferenceCapture(5, value => { clipboard = (Clipboard)value; });
			builder.CloseComponent();
			builder.AddMarkupContent(6, "\r\n\t");
			builder.OpenElement(7, "input");
			builder.AddAttribute(8, "type", "button");
			builder.AddAttribute(9, "value", "Save");
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
			builder.CloseElement();
			builder.AddMarkupContent(11, "\r\n\t");
			builder.OpenElement(12, "input");
			builder.AddAttribute(13, "type", "button");
			builder.AddAttribute(14, "value", "Load");
			builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
			builder.CloseElement();
			builder.AddMarkupContent(16, "\r\n");
			builder.CloseElement();

			builder.AddMarkupContent(17, "\r\n");

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "id", "diagram-space");
			builder.AddMarkupContent(20, "\r\n    ");
			// Fixed at 1000 by 800 pixels, whatever the width of the 70% column.
			builder.OpenComponent<SfDiagramWasm>(21);
			builder.AddAttribute(22, "Width", "1000px");
			builder.AddAttribute(23, "Height", "800px");
			builder.AddAttribute(24, "Nodes", nodes);
			// Keeps the field in step with the diagram, so re-renders pass back its current
			// collection.
			builder.AddAttribute(25, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => { nodes = value; }));
			builder.AddComponentReferenceCapture(26, value => { diagram = (SfDiagramWasm)value; });
			builder.CloseComponent();
			builder.AddMarkupContent(27, "\r\n");
			builder.CloseElement();
		}

		/// <summary>
		/// Runs before the first render, so the diagram starts with all seven task nodes. The first
		/// row steps X by 200 from 100 to 700 at Y 100; the second row repeats 100, 300, 500 at Y
		/// 300.
		/// </summary>
		protected override void OnInitialized()
		{
			// Each node differs only in its BpmnTask Type; this one is BusinessRule.
			Diagram.Node node1 = new Diagram.Node()
			{
				ID = "node1",
				OffsetX = 100,
				OffsetY = 100,
				Width = 70,
				Height = 70,
				Shape = new BpmnShape()
				{
					Type = Diagram.Shapes.Bpmn ,
					Shape = Diagram.BpmnShapes.Activity ,
					Activity = new BpmnActivity()
					{
						Activity = Diagram.BpmnActivities.Task ,
						Task = new BpmnTask() {
							Type = Diagram.BpmnTasks.BusinessRule
						}  
					}
				}
			};
			nodes.Add(node1);
			Diagram.Node node2 = new Diagram.Node()
			{
				ID = "node2",
				Width = 70,
				Height = 70,
				OffsetX = 300,
				OffsetY = 100,
				Shape = new Diagram.BpmnShape()
				{
					Type = Diagram.Shapes.Bpmn,
					Shape = Diagram.BpmnShapes.Activity,
					Activity = new BpmnActivity()
					{
						Activity = Diagram.BpmnActivities.Task,
						Task = new BpmnTask()
						{
							Type = Diagram.BpmnTasks.InstantiatingReceive
						}
					}
				}
			};
			nodes.Add(node2);
			Diagram.Node node3 = new Diagram.Node()
			{
				ID = "node3",
				Width = 70,
				Height = 70,
				OffsetX = 500,
				OffsetY = 100,
				Shape = new BpmnShape()
				{
					Type = Diagram.Shapes.Bpmn,
					Shape = Diagram.BpmnShapes.Activity,
					Activity = new BpmnActivity()
					{
						Activity = Diagram.BpmnActivities.Task,
						Task = new BpmnTask()
						{
							Type = Diagram.BpmnTasks.Manual,
						}
					}
				}
			};
			nodes.Add(node3);
			Diagram.Node node4 = new Diagram.Node()
			{
				ID = "node4",
				Width = 70,
				Height = 70,
				OffsetX = 700,
				OffsetY = 100,
				Shape = new BpmnShape()
				{
					Type = Diagram.Shapes.Bpmn,
					Shape = Diagram.BpmnShapes.Activity,
					Activity = new BpmnActivity()
					{
						Activity = Diagram.BpmnActivities.Task,
						Task = new BpmnTask()
						{
							Type = Diagram.BpmnTasks.Receive
						}
					}
				}
			};
			nodes.Add(node4);
			// First node of the second row, at Y 300.
			Diagram.Node node6 = new Diagram.Node()
			{
				ID = "node6",
				Width = 70,
				OffsetX = 100,
				OffsetY = 300,
				Height = 70,
				Shape = new BpmnShape()
				{
					Type = Diagram.Shapes.Bpmn,
					Shape = Diagram.BpmnShapes.Activity,
					Activity = new BpmnActivity()
					{
						Activity = Diagram.BpmnActivities.Task,
						Task = new BpmnTask()
						{
							Type = Diagram.BpmnTasks.User
						}
					}
				}
			};
            nodes.Add(node6);
            // Task type None, shown next to the typed tasks for comparison.
            Diagram.Node node7 = new Diagram.Node()
            {
                ID = "node7",
                Width = 70,
                Height = 70,
                OffsetX = 300,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Diagram.Shapes.Bpmn,
                    Shape = Diagram.BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = Diagram.BpmnActivities.Task,
                        Task = new BpmnTask()
                        {
							Type = Diagram.BpmnTasks.None
                        }
                    }
                }
            };
            nodes.Add(node7);
			Diagram.Node node8 = new Diagram.Node()
			{
				ID = "node8",
				Width = 70,
				Height = 70,
				OffsetX = 500,
				OffsetY = 300,
				Shape = new BpmnShape()
				{
					Type = Diagram.Shapes.Bpmn,
					Shape = Diagram.BpmnShapes.Activity,
					Activity = new BpmnActivity()
					{
						Activity = Diagram.BpmnActivities.Task,
						Task = new BpmnTask()
						{
							Type = Diagram.BpmnTasks.Send
						}
					}
				}
			};
			nodes.Add(node8);
		}
		void Save()
        {
            // The result lives only in this field for the life of this component instance.
            data = diagram.SaveDiagram();
        }

        /// <summary>
        /// Stays null until Save is clicked.
        /// </summary>
        string data;
        /// <summary>
        /// Reassigns the clipboard's diagram after every render, since the captured references
        /// exist only once rendering has run.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
			clipboard.diagram = diagram;
			return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Awaited, so the page re-renders after the load completes.
        /// </summary>
        private async Task Load()
        {
			await diagram.LoadDiagram(data);
        }
    }
}
