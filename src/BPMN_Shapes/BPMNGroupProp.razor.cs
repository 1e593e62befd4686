/*
 * Renders a Blazor page with a property panel beside a Syncfusion diagram that starts with a BPMN
 * transaction sub-process, a start event inside it, a free-standing start event and a sequence
 * flow. Choosing a node in the drop-down stores it in the node field, and the buttons and number
 * inputs then act on that stored node, either adding or removing "node5" from its sub-process
 * child list or moving it. The nodes and connectors collections are filled in OnInitialized and
 * passed to the diagram with two-way change callbacks. The diagram and clipboard references are
 * captured during rendering and linked after each render. The remaining handlers follow one
 * pattern: parse the event value, then write it into the selected node's BpmnShape, its Style or
 * the chosen annotation.
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WasmNativeImplementation.Shared;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    /// <summary>
    /// Routable page at "/BPMNGroupProp"; the markup is built by hand in BuildRenderTree instead of
    /// from a .razor template.
    /// </summary>
    [Route("/BPMNGroupProp")]
    public class BPMNGroupPropertyChange : ComponentBase
    {
        /// <summary>
        /// Set by the component reference capture in BuildRenderTree, so it stays null until the
        /// first render has finished.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Captured the same way as diagram, then given the diagram reference in
        /// OnAfterRenderAsync.
        /// </summary>
        Clipboard clipboard;
        /// <summary>
        /// The node picked in the drop-down; the offset, group and shape handlers all read and
        /// write through this one reference.
        /// </summary>
        Node node;
        /// <summary>
        /// The annotation picked by OnSelectText; the angle, size and length handlers write to it.
        /// </summary>
        BpmnAnnotation annotation;
        Connector connector;
        /// <summary>
        /// The integer passed to each builder call is a Blazor sequence number that must stay fixed
        /// for its position so the renderer can diff frames, which is why they run 0 to 78 in
        /// source order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Lays the panel and the diagram side by side, 70% and 25% wide, with floats.
            __builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "id", "properties");
            __builder.AddMarkupContent(3, "\r\n    ");
            __builder.OpenComponent<Clipboard>(4);
            // Stores the Clipboard instance once it exists; OnAfterRenderAsync depends on this
            // having run.
            __builder.AddComponentReferenceCapture(5, (__value) => { clipboard = (Clipboard)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\r\n    ");
            __builder.AddMarkupContent(7, "<b> Node Selection:</b>\r\n    ");

            // Option values "0", "1" and "2" are list indexes that OnSelectNode uses, not node
            // IDs.
            __builder.OpenElement(8, "select");
            __builder.AddAttribute(9, "id", "selectionOption");
            __builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectNode));
            __builder.AddMarkupContent(11, "\r\n        ");
            __builder.OpenElement(12, "option");
            // A disabled, preselected placeholder, so the change event fires only once a real node
            // is picked.
            __builder.AddAttribute(13, "disabled", true);
            __builder.AddAttribute(14, "selected", true);
            __builder.AddContent(15, "Nodes");
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\r\n        ");
            __builder.OpenElement(17, "option");
            __builder.AddAttribute(18, "value", "0");
            __builder.AddContent(19, "Node 1");
            __builder.CloseElement();
            __builder.AddMarkupContent(20, "\r\n        ");
            __builder.OpenElement(21, "option");
            __builder.AddAttribute(22, "value", "1");
            __builder.AddContent(23, "Node 2");
            __builder.CloseElement();
            __builder.AddMarkupContent(24, "\r\n        ");
            __builder.OpenElement(25, "option");
            __builder.AddAttribute(26, "value", "2");
            __builder.AddContent(27, "Node 3");
            __builder.CloseElement();
            __builder.AddMarkupContent(28, "\r\n    ");
            __builder.CloseElement();

            __builder.AddMarkupContent(29, "\r\n    <br><br>\r\n    ");
            // Acts on whichever node is selected, and only takes effect when that node has a
            // sub-process.
            __builder.OpenElement(30, "button");
            __builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, process));
            __builder.AddContent(32, "Add Node into Group");
            __builder.CloseElement();
            __builder.AddMarkupContent(33, "\r\n    <br><br>\r\n    ");
            __builder.OpenElement(34, "button");
            __builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, removeprocess));
            __builder.AddContent(36, "Remove Node from Group");
            __builder.CloseElement();

            __builder.AddMarkupContent(37, "\r\n    <br><br>\r\n    ");
            __builder.AddMarkupContent(38, "<b>OffsetX:</b>\r\n    ");
            // Starts at 100 and moves in steps of 100 between 100 and 500; the handler is guarded
            // against a blank field and against no node being selected.
            __builder.OpenElement(39, "input");
            __builder.AddAttribute(40, "type", "number");
            __builder.AddAttribute(41, "value", "100");
            __builder.AddAttribute(42, "min", "100");
            __builder.AddAttribute(43, "max", "500");
            __builder.AddAttribute(44, "step", "100");
            __builder.AddAttribute(45, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeOffsetXChange));
            __builder.CloseElement();
            __builder.AddMarkupContent(46, "\r\n    ");
            __builder.AddMarkupContent(47, "<b>OffsetY:</b>\r\n    ");
            __builder.OpenElement(48, "input");
            __builder.AddAttribute(49, "type", "number");
            __builder.AddAttribute(50, "value", "100");
            __builder.AddAttribute(51, "min", "100");
            __builder.AddAttribute(52, "max", "500");
            __builder.AddAttribute(53, "step", "100");
            __builder.AddAttribute(54, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, NodeOffsetYChange));
            __builder.CloseElement();

            __builder.AddMarkupContent(55, "\r\n    <br>    \r\n    ");
            // Save and Load share the data field, so Load brings back the diagram as it was at the
            // most recent Save.
            __builder.OpenElement(56, "input");
            __builder.AddAttribute(57, "type", "button");
            __builder.AddAttribute(58, "value", "Save");
            __builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            __builder.CloseElement();
            __builder.AddMarkupContent(60, "\r\n    ");
            __builder.OpenElement(61, "input");
            __builder.AddAttribute(62, "type", "button");
            __builder.AddAttribute(63, "value", "Load");
            __builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            __builder.CloseElement();
            __builder.AddMarkupContent(65, "\r\n    ");
            __builder.CloseElement();

            __builder.AddMarkupContent(66, "\r\n    \r\n    ");
            __builder.OpenElement(67, "div");
            __builder.AddAttribute(68, "id", "diagram-space");
            __builder.AddMarkupContent(69, "\r\n        ");
            __builder.OpenComponent<SfDiagramWasm>(70);
            __builder.AddAttribute(71, "Width", "1000px");
            __builder.AddAttribute(72, "Height", "800px");
            // The same collection objects built in OnInitialized are passed in, so nodes added
            // there show up on the first render.
            __builder.AddAttribute(73, "Nodes", nodes);
            // Two-way binding: if the diagram sends back a new collection, the field is replaced
            // and later handlers index into that one.
            __builder.AddAttribute(74, "NodesChanged", EventCallback.Factory.Create<DiagramObjectCollection<Node>>(this, value => nodes = value));
            __builder.AddAttribute(75, "Connectors", connectors);
            __builder.AddAttribute(76, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            // Captures the diagram so Save, Load and the clipboard can call into it.
            __builder.AddComponentReferenceCapture(77, (__value) => { diagram = (SfDiagramWasm)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(78, "\r\n    ");
            __builder.CloseElement();
        }
        /// <summary>
        /// Runs after every render, when the captured references have been set, so the clipboard
        /// always holds the live diagram.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            clipboard.diagram = diagram;
            return base.OnAfterRenderAsync(firstRender);
        }


        /// <summary>
        /// Field initializers run before this, so nodes and connectors already exist when items are
        /// added. The order of the Add calls sets the indexes the drop-down uses: 0 is "node2", 1
        /// is "new", 2 is "node5".
        /// </summary>
        protected override void OnInitialized()
        {
            // An expanded transaction sub-process whose Processes list names "new", which makes
            // the node with ID "new" its child from the start.
            Node subProcessNode = new Node()
            {
                ID = "node2",
                Width = 100,
                Style = new ShapeStyle(),
                Height = 100,
                OffsetX = 300,
                OffsetY = 300,
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Activity,
                    Activity = new BpmnActivity()
                    {
                        Activity = BpmnActivities.SubProcess,
                        SubProcess = new BpmnSubProcess()
                        {
                            Collapsed = false,
                            Type = BpmnSubProcessTypes.Transaction,
                           
                            Processes = new DiagramObjectCollection<string> { "new" }
                        }
                    }
                }
            };
            // Becomes nodes[0], chosen by the "Node 1" option.
            nodes.Add(subProcessNode);

            // The child named in the sub-process's Processes list; it sets Margin and no offsets.
            Node childNode = new Node()
            {
                ID = "new",
                Width = 30,
                Height = 30,
                Margin = new Margin { Left = 200, Top = 200 },
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start
                    }
                }
            };
            // Becomes nodes[1], chosen by the "Node 2" option.
            nodes.Add(childNode);

            // Not in any group at first; process() adds its ID "node5" to the selected node's
            // child list.
            Node node5 = new Node()
            {
                ID = "node5",
                Width = 30,
                OffsetX = 100,
                OffsetY = 100,
                Height = 30,
                Margin = new Margin { Left = 400, Top = 250 },
                Shape = new BpmnShape()
                {
                    Type = Shapes.Bpmn,
                    Shape = BpmnShapes.Event,
                    Events = new BpmnSubEvent()
                    {
                        Event = BpmnEvents.Start
                    }
                }
            };
            // Becomes nodes[2], chosen by "Node 3", the only option that selects this node.
            nodes.Add(node5);

            // A default sequence flow that runs from the child event "new" to its own parent
            // sub-process "node2".
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourceID = "new",
                TargetID = "node2",
                
                Type = Segments.Straight,
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.BPMNFlow,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Default,
                }
            };
            connectors.Add(connector1);
        }

        /// <summary>
        /// Starts empty and is filled in OnInitialized; the ConnectorsChanged callback can replace
        /// it.
        /// </summary>
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>()
        {

        };

        /// <summary>
        /// Starts empty and is filled in OnInitialized; its item order must match the drop-down
        /// option values.
        /// </summary>
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>()
        {            
        };

        /// <summary>
        /// Reads the option's value as a list index, for example "2" selects nodes[2], which is
        /// "node5".
        /// </summary>
        void OnSelectNode(ChangeEventArgs args)
        {
            int Index = int.Parse(args.Value.ToString());
            this.node = this.nodes[Index];
        }
   

        /// <summary>
        /// Applies the typed value directly to the selected node and re-renders. Nothing changes
        /// until a node is selected, nor while the field is empty.
        /// </summary>
        void NodeOffsetXChange(ChangeEventArgs args)
        {
            if (this.node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetX)) return;
            this.node.OffsetX = offsetX;
            StateHasChanged();
        }
        /// <summary>
        /// Writes straight into the node's existing Margin object, then re-renders.
        /// </summary>
        void MarginLeftChange(ChangeEventArgs args)
        {
            this.node.Margin.Left = double.Parse(args.Value.ToString());
            StateHasChanged();
        }
        void MarginTopChange(ChangeEventArgs args)
        {
            this.node.Margin.Top = double.Parse(args.Value.ToString());
            StateHasChanged();
        }
        /// <summary>
        /// Parses the value as an integer and sets the selected annotation's Angle; the width and
        /// height handlers below follow the same steps.
        /// </summary>
        void AngleChange(ChangeEventArgs args)
        {
            this.annotation.Angle = int.Parse(args.Value.ToString());
            StateHasChanged();
        }
        void WidthChange(ChangeEventArgs args)
        {
            this.annotation.Width = int.Parse(args.Value.ToString());
            StateHasChanged();
        }

        void HeightChange(ChangeEventArgs args)
        {
            this.annotation.Height = int.Parse(args.Value.ToString());
            StateHasChanged();
        }
        /// <summary>
        /// Parses the value as an integer and sets the annotation's Length.
        /// </summary>
        void LengthChange(ChangeEventArgs args)
        {
            this.annotation.Length = int.Parse(args.Value.ToString());
        }

        void NodeWidthChange(ChangeEventArgs args)
        {
            this.node.Width = double.Parse(args.Value.ToString());
            StateHasChanged();
        }

        /// <summary>
        /// Parses an event name such as "Start" into BpmnEvents and sets it on the selected node's
        /// event shape.
        /// </summary>
        void OnChangeConnectorType(ChangeEventArgs args)
        {
            BpmnEvents binding = (BpmnEvents)Enum.Parse(typeof(BpmnEvents), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Events.Event = binding;
        }
        void OnSegmentCollChange(ChangeEventArgs args)
        {
            // Switches which BPMN shape the node draws, for example "Gateway" parsed by name into
            // BpmnShapes.
            BpmnShapes binding = (BpmnShapes)Enum.Parse(typeof(BpmnShapes), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Shape = binding;
        }

        /// <summary>
        /// Picks an annotation by its index in the selected node's BpmnShape.Annotations.
        /// </summary>
        void OnSelectText(ChangeEventArgs args)
        {
            int Index = int.Parse(args.Value.ToString());
            this.annotation = (this.node.Shape as BpmnShape).Annotations[Index];
        }
        /// <summary>
        /// Casts ChangeEventArgs.Value straight to bool, so it expects a checkbox's checked value,
        /// as do the four toggles below.
        /// </summary>
        void Collections(ChangeEventArgs args)
        {
            var activity = this.node.Shape as BpmnShape;
            activity.DataObject.Collection = (bool)args.Value;

        }
        /// <summary>
        /// Sets the Collapsed flag on the selected node's sub-process.
        /// </summary>
        void Collapsed(ChangeEventArgs args)
        {
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.SubProcess.Collapsed = (bool)args.Value;

        }
        void Adhoc(ChangeEventArgs args)
        {
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.SubProcess.Adhoc = (bool)args.Value;

        }
        void Call(ChangeEventArgs args)
        {
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.Task.Call = (bool)args.Value;

        }
        void Compensation(ChangeEventArgs args)
        {
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.SubProcess.Compensation = (bool)args.Value;

        }
   
        /// <summary>
        /// Parses the name into BpmnActivities, for example switching between a task and a
        /// sub-process.
        /// </summary>
        void OnChangeassociation(ChangeEventArgs args)
        {
            BpmnActivities binding = (BpmnActivities)Enum.Parse(typeof(BpmnActivities), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.Activity = binding;
        }
        /// <summary>
        /// Parses the name into BpmnGateways and sets the selected node's gateway type.
        /// </summary>
        void OnChangemessage(ChangeEventArgs args)
        {
            BpmnGateways binding = (BpmnGateways)Enum.Parse(typeof(BpmnGateways), args.Value.ToString());
            var gateway = this.node.Shape as BpmnShape;
            gateway.Gateway.Type = binding;
        }
        /// <summary>
        /// Parses the name into BpmnDataObjects and sets the type of the selected node's data
        /// object.
        /// </summary>
        void OnChangeDataobject(ChangeEventArgs args)
        {
            BpmnDataObjects binding = (BpmnDataObjects)Enum.Parse(typeof(BpmnDataObjects), args.Value.ToString());
            var dataobject = this.node.Shape as BpmnShape;
            dataobject.DataObject.Type = binding;
        }
        /// <summary>
        /// Replaces the whole Style object at once, unlike the handlers below, which each change
        /// one property of the existing Style.
        /// </summary>
        void UpdateStyle()
        {
            this.node.Style = new ShapeStyle() { Fill = "orange", StrokeColor = "blue", Opacity = 1 };
            StateHasChanged();
        }

        /// <summary>
        /// Takes the value as a colour string and writes it unchanged to the fill.
        /// </summary>
        public void FillColorChange(ChangeEventArgs args)
        {
            this.node.Style.Fill = (string)args.Value;
        }

        /// <summary>
        /// Parses a sub-process type such as "Transaction" or "Event" and sets it on the selected
        /// node's sub-process.
        /// </summary>
        void group(ChangeEventArgs args)
        {
            BpmnSubProcessTypes binding = (BpmnSubProcessTypes)Enum.Parse(typeof(BpmnSubProcessTypes), args.Value.ToString());
            var shape = this.node.Shape as BpmnShape;
            shape.Activity.SubProcess.Type = binding;
        }

        /// <summary>
        /// Adds "node5" to the selected node's child list by ID. Nothing happens with no node
        /// selected or with a node that has no sub-process. Repeated clicks call Add again with
        /// the same ID.
        /// </summary>
        void process()
        {

            (this.node?.Shape as BpmnShape)?.Activity?.SubProcess?.Processes.Add("node5");
        }
        /// <summary>
        /// Removes the first "node5" entry from the child list. If the ID is not present, the list
        /// is left as it was. Nothing happens with no node selected or with a node that has no
        /// sub-process.
        /// </summary>
        void removeprocess()
        {
            (this.node?.Shape as BpmnShape)?.Activity?.SubProcess?.Processes.Remove("node5");
        }

        /// <summary>
        /// Takes the value as a string and writes it unchanged to the stroke colour.
        /// </summary>
        public void StrokeColorChange(ChangeEventArgs args)
        {

            this.node.Style.StrokeColor = (string)args.Value;
        }

        /// <summary>
        /// Takes the dash pattern as a string and writes it unchanged.
        /// </summary>
        public void StrokeDashArrayChange(ChangeEventArgs args)
        {

            this.node.Style.StrokeDashArray = (string)args.Value;
        }

        /// <summary>
        /// Parses the width with the current culture and writes it to the stroke width.
        /// </summary>
        public void StrokeWidthChange(ChangeEventArgs args)
        {

            this.node.Style.StrokeWidth = double.Parse(args.Value.ToString());
        }

        /// <summary>
        /// Parses the opacity with the current culture and writes it to the node's style.
        /// </summary>
        public void OpacityChange(ChangeEventArgs args)
        {
            this.node.Style.Opacity = double.Parse(args.Value.ToString());
        }

        /// <summary>
        /// Parses the name into BpmnTriggers and sets the trigger on the selected node's event.
        /// </summary>
        void OnChangeTrigger(ChangeEventArgs args)
        {
            BpmnTriggers binding = (BpmnTriggers)Enum.Parse(typeof(BpmnTriggers), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Events.Trigger = binding;
        }
        /// <summary>
        /// Parses the name into BpmnTasks and sets the type on the selected node's task.
        /// </summary>
        void BpmnTaskschange(ChangeEventArgs args)
        {
            BpmnTasks binding = (BpmnTasks)Enum.Parse(typeof(BpmnTasks), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.Task.Type = binding;
        }
        /// <summary>
        /// Parses the name into BpmnLoops and sets the loop on the task; the sub-process loop
        /// handler below does the same for the sub-process.
        /// </summary>
        void OnChangeLoop(ChangeEventArgs args)
        {
            BpmnLoops binding = (BpmnLoops)Enum.Parse(typeof(BpmnLoops), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.Task.Loop = binding;
        }
        /// <summary>
        /// Parses the name into BpmnBoundary and sets the sub-process boundary style.
        /// </summary>
        void SubProcessBoundary(ChangeEventArgs args)
        {
            BpmnBoundary binding = (BpmnBoundary)Enum.Parse(typeof(BpmnBoundary), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.SubProcess.Boundary = binding;
        }
        void OnChangeSubprocessLoop(ChangeEventArgs args)
        {
            BpmnLoops binding = (BpmnLoops)Enum.Parse(typeof(BpmnLoops), args.Value.ToString());
            var activity = this.node.Shape as BpmnShape;
            activity.Activity.SubProcess.Loop = binding;
        }
        /// <summary>
        /// Parses the height with the current culture, sets it, then re-renders.
        /// </summary>
        void NodeHeightChange(ChangeEventArgs args)
        {
            this.node.Height = double.Parse(args.Value.ToString());
            StateHasChanged();
        }
        /// <summary>
        /// Follows the same steps as the X handler: it does nothing with no node selected or with
        /// text that does not parse, and it parses with the invariant culture, so "250.5" gives
        /// 250.5 whatever the browser locale.
        /// </summary>
        void NodeOffsetYChange(ChangeEventArgs args)
        {
            if (this.node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetY)) return;
            this.node.OffsetY = offsetY;
            StateHasChanged();
        }

        /// <summary>
        /// Keeps the existing BpmnShape object and changes only its type and shape, turning the
        /// selected node into a data source.
        /// </summary>
        void AddImage()
        {
            (this.node.Shape as BpmnShape).Type = Shapes.Bpmn;
            (this.node.Shape as BpmnShape).Shape = BpmnShapes.DataSource;
        }
        /// <summary>
        /// Same steps as AddImage, but it turns the node into a message shape.
        /// </summary>
        void AddCon()
        {
            (this.node.Shape as BpmnShape).Type = Shapes.Bpmn;
            (this.node.Shape as BpmnShape).Shape = BpmnShapes.Message;
        }
        /// <summary>
        /// Holds the serialized diagram string from the most recent Save; each Save overwrites it.
        /// </summary>
        private string data;
        /// <summary>
        /// Asks the diagram to serialize its current state, groups and connectors included.
        /// </summary>
        private void Save()
        {
            data = this.diagram.SaveDiagram();
        }

        /// <summary>
        /// Rebuilds the diagram from the string stored by Save, so Save must run before this has
        /// anything to restore.
        /// </summary>
        private async Task Load()
        {
            await this.diagram.LoadDiagram(data);
        }
    }
}
