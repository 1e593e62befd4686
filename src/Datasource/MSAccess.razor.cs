/*
 * Places diagram nodes in a horizontal row and colors and labels each one from its bound
 * HierarchicalDetails record. The x and y fields persist between NodeDefaults calls, so the order
 * of calls decides each node's position. For example, the first call puts a node at (100, 100) and
 * the second at (200, 100).
 */
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json;

namespace WasmNativeImplementation.Pages.Datasource
{
    public partial class MSAccess
    {
        private SfDiagramWasm Diagram;
        public static List<HierarchicalDetails> Orders { get; set; }
        private float x = 100;
        private float y = 100;
        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            node.OffsetX = x;
            node.OffsetY = y;
            // Advancing x after each node spaces the nodes 100 units apart, while y stays at 100.
            x += 100;
            // node.Data must be a HierarchicalDetails. Otherwise the cast gives null and reading
            // FillColor on the next line throws.
            var item = node.Data as HierarchicalDetails;
            node.Style.Fill = item.FillColor;
            // Any existing annotations are replaced by a single label that shows the record's
            // Name.
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>
            {
                new ShapeAnnotation{
                    Content = item.Name
                }
            };
        }

        private void ConnectorDefaults(IDiagramObject connector)
        {
        }
        private ICommonElement SetTemplate(IDiagramObject node)
        {
            return null;//return null to set the default node.
        }

        public class HierarchicalDetails
        {
            public string Name { get; set; }
            public string FillColor { get; set; }
            public string Category { get; set; }

        }
    }
}
