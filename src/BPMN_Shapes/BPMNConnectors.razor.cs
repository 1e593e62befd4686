/*
 * Shows a Blazor page that draws nine sample BPMN connectors in a diagram and lets the user save
 * and reload the diagram's state. OnInitialized fills the connector collection before the first
 * render. BuildRenderTree hands that collection to the diagram with two-way binding and captures
 * references to the diagram and the Clipboard component. After each render, OnAfterRenderAsync
 * gives the Clipboard the diagram reference, because captured references exist only once rendering
 * has run. Save stores the diagram as a string in a field and Load feeds that same string back, so
 * Load relies on an earlier Save in the same component instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Threading.Tasks;
using WasmNativeImplementation.Shared;

namespace WasmNativeImplementation.Pages.BPMN_Shapes
{
    /// <summary>
    /// Reachable at /BPMNConnectors; the page's whole markup comes from BuildRenderTree below.
    /// </summary>
    [Route("/BPMNConnectors")]
    public class BPMNConnectors : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture during rendering, so it is still null inside OnInitialized
        /// and only usable from OnAfterRenderAsync and the button handlers.
        /// </summary>
        private SfDiagramWasm diagram;
        /// <summary>
        /// Also filled by a reference capture; OnAfterRenderAsync reads it to pass the diagram
        /// over.
        /// </summary>
        private Clipboard clipboard;
        /// <summary>
        /// Holds the string from the last Save; it stays null until Save has run, and Load passes
        /// whatever is here.
        /// </summary>
        private string data;
        /// <summary>
        /// Created with the component so OnInitialized can add to it before the first render; the
        /// ConnectorsChanged binding may later replace it with the collection the diagram reports.
        /// </summary>
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();

        /// <summary>
        /// Builds a properties panel holding the Clipboard and two buttons, then the diagram area.
        /// The sequence numbers are fixed literals, which Blazor's diffing uses to match frames
        /// between renders, so each must stay unique and unchanged.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Inline styles split the page: diagram-space floats left at 70% width and properties
            // floats right at 25%.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            builder.AddMarkupContent(3, "\r\n    ");
            builder.OpenComponent<Clipboard>(4);
            builder.AddComponentReferenceCapture(5, value => clipboard = (Clipboard)value);
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n    ");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "value", "Save");
            // Creating the callback with this as receiver makes the component re-render after Save
            // completes.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n    ");
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "value", "Load");
            // Load returns a Task, so the callback awaits it before the component re-renders.
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "id", "diagram-space");
            builder.AddMarkupContent(20, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(21);
            builder.AddAttribute(22, "Width", "1000px");
            builder.AddAttribute(23, "Height", "800px");
            // Together with ConnectorsChanged this forms two-way binding: the diagram receives the
            // collection, and when it reports a change the field is replaced, so the next render
            // passes the updated collection back.
            builder.AddAttribute(24, "Connectors", connectors);
            builder.AddAttribute(25, "ConnectorsChanged", EventCallback.Factory.Create<DiagramObjectCollection<Connector>>(this, value => connectors = value));
            // The reference is assigned as part of rendering, which is why it is only read after
            // render, never during initialization.
            builder.AddComponentReferenceCapture(26, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n");
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs after every render, not only the first. It cannot move to OnInitialized because
            // both captured references are still null before the first render.
            clipboard.diagram = diagram;
            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Lays out nine orthogonal connectors in a 3 by 3 grid. Rows start at Y 100, 300 and 500,
        /// and each connector spans 100 downward. Columns run from X 100, 300 and 500, each
        /// spanning 200 to the right. Row one holds sequence flows, row two associations and row
        /// three message flows, with a different subtype in each column. For example, connector5
        /// sits in row two, column two, and runs from (300,300) to (500,400) as a bidirectional
        /// association.
        /// </summary>
        protected override void OnInitialized()
        {

            //Initializes connector object
            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourcePoint = new Point() { X = 100, Y = 100 },
                TargetPoint = new Point() { X = 300, Y = 200 },
                Type = Segments.Orthogonal,
                //Set connector type as Sequence
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Default
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector1);
            //Initializes connector object

            Connector connector2 = new Connector()
            {
                ID = "connector2",
                SourcePoint = new Point() { X = 300, Y = 100 },
                TargetPoint = new Point() { X = 500, Y = 200 },
                Type = Segments.Orthogonal,
                //Set connector type as Sequence
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Conditional
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector2);

            //Initializes connector object
            Connector connector3 = new Connector()
            {
                ID = "connector3",
                SourcePoint = new Point() { X = 500, Y = 100 },
                TargetPoint = new Point() { X = 700, Y = 200 },
                Type = Segments.Orthogonal,
                //Set connector type as Sequence
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Sequence,
                    Sequence = BpmnSequenceFlows.Normal
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector3);

            //Initializes connector object
            Connector connector4 = new Connector()
            {
                ID = "connector4",
                SourcePoint = new Point() { X = 100, Y = 300 },
                TargetPoint = new Point() { X = 300, Y = 400 },
                Type = Segments.Orthogonal,
                //Set connector type as Association
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Association,
                    Association = BpmnAssociationFlows.Default
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector4);

            //Initializes connector object
            Connector connector5 = new Connector()
            {
                ID = "connector5",
                SourcePoint = new Point() { X = 300, Y = 300 },
                TargetPoint = new Point() { X = 500, Y = 400 },
                Type = Segments.Orthogonal,
                //Set connector type as Association
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Association,
                    Association = BpmnAssociationFlows.BiDirectional
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector5);

            //Initializes connector object
            Connector connector6 = new Connector()
            {
                ID = "connector6",
                SourcePoint = new Point() { X = 500, Y = 300 },
                TargetPoint = new Point() { X = 700, Y = 400 },
                Type = Segments.Orthogonal,
                //Set connector type as Association
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Association,
                    Association = BpmnAssociationFlows.Directional
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector6);

            //Initializes connector object
            Connector connector7 = new Connector()
            {
                ID = "connector7",
                SourcePoint = new Point() { X = 100, Y = 500 },
                TargetPoint = new Point() { X = 300, Y = 600 },
                Type = Segments.Orthogonal,
                //Set connector type as Messageflow
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Message,
                    Message = BpmnMessageFlows.Default
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector7);

            //Initializes connector object
            Connector connector8 = new Connector()
            {
                ID = "connector8",
                SourcePoint = new Point() { X = 300, Y = 500 },
                TargetPoint = new Point() { X = 500, Y = 600 },
                Type = Segments.Orthogonal,
                //Set connector type as Messageflow
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Message,
                    Message = BpmnMessageFlows.NonInitiating
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector8);

            //Initializes connector object
            Connector connector9 = new Connector()
            {
                ID = "connector9",
                SourcePoint = new Point() { X = 500, Y = 500 },
                TargetPoint = new Point() { X = 700, Y = 600 },
                Type = Segments.Orthogonal,
                //Set connector type as Messageflow
                Shape = new BpmnFlow()
                {
                    Type = ConnectionShapes.Bpmn,
                    Flow = BpmnFlows.Message,
                    Message = BpmnMessageFlows.Initiating
                }
            };


            //Add connector to the connector's collection
            connectors.Add(connector9);

        }

        private void Save()
        {
            // Keeps the diagram's saved state only in this component's data field; nothing is
            // written elsewhere, so the state lasts only as long as this instance.
            data = diagram.SaveDiagram();
        }

        private async Task Load()
        {
            // Hands the string from the most recent Save back to the diagram; call order matters,
            // since before any Save the field is still null.
            await diagram.LoadDiagram(data);
        }
    }
}
