/*
 * Blazor page at /CustomPathDocking that builds its markup by hand: a properties panel with four
 * buttons beside a Syncfusion WASM diagram that is given the nodes and connectors collections.
 * OnInitialized seeds two path-shaped nodes and two straight connectors, each of which names its
 * target node by ID instead of giving an end point. The button handlers then change these same
 * collection instances, or the first node in them, by adding path nodes, connectors, a text
 * annotation or ports.
 */
using System;
using Syncfusion.Blazor.Diagrams.Wasm;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace WasmNativeImplementation.Pages.Connectors
{
    [Route("/CustomPathDocking")]
    public class CustomPathDocking : ComponentBase
    {
        private DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        private DiagramObjectCollection<Connector> connectors = new DiagramObjectCollection<Connector>();
        // Count the AddCustomPath and AddPathConnector clicks, so each added node and connector
        // gets its own ID: node1, node2, ... and connector5, connector6, ...
        private int customPaths, pathConnectors;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style rules size the two containers whose ids are set below: the properties
            // panel floats right at 25% and the diagram space floats left at 70%.
            builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "properties");
            // Buttons take sequences 3, 5, 7 and 9. Each is wrapped in its own region by
            // AddButton, so the numbers used inside start again at 0 without clashing with these.
            AddButton(builder, 3, null, "AddCustomPath", AddCustomPath);
            builder.AddMarkupContent(4, "\r\n    <br>\r\n    ");
            AddButton(builder, 5, null, "AddPathConnector", AddCon);
            builder.AddMarkupContent(6, "\r\n    <br>\r\n    ");
            AddButton(builder, 7, null, "AddText", Addtext);
            builder.AddMarkupContent(8, "<br>\r\n    ");
            AddButton(builder, 9, "add", "Add-Port", AddPort);
            builder.AddMarkupContent(10, "\r\n");
            builder.CloseElement();

            builder.AddMarkupContent(11, "\r\n");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "id", "diagram-space");
            builder.AddMarkupContent(14, "\r\n    ");
            builder.OpenComponent<SfDiagramWasm>(15);
            builder.AddAttribute(16, "ID", "diagram");
            builder.AddAttribute(17, "Width", "1000px");
            builder.AddAttribute(18, "Height", "500px");
            builder.AddAttribute(19, "Nodes", nodes);
            builder.AddAttribute(20, "Connectors", connectors);
            builder.CloseComponent();
            builder.AddMarkupContent(21, "\r\n    ");
            builder.CloseElement();
        }

        /// <summary>
        /// The region gives the button its own sequence space, which lets every call reuse 0 to 5.
        /// Sequence 3 is skipped when id is null, so only the Add-Port button gets an id. The
        /// callback is created with this component as receiver, so the page re-renders after each
        /// click.
        /// </summary>
        private void AddButton(RenderTreeBuilder builder, int sequence, string id, string value, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.AddMarkupContent(0, "\r\n    ");
            builder.OpenElement(1, "input");
            builder.AddAttribute(2, "type", "button");
            if (id != null)
            {
                builder.AddAttribute(3, "id", id);
            }
            builder.AddAttribute(4, "value", value);
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.CloseElement();
            builder.CloseRegion();
        }

        protected override void OnInitialized()
        {
            Node node = new Node()
            {
                ID = "pathNode",
                Width = 100,
                Height = 100,
                OffsetX = 700,
                OffsetY = 100,
                Shape = new Path
                {
                    Type = Shapes.Path,
                    Data = "M10 60 C 20 80, 40 80, 50 60"
                },
                Ports = new DiagramObjectCollection<PointPort>() {
                    new PointPort(){
                        // Offset X=1, Y=0.5 puts this hidden port at the middle of the right edge,
                        // reading the offset as a fraction of the node's size.
                        ID = "Default",
                        Visibility = PortVisibility.Hidden,
                        Offset = new Point(){X=1, Y=0.5},
                        Height = 20,
                        Width = 20
                       }
                },
            };
            nodes.Add(node);

            Node node1 = new Node()
            {
                ID = "pathNode1",
                Width = 100,
                Height = 100,
                OffsetX = 700,
                OffsetY = 300,
                Shape = new Path
                {
                    Type = Shapes.Path,
                    Data = "M10,20 A 30,30 0 0 0 40,70 A 30,30 0 1 1 10,20"
                },
            };
            nodes.Add(node1);

            // Only the source end is a fixed point. The target end is resolved from TargetID, and
            // pathNode1 has no ports.
            Connector connector4 = new Connector()
            {
                ID = "connector4",
                SourcePoint = new Point(){X=800, Y=400},
                TargetID = "pathNode1",
                Type = Segments.Straight
            };
            connectors.Add(connector4);

            Connector connector1 = new Connector()
            {
                ID = "connector1",
                SourcePoint = new Point() { X = 600, Y = 200 },
                TargetID = "pathNode",
                Type = Segments.Straight
            };
            connectors.Add(connector1);
             }
   
        private void AddCustomPath()
        {
            // The pre-increment makes the first click produce node1, then node2 and so on. Only
            // node1 is ever targeted by AddCon.
            Node node1 = new Node()
            {
                ID = "node" + ++customPaths,
                OffsetX = 500,
                OffsetY = 300,
                Width = 200,
                Height = 100,
                Shape = new Path
                {
                    Type = Shapes.Path,
                    Data = "M 80 80 A 45 45, 0, 0, 0, 125 125 L 125 80 Z"
                },

            };
            nodes.Add(node1);
        }

        private void AddCon()
        {

            Connector connector = new Connector()
            {
                ID = "connector" + (4 + ++pathConnectors),
                SourcePoint = new Point() { X = 200, Y = 400 },
                TargetID = "node1",
                Type = Segments.Straight
            };
            connectors.Add(connector);
        }
        private void Addtext()
        {
            // Index 0 is pathNode, the first node added in OnInitialized. Assigning a new
            // collection replaces any earlier annotations, so repeated clicks still leave one
            // label.
            Node node = nodes[0];
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
               new ShapeAnnotation(){Content="PathElement" }
            };
        }
        public void AddPort()
        {
            // No ID is set. Offset (1, 1) is the bottom-right corner, so each click adds another
            // port at the same spot.
            var point = new PointPort()
            {
                Visibility = PortVisibility.Visible,
                Offset = new Point { X = 1, Y = 1 },
            };
            // This appends to pathNode's existing Ports collection, after its hidden Default port.
            nodes[0].Ports.Add(point);
        }
    }
}
