// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm), written from
// the project's calls: the BPMN shapes of nodes and connectors. Every part a page may write into
// starts non-null; the diagram writes each shape's kind and sub-kind on it.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    public class BpmnShape : Shape
    {
        public BpmnShapes Shape { get; set; }
        public BpmnSubEvent Events { get; set; } = new BpmnSubEvent();
        public BpmnActivity Activity { get; set; } = new BpmnActivity();
        public BpmnGateway Gateway { get; set; } = new BpmnGateway();
        public BpmnDataObject DataObject { get; set; } = new BpmnDataObject();
        public BpmnAnnotation Annotation { get; set; } = new BpmnAnnotation();

        /// <summary>Text annotations, each drawn at its angle and length from the node.</summary>
        public DiagramObjectCollection<BpmnAnnotation> Annotations { get; set; } = new DiagramObjectCollection<BpmnAnnotation>();

        internal override string KindName => Shape switch
        {
            BpmnShapes.Event => Kind("Event: " + Events.Event, Events.Trigger != BpmnTriggers.None ? "trigger " + Events.Trigger : null),
            BpmnShapes.Gateway => "Gateway: " + Gateway.Type,
            BpmnShapes.DataObject => Kind("DataObject: " + DataObject.Type, DataObject.Collection ? "collection" : null),
            BpmnShapes.Activity when Activity.Activity == BpmnActivities.Task => Kind("Task: " + Activity.Task.Type,
                Loop(Activity.Task.Loop), Activity.Task.Call ? "call" : null),
            BpmnShapes.Activity when Activity.Activity == BpmnActivities.SubProcess => Kind("SubProcess: " + Activity.SubProcess.Type,
                Activity.SubProcess.Collapsed ? "collapsed" : null, Activity.SubProcess.Adhoc ? "adhoc" : null,
                Activity.SubProcess.Boundary != BpmnBoundary.Default ? "boundary " + Activity.SubProcess.Boundary : null,
                Loop(Activity.SubProcess.Loop), Activity.SubProcess.Compensation ? "compensation" : null),
            _ => Shape.ToString()
        };

        static string Loop(BpmnLoops loop) => loop != BpmnLoops.None ? "loop " + loop : null;

        /// <summary>The name, then the marks that are set, e.g. "Task: Service, loop Standard".</summary>
        internal static string Kind(string name, params string[] marks)
        {
            var parts = new List<string>() { name };
            parts.AddRange(marks);
            parts.RemoveAll(part => part == null);
            return string.Join(", ", parts);
        }
    }

    public enum BpmnShapes { Event, Activity, Gateway, DataObject, DataStore, DataSource, Message, Group, TextAnnotation }

    public class BpmnSubEvent
    {
        public BpmnEvents Event { get; set; }
        public BpmnTriggers Trigger { get; set; }
    }

    public enum BpmnEvents
    {
        Start, NonInterruptingStart, Intermediate, NonInterruptingIntermediate, ThrowingIntermediate, Catching, Throwing, End, None,
        ConditionalEvent, MultipleTrigger, EscalationTrigger
    }

    public enum BpmnTriggers
    {
        None, Cancel, Compensation, Conditional, Error, Escalation, Link, Message, Multiple, Parallel, ParallelMultiple, Signal, Terminate, Timer
    }

    public class BpmnActivity
    {
        public BpmnActivities Activity { get; set; }
        public BpmnTask Task { get; set; } = new BpmnTask();
        public BpmnSubProcess SubProcess { get; set; } = new BpmnSubProcess();
    }

    public enum BpmnActivities { None, Task, SubProcess }

    public class BpmnTask
    {
        public BpmnTasks Type { get; set; }
        public BpmnLoops Loop { get; set; }
        public bool Call { get; set; }
    }

    public enum BpmnTasks { None, BusinessRule, InstantiatingReceive, Manual, Receive, Script, Send, Service, User }

    public enum BpmnLoops { None, Standard, ParallelMultiInstance, SequenceMultiInstance }

    /// <summary>A sub-process; the nodes whose IDs Processes lists are placed inside it by their margins.</summary>
    public class BpmnSubProcess
    {
        public bool Collapsed { get; set; } = true;
        public bool Adhoc { get; set; }
        public bool Compensation { get; set; }
        public BpmnLoops Loop { get; set; }
        public BpmnBoundary Boundary { get; set; }
        public BpmnSubProcessTypes Type { get; set; }
        public DiagramObjectCollection<string> Processes { get; set; } = new DiagramObjectCollection<string>();
        public BpmnTransactionSubProcess Transaction { get; set; }
    }

    public enum BpmnBoundary { Default, Call, Event }

    public enum BpmnSubProcessTypes { None, Transaction, Event }

    /// <summary>The events on the edge of a transaction sub-process.</summary>
    public class BpmnTransactionSubProcess
    {
        public BpmnTransactionEvent Failure { get; set; } = new BpmnTransactionEvent();
        public BpmnTransactionEvent Success { get; set; } = new BpmnTransactionEvent();
        public BpmnTransactionEvent Cancel { get; set; } = new BpmnTransactionEvent();
    }

    public class BpmnTransactionEvent
    {
        public bool Visible { get; set; } = true;
    }

    public class BpmnGateway
    {
        public BpmnGateways Type { get; set; }
    }

    public enum BpmnGateways
    {
        None, Exclusive, ExclusiveDatabased, Inclusive, Parallel, Complex, ComplexGateway, EventBased, ExclusiveEventBased,
        ExclusiveEventbasedInstantiate, ParallelEventBased
    }

    public class BpmnDataObject
    {
        public BpmnDataObjects Type { get; set; }
        public bool Collection { get; set; }
    }

    public enum BpmnDataObjects { None, Input, Output }

    /// <summary>A note at Angle degrees (clockwise from the right) and Length beyond the node's edge.</summary>
    public class BpmnAnnotation
    {
        public string ID { get; set; }
        public string Text { get; set; }

        /// <summary>The same text as <see cref="Text"/>.</summary>
        [JsonIgnore]
        public string Content { get => Text; set => Text = value; }
        public double Angle { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public AnnotationType AnnotationType { get; set; }
    }

    public enum AnnotationType { String }

    /// <summary>The kind of a connector's shape.</summary>
    [JsonDerivedType(typeof(ConnectorShape), nameof(ConnectorShape))]
    [JsonDerivedType(typeof(BpmnFlow), nameof(BpmnFlow))]
    public class ConnectorShape
    {
        public ConnectionShapes Type { get; set; }

        /// <summary>The name of the kind that the diagram writes on the connector, if any.</summary>
        internal virtual string KindName => null;
    }

    /// <summary>Bpmn, BPMNFlow and BpmnFlow are one kind under the names the pages use.</summary>
    public enum ConnectionShapes { Bpmn, BPMNFlow = Bpmn, BpmnFlow = Bpmn }

    /// <summary>A BPMN flow: its kind, and the sub-kind of that kind.</summary>
    public class BpmnFlow : ConnectorShape
    {
        public BpmnFlows Flow { get; set; }
        public BpmnSequenceFlows Sequence { get; set; }
        public BpmnAssociationFlows Association { get; set; }
        public BpmnMessageFlows Message { get; set; }

        internal override string KindName => Flow + ": " + (Flow == BpmnFlows.Sequence ? Sequence.ToString()
            : Flow == BpmnFlows.Association ? Association.ToString() : Message.ToString());
    }

    public enum BpmnFlows { Sequence, Association, Message }

    public enum BpmnSequenceFlows { Normal, Default, Conditional }

    public enum BpmnAssociationFlows { Default, Directional, BiDirectional }

    /// <summary>Initiating and NonInitiating are the same members as InitiatingMessage and NonInitiatingMessage.</summary>
    public enum BpmnMessageFlows
    {
        Default, InitiatingMessage, NonInitiatingMessage, Initiating = InitiatingMessage, NonInitiating = NonInitiatingMessage
    }
}
