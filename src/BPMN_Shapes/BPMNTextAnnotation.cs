/*
 * Renders a button panel beside a diagram that holds one BPMN event node with four text notes set
 * at different angles. OnInitialized fills nodes before the first render. The diagram takes that
 * collection through its Nodes parameter and hands changes back through NodesChanged. After every
 * render the captured diagram reference is copied into the Clipboard component. The buttons remove
 * the first node, add or remove a note on the first selected node, and save the diagram to a
 * string field and load it back. The other handlers edit the node and annotation fields, which
 * OnSelectNode and OnSelectText have to set first.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using WasmNativeImplementation.Shared;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    [Route("/BPMNTextAnnotation")]
    public class BPMNTextAnnotation : ComponentBase
    {
        /// <summary>
        /// Assigned by the reference capture while the component renders, so it is null before the
        /// first render and every handler that reads it depends on a render having happened.
        /// </summary>
        SfDiagramWasm diagram;

        /// <summary>
        /// Captured the same way as diagram; OnAfterRenderAsync gives it the diagram reference.
        /// </summary>
        private Clipboard clipboard;
        /// <summary>
        /// Backing list for the diagram's Nodes parameter. NodesChanged replaces it with the
        /// collection the diagram reports, so OnSelectNode indexes into that collection.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();

        /// <summary>
        /// The sequence numbers are fixed literals so the renderer can match elements between
        /// renders; they must stay unique and rise in source order, so keep that when inserting
        /// elements.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Gives the two divs below 70% and 25% widths, floated to opposite sides; the ids must
            // match theirs.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");

            builder.OpenComponent<Clipboard>(3);
            builder.AddComponentReferenceCapture(4, value => clipboard = (Clipboard)value);
            builder.CloseComponent();

            builder.OpenElement(5, "button");
            // The button labelled Click runs OnAdd, which removes a node.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAdd));
            builder.AddContent(7, "Click");
            builder.CloseElement();

            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "value", "AddAnnotation");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddAnnotation));
            builder.CloseElement();

            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "value", "RemoveAnnotation");
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAnnotation));
            builder.CloseElement();

            builder.OpenElement(16, "input");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "value", "Save");
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();

            builder.OpenElement(20, "input");
            builder.AddAttribute(21, "type", "button");
            builder.AddAttribute(22, "value", "Load");
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "id", "diagram-space");

            // Nodes together with NodesChanged forms a two-way binding, so nodes follows the
            // diagram's own changes.
            builder.OpenComponent<SfDiagramWasm>(26);
            builder.AddAttribute(27, "Width", "900px");
            builder.AddAttribute(28, "Height", "800px");
            builder.AddAttribute(29, "Nodes", nodes);
            builder.AddAttribute(30, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            builder.AddComponentReferenceCapture(31, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Runs after every render, not only the first, so the Clipboard always points at the
        /// current diagram instance captured during that render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
       
            clipboard.diagram = diagram;
            await base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// The node and annotation fields are targets for the property handlers: node comes from
        /// OnSelectNode and annotation from OnSelectText, and both stay null until those run.
        /// </summary>
        Node node;
        BpmnAnnotation annotation;
        Connector connector;
        protected override void OnInitialized()
        {
            // A 70 by 70 event node at offset (200, 200). Each of its four notes has length 100
            // and its own angle, and its ID and text are the same word. The single Annotation
            // property with the empty text is separate from the Annotations collection, and only
            // the collection is what AddAnnotation and RemoveAnnotation change.
            Node n1 = new Node()
            {
	            ID = "node1",
                OffsetX = 200,
                OffsetY = 200,
                Width = 70,
                Height = 70,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent() { Event = BpmnEvents.None, Trigger = BpmnTriggers.Compensation },
	                    Annotation = new BpmnAnnotation(){ ID = "ann1", Text = "" },
                    Annotations =new DiagramObjectCollection<BpmnAnnotation>()
                    {
	                    new BpmnAnnotation(){ID = "left", Angle = 170, Length = 100, Text = "left"},
	                    new BpmnAnnotation(){ID ="right", Angle = 30, Length = 100, Text = "right"},
	                    new BpmnAnnotation(){ID = "top", Angle = 270, Length = 100, Text = "top"},
	                    new BpmnAnnotation(){ID = "bottom",Angle = 120, Length = 100, Text = "bottom"}
                    }
                }
            };
        
            // Added before the first render, so the diagram's first Nodes value already contains
            // node1.
            nodes.Add(n1);
        }
        private void OnAdd()
        {
            // Despite the button label, this removes the first node in the diagram. It does nothing
            // when the diagram has no nodes left.
            if (diagram.Nodes.Count > 0) diagram.Nodes.Remove(diagram.Nodes[0]);
        }
	    /// <summary>
	    /// Reads the posted value as a zero-based index into nodes, so "0" selects node1. Text that
	    /// is not a number makes int.Parse throw, and an index out of range throws from the
	    /// indexer.
	    /// </summary>
	    private void OnSelectNode(ChangeEventArgs args)
	    {
		    int index = int.Parse(args.Value.ToString());
		    node = nodes[index];
	    }
	    /// <summary>
	    /// Picks annotation by index from the selected node's notes, so with the initial node "2"
	    /// gives the note with ID top. Needs node set and a BpmnShape, or the cast yields null.
	    /// </summary>
	    private void OnSelectText(ChangeEventArgs args)
            {
            int index = int.Parse(args.Value.ToString());
            annotation = (node.Shape as BpmnShape).Annotations[index];
            }
            /// <summary>
            /// Writes the posted integer to the selected annotation's Angle, not to a node offset,
            /// and then re-renders so the note is drawn at its new angle.
            /// </summary>
            private void NodeOffsetXChange(ChangeEventArgs args)
            {
            annotation.Angle = int.Parse(args.Value.ToString());
            StateHasChanged();
            }

        /// <summary>
        /// Resets the node's constraints to Default before setting the shadow angle. No re-render
        /// is requested here.
        /// </summary>
        public void ShadowAngleChange(ChangeEventArgs args)
        {
            node.Constraints = NodeConstraints.Default;
            node.Shadow.Angle = double.Parse(args.Value.ToString());
        
        }
         /// <summary>
         /// double.Parse uses the current culture, so for example "80.5" is read with that
         /// culture's decimal separator. The re-render lets the diagram pick up the new width.
         /// </summary>
         private void NodeWidthChange(ChangeEventArgs args)
        {
            node.Width = double.Parse(args.Value.ToString());
            StateHasChanged();
        }
            /// <summary>
            /// Enum.Parse with no ignoreCase flag matches names case-sensitively and throws on an
            /// unknown name. Here the result sets the event type of the selected node's shape.
            /// </summary>
            private void OnChangeConnectorType(ChangeEventArgs args)
            {
            BpmnEvents eventType = (BpmnEvents)Enum.Parse(typeof(BpmnEvents), args.Value.ToString());
            (node.Shape as BpmnShape).Events.Event = eventType ;
            }
            /// <summary>
            /// Changes which BPMN kind the selected node draws, for example from Event to Gateway.
            /// </summary>
            private void OnSegmentCollChange(ChangeEventArgs args)
            {
            BpmnShapes shape = (BpmnShapes)Enum.Parse(typeof(BpmnShapes), args.Value.ToString());
            (node.Shape as BpmnShape).Shape = shape;
            }
            /// <summary>
            /// Unboxes args.Value straight to bool, so the value must already be a boolean, as a
            /// checkbox gives it; a string throws InvalidCastException. The same holds for the four
            /// flag handlers below. It also needs the shape's DataObject to be non-null.
            /// </summary>
            private void Collections(ChangeEventArgs args)
            {
            bool collection = (bool)args.Value;
            (node.Shape as BpmnShape).DataObject.Collection = collection;
            }
            /// <summary>
            /// Needs Activity and its SubProcess to exist on the shape.
            /// </summary>
            private void Collapsed(ChangeEventArgs args)
            {
            bool collapsed = (bool)args.Value;
            (node.Shape as BpmnShape).Activity.SubProcess.Collapsed = collapsed;
            }
            private void Adhoc(ChangeEventArgs args)
            {
            bool adhoc = (bool)args.Value;
            (node.Shape as BpmnShape).Activity.SubProcess.Adhoc = adhoc;
            }

            /// <summary>
            /// Sets the call flag on the activity's Task rather than on SubProcess.
            /// </summary>
            private void Call(ChangeEventArgs args)
            {
            bool call = (bool)args.Value;
            (node.Shape as BpmnShape).Activity.Task.Call = call;
            }

            private void Compensation(ChangeEventArgs args)
            {
            bool compensation = (bool)args.Value;
            (node.Shape as BpmnShape).Activity.SubProcess.Compensation = compensation;
            }
       
            /// <summary>
            /// Sets which activity kind the selected node's shape represents.
            /// </summary>
            private void OnChangeassociation(ChangeEventArgs args)
            {
            BpmnActivities activity = (BpmnActivities)Enum.Parse(typeof(BpmnActivities), args.Value.ToString());
            (node.Shape as BpmnShape).Activity.Activity = activity ;
            }
            /// <summary>
            /// Sets the gateway type from a BpmnGateways name.
            /// </summary>
            private void OnChangemessage(ChangeEventArgs args)
            {
            BpmnGateways gateway = (BpmnGateways)Enum.Parse(typeof(BpmnGateways), args.Value.ToString());
            (node.Shape as BpmnShape).Gateway.Type = gateway ;
            }
            /// <summary>
            /// Sets the data object type; DataObject must exist on the shape.
            /// </summary>
            private void OnChangeDataobject(ChangeEventArgs args)
            {
            BpmnDataObjects dataObject = (BpmnDataObjects)Enum.Parse(typeof(BpmnDataObjects), args.Value.ToString());
            (node.Shape as BpmnShape).DataObject.Type = dataObject;
            }

   
        /// <summary>
        /// Replaces the whole Style object, so any stroke width, dash array or other value set
        /// before is dropped, and then re-renders.
        /// </summary>
        private void UpdateStyle()
        {
            node.Style = new ShapeStyle()
                {Fill = "orange", StrokeColor = "blue", Opacity = 1};
            StateHasChanged();
        }

        /// <summary>
        /// Edits the current Style in place; after UpdateStyle this is the new object.
        /// </summary>
        public void FillColorChange(ChangeEventArgs args)
        {
            node.Style.Fill = (string)args.Value;
        }

   
        /// <summary>
        /// Sets the sub-process type from a BpmnSubProcessTypes name.
        /// </summary>
        private void group(ChangeEventArgs args)
        {
            BpmnSubProcessTypes subProcessType = (BpmnSubProcessTypes)Enum.Parse(typeof(BpmnSubProcessTypes), args.Value.ToString());
            (node.Shape as BpmnShape).Activity.SubProcess.Type = subProcessType ;
        }

        /// <summary>
        /// The posted string is stored as the stroke color with no parsing.
        /// </summary>
        public void StrokeColorChange(ChangeEventArgs args)
        {
            node.Style.StrokeColor = (string)args.Value;
        }


        public void StrokeDashArrayChange(ChangeEventArgs args)
        {
            node.Style.StrokeDashArray = (string)args.Value;
        }


        /// <summary>
        /// Parsed as double with no range check, so a value such as 0 or a negative number is
        /// stored as given; OpacityChange below works the same way.
        /// </summary>
        public void StrokeWidthChange(ChangeEventArgs args)
        {
            node.Style.StrokeWidth = double.Parse(args.Value.ToString());
        }

        public void OpacityChange(ChangeEventArgs args)
        {
            node.Style.Opacity = double.Parse(args.Value.ToString());
        }

        private void OnChangeTrigger(ChangeEventArgs args)
        {
            BpmnTriggers trigger = (BpmnTriggers)Enum.Parse(typeof(BpmnTriggers), args.Value.ToString());
            (node.Shape as BpmnShape).Events.Trigger = trigger ;
        }

        private void BpmnTaskschange(ChangeEventArgs args)
        {
            BpmnTasks task = (BpmnTasks)Enum.Parse(typeof(BpmnTasks), args.Value.ToString());
            (node.Shape as BpmnShape).Activity.Task.Type = task ;
        }

          /// <summary>
          /// The loop kind of the task; OnChangeSubprocessLoop sets the same kind on the
          /// sub-process.
          /// </summary>
          private void OnChangeLoop(ChangeEventArgs args)
        {
                BpmnLoops loop = (BpmnLoops)Enum.Parse(typeof(BpmnLoops), args.Value.ToString());
                (node.Shape as BpmnShape).Activity.Task.Loop = loop;
         }

         /// <summary>
         /// Sets the sub-process boundary from a BpmnBoundary name.
         /// </summary>
         private void SubProcessBoundary(ChangeEventArgs args)
        {
             BpmnBoundary boundary = (BpmnBoundary)Enum.Parse(typeof(BpmnBoundary), args.Value.ToString());
                (node.Shape as BpmnShape).Activity.SubProcess.Boundary =boundary ;
        }

            private void OnChangeSubprocessLoop(ChangeEventArgs args)
        {
                BpmnLoops loop = (BpmnLoops)Enum.Parse(typeof(BpmnLoops), args.Value.ToString());
                (node.Shape as BpmnShape).Activity.SubProcess.Loop = loop;
        }
         /// <summary>
         /// Same parsing and re-render as NodeWidthChange, applied to the height.
         /// </summary>
         private void NodeHeightChange(ChangeEventArgs args)
        {
            node.Height = double.Parse(args.Value.ToString());
		    StateHasChanged();
        }

        /// <summary>
        /// Writes the posted integer to the selected annotation's Length; no re-render is
        /// requested.
        /// </summary>
        private void NodeOffsetYChange(ChangeEventArgs args)
        {
            annotation.Length = int.Parse(args.Value.ToString());
	    }
         /// <summary>
         /// Switches the selected node to a BPMN data object by setting both the shape type and its
         /// BPMN kind.
         /// </summary>
         private void AddImage()
        {
            (node.Shape as BpmnShape).Type = Shapes.Bpmn;
            (node.Shape as BpmnShape).Shape = BpmnShapes.DataObject;
       }

            /// <summary>
            /// Same as AddImage but switches the node to a gateway.
            /// </summary>
            private void AddCon()
        {
            (node.Shape as BpmnShape).Type = Shapes.Bpmn;
            (node.Shape as BpmnShape).Shape = BpmnShapes.Gateway;
       }

	    private void AddAnnotation()
            {


		    // Uses the first selected node and does nothing when nothing is selected. Its shape must
		    // be a BpmnShape or the Add call dereferences null.
		    if (diagram.SelectedItems.Nodes.Count == 0) return;
		    Node selectedNode = diagram.SelectedItems.Nodes[0];
		    // Unlike the initial notes it gets no ID, and a length of 200 puts it twice as far out
		    // as the four notes of length 100.
		    BpmnAnnotation newAnnotation = new BpmnAnnotation()
            {               
                        Angle = 140,
                        AnnotationType = AnnotationType.String,
                        Content = "New",
                        Length = 200};
                (selectedNode.Shape as BpmnShape).Annotations.Add(newAnnotation);
            }
	    private void RemoveAnnotation()
    {
           // Removes the last note of the first selected node, where AddAnnotation adds its notes.
           // It does nothing when no node is selected or the node has no notes left.
           if (diagram.SelectedItems.Nodes.Count == 0) return;
           Node selectedNode = diagram.SelectedItems.Nodes[0];
	    var annotations = (selectedNode.Shape as BpmnShape).Annotations;
	    if (annotations.Count > 0) annotations.RemoveAt(annotations.Count - 1);
    }

        /// <summary>
        /// Holds the last saved diagram text; it is null until Save runs, and Load passes whatever
        /// it holds.
        /// </summary>
        string data;

        private void Save()
        {
            data = diagram.SaveDiagram();
        }

        /// <summary>
        /// Awaited, so the event callback renders again only after loading has finished.
        /// </summary>
        private async Task Load()
        {
            await diagram.LoadDiagram(data);
        }
    }
}
