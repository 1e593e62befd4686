/*
 * Builds a diagram page with three nodes and three connectors, then logs diagram events as text.
 * The connectors differ in routing: one straight with an explicit segment point, one orthogonal
 * with no listed segments, and one bezier with a single bezier segment. Every event handler first
 * copies IsCancelEvent into args.Cancel, so one flag decides whether each reported change may
 * proceed, and then appends a readable dump of the event arguments to EventValue. The selection
 * helpers act through the diagram field, so it must be non-null before any of them run.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace WasmNativeImplementation.Pages.Interaction
{
    [Route("/SegmentEditing")]
    public partial class SegmentEditing
    {
        /// <summary>
        /// Filled once in OnInitialized. Nothing else in this class adds to or removes from these
        /// collections.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        /// <summary>
        /// Running event log that grows with every handled event. Only OnClearEventTracker empties
        /// it.
        /// </summary>
        string EventValue = string.Empty;

        /// <summary>
        /// Runs once at component initialization, so all shapes are in the collections before the
        /// first render.
        /// </summary>
        protected override void OnInitialized()
        {
            nodes.Add(new Node()
            {
                ID = "node1",
                Width = 100,
                Height = 100,
                OffsetX = 50,
                OffsetY = 50,
            });
            // Placed at (2000,2000), far from the other shapes near the origin, so it lies well
            // outside the area they occupy.
            nodes.Add(new Node()
            {
                ID = "node2",
                OffsetX = 2000,
                OffsetY = 2000,
                Width = 80,
                Height = 130
            });
            //To create a new node.
            nodes.Add(new Node()
            {
                ID = "node3",
                OffsetX = 300,
                OffsetY = 350,
                Width = 100,
                Height = 75
            });
            // Straight connector whose single segment point (300,200) lies off the direct line
            // from (200,100) to (340,150), so the path has a bend that can be edited.
            connectors.Add(new Connector()
            {
                ID = "Connector1",
                Constraints = ConnectorConstraints.Default,
                SourcePoint = new Point { X = 200, Y = 100 },
                TargetPoint = new Point { X = 340, Y = 150 },
                Segments = new DiagramObjectCollection<ConnectorSegment>
                {
                    new StraightSegment{ Type = Segments.Straight, Point = new Point { X = 300, Y = 200 } },
                }
            });
            // Orthogonal connector with no Segments given, so the route between (400,100) and
            // (500,200) is left to the library.
            connectors.Add(new Connector()
            {
                ID = "Connector2",
                Constraints = ConnectorConstraints.Default,
                Type = Segments.Orthogonal,
                SourcePoint = new Point { X = 400, Y = 100 },
                TargetPoint = new Point { X = 500, Y = 200 }
            });
            // Bezier connector with one bezier segment at (100,150), which shapes the curve
            // between (100,200) and (200,300).
            connectors.Add(new Connector()
            {
                ID = "Connector3",
                Constraints = ConnectorConstraints.Default,
                Type = Segments.Bezier,
                SourcePoint = new Point { X = 100, Y = 200 },
                TargetPoint = new Point { X = 200, Y = 300 },
                Segments = new DiagramObjectCollection<ConnectorSegment>
                {
                    new BezierSegment{ Type = Segments.Bezier, Point = new Point { X = 100, Y = 150 } }
                }
            });
        }
        /// <summary>
        /// Defaults to false. Every handler below writes it into args.Cancel, so setting it to true
        /// cancels each selection, drag, connection and end-point change the handlers see.
        /// </summary>
        private bool IsCancelEvent;
        private SfDiagramWasm diagram;
        void OnSelectionChange(SelectionChangeEventArgs args)
        {
            // Cancel is set before logging, so the logged args.Cancel always equals the current
            // flag value.
            args.Cancel = IsCancelEvent;
            EventValue += "SelectionChange:\n";
            EventValue += "args.State:" + args.State.ToString() + "\n args.Type:" + args.Type.ToString() + "\n args.Cancel:" + args.Cancel.ToString() + "\n args.Cause:" + args.Cause.ToString() + "args.NewValue.Count:" + args.NewValue.Count.ToString() + "\n";
            if (args.NewValue.Count > 0)
            {
                for (int i = 0; i < args.NewValue.Count; i++)
                {
                    // Each selected item is cast to NodeBase only to read its ID. Connectors are
                    // also stored as NodeBase elsewhere in this class.
                    NodeBase ele = (args.NewValue[i] as NodeBase);
                    EventValue += "args.NewValue[" + i.ToString() + "].ID" + ele.ID + "\n";
                }
            }
            // Old selection is logged after the new one, so each entry reads as the new state
            // followed by the previous state.
            EventValue += "args.OldValue.Count:" + args.OldValue.Count.ToString() + "\n";
            if (args.OldValue.Count > 0)
            {
                for (int j = 0; j < args.OldValue.Count; j++)
                {
                    NodeBase ele = (args.OldValue[j] as NodeBase);
                    EventValue += "args.OldValue[" + j.ToString() + "].ID" + ele.ID + "\n";
                }
            }
        }
        void OnClearSelection()
        {
            diagram.ClearSelection();
        }
        void OnSelectAll()
        {
            diagram.SelectAll();
        }
        void OnSelectNode()
        {
            // True when anything is already selected. For example, with 0 nodes and 1 connector
            // selected, 0 + 1 > 0 gives true, so the node is added to the current selection
            // instead of replacing it.
            bool incrementalSelection = ((diagram.SelectedItems.Nodes.Count + diagram.SelectedItems.Connectors.Count) > 0);
            // Selects the first entry of the diagram's node collection.
            diagram.Select(new ObservableCollection<IDiagramObject> { diagram.Nodes[0] }, incrementalSelection);
        }
        void OnSelectConnector()
        {
            bool incrementalSelection = ((diagram.SelectedItems.Nodes.Count + diagram.SelectedItems.Connectors.Count) > 0);
            // Uses the same incremental rule as OnSelectNode, applied to the first connector in
            // the diagram's collection.
            diagram.Select(new ObservableCollection<IDiagramObject> { diagram.Connectors[0] }, incrementalSelection);
        }
        void OnUnSelect()
        {
            // Nodes take priority: the first selected node is chosen, otherwise the first selected
            // connector, otherwise null when nothing is selected.
            IDiagramObject obj = diagram.SelectedItems.Nodes.Count > 0 ? diagram.SelectedItems.Nodes[0] : diagram.SelectedItems.Connectors.Count > 0 ? diagram.SelectedItems.Connectors[0] : null;
            diagram.UnSelect(obj);
        }
        void OnClearEventTracker()
        {
            // Clears the whole log at once. No other method shortens it.
            EventValue = "";
        }
        void OnPositionChange(DraggingEventArgs args)
        {
            // The cancel flag applies to drags the same way it applies to selection.
            args.Cancel = IsCancelEvent;
            EventValue += "PositionChange:\n";
            EventValue += "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString();
            // The is test already fails on null, so only NodeBase targets add an ID line.
            if (args.Target != null && args.Target is NodeBase)
            {
                EventValue += "\n (args.Target as NodeBase).ID:" + (args.Target as NodeBase).ID;
            }
            if (args.TargetPosition != null)
            {
                EventValue += "\n args.TargetPosition.X:" + args.TargetPosition.X.ToString() + "args.TargetPosition.Y:" + args.TargetPosition.Y.ToString();
            }
            if (args.NewValue != null)
            {
                // Logs the bounds of the moved selection: offset, then width and height.
                EventValue += "\n args.NewValue.OffsetX:" + args.NewValue.OffsetX.ToString() + "\n args." + args.NewValue.OffsetY.ToString()
                     + "\n args.NewValue.Width" + args.NewValue.Width.ToString() + "\n args.NewValue.Height" + args.NewValue.Height.ToString();
                // These loops run only inside the NewValue check, so they rely on OldValue being
                // set whenever NewValue is.
                for (int i = 0; i < args.OldValue.Nodes.Count; i++)
                {
                    NodeBase ele = args.OldValue.Nodes[i];
                    EventValue += "args.OldValue.Nodes[" + i.ToString() + "].ID" + ele.ID + "\n";
                }
                for (int i = 0; i < args.OldValue.Connectors.Count; i++)
                {
                    // Connectors in the old and new selection are read through NodeBase, just like
                    // nodes, to get their IDs.
                    NodeBase ele = args.OldValue.Connectors[i];
                    EventValue += "args.OldValue.Connectors[" + i.ToString() + "].ID" + ele.ID + "\n";
                }
                for (int i = 0; i < args.NewValue.Nodes.Count; i++)
                {
                    NodeBase ele = args.NewValue.Nodes[i];
                    EventValue += "args.NewValue.Nodes[" + i.ToString() + "].ID" + ele.ID + "\n";
                }
                for (int i = 0; i < args.NewValue.Connectors.Count; i++)
                {
                    NodeBase ele = args.NewValue.Connectors[i];
                    EventValue += "args.NewValue.Connectors[" + i.ToString() + "].ID" + ele.ID + "\n";
                }
            }

        }
        /// <summary>
        /// Logs which connector end changed and the source and target node and port IDs before and
        /// after the change. Each part is added only when its argument is non-null.
        /// </summary>
        void OnConnectionChange(ConnectionChangeEventArgs args)
        {
            args.Cancel = IsCancelEvent;
            EventValue += "ConnectionChange:\n";
            EventValue += "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString();
            EventValue += "\n args.ConnectorEnd:" + args.ConnectorEnd.ToString();

            if (args.Connector != null)
            {
                // Casts to Connector only to read the ID for the log.
                EventValue += "\n args.Connector.ID:" + (args.Connector as Connector).ID;
            }
            if (args.NewValue != null)
            {
                EventValue += "\n args.NewValue.SourceID:" + args.NewValue.SourceID +
                    "\n args.NewValue.SourcePortID:" + args.NewValue.SourcePortID +
                    "\n args.NewValue.TargetID:" + args.NewValue.TargetID +
                    "\n args.NewValue.TargetPortID:" + args.NewValue.TargetPortID;
            }
            if (args.OldValue != null)
            {
                EventValue += "\n args.OldValue.SourceID:" + args.OldValue.SourceID +
                    "\n args.OldValue.SourcePortID:" + args.OldValue.SourcePortID +
                    "\n args.OldValue.TargetID:" + args.OldValue.TargetID +
                    "\n args.OldValue.TargetPortID:" + args.OldValue.TargetPortID;
            }
        }
        /// <summary>
        /// Logs a drag of a connector's source end. Old and new points are written only when
        /// present, followed by any node or port found at the end.
        /// </summary>
        void OnSourcePointChange(EndChangeEventArgs args)
        {
            args.Cancel = IsCancelEvent;
            EventValue += "SourcePointChange:\n";
            EventValue += "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString();
            if (args.Connector != null)
            {
                EventValue += "\n args.Connector.ID:" + (args.Connector as Connector).ID;
            }
            // Temporary holder reused for the old point and then the new point; only the log text
            // is kept.
            Point ele;
            if (args.OldValue != null)
            {
                ele = args.OldValue;
                EventValue += "\n args.OldValue.X:" + ele.X.ToString() + "\n args.OldValue.Y:" + ele.Y.ToString();
            }
            if (args.NewValue != null)
            {
                ele = args.NewValue;
                EventValue += "\n args.NewValue.X:" + ele.X.ToString() + "\n args.NewValue.Y:" + ele.Y.ToString();
            }
            if (args.TargetNode != null)
            {
                // Appended through string concatenation, so the text comes from the object's
                // ToString.
                EventValue += "\n args.TargetNode:" + args.TargetNode;
            }
            if (args.TargetPort != null)
            {
                EventValue += "\n args.TargetPort:" + args.TargetPort;
            }
        }
        /// <summary>
        /// Same steps as OnSourcePointChange for the target end, so a change to one handler's
        /// logging should be made in both to keep their output alike.
        /// </summary>
        void OnTargetPointChange(EndChangeEventArgs args)
        {
            args.Cancel = IsCancelEvent;
            EventValue += "TargetPointChange:\n";
            EventValue += "args.State:" + args.State.ToString() + "\n args.Cancel:" + args.Cancel.ToString();
            if (args.Connector != null)
            {
                EventValue += "\n args.Connector.ID:" + (args.Connector as Connector).ID;
            }
            Point ele;
            if (args.OldValue != null)
            {
                ele = args.OldValue;
                EventValue += "\n args.OldValue.X:" + ele.X.ToString() + "\n args.OldValue.Y:" + ele.Y.ToString();
            }
            if (args.NewValue != null)
            {
                ele = args.NewValue;
                EventValue += "\n args.NewValue.X:" + ele.X.ToString() + "\n args.NewValue.Y:" + ele.Y.ToString();
            }
            if (args.TargetNode != null)
            {
                EventValue += "\n args.TargetNode:" + args.TargetNode;
            }
            if (args.TargetPort != null)
            {
                EventValue += "\n args.TargetPort:" + args.TargetPort;
            }
        }
    }
}
