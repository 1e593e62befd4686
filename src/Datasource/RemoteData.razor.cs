/*
 * Labels diagram nodes with employee names from records that a Syncfusion Query shapes to three
 * fields and nine rows. NodeDefaults lays the nodes out in a row, 100 units apart, using x and y
 * fields that carry over between calls. It parses each node's data as JSON into an Employee and
 * shows FirstName as a single annotation.
 */
using Syncfusion.Blazor.Data;
using Syncfusion.Blazor.Diagrams.Wasm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace WasmNativeImplementation.Pages.Datasource
{
    public partial class RemoteData
    {
        private SfDiagramWasm Diagram;
        private float x = 100;
        private float y = 100;
        /// <summary>
        /// Only EmployeeID, ReportsTo and FirstName are selected, matching Employee's properties.
        /// Take(9) keeps at most nine records.
        /// </summary>
        private Query Query = new Query().Select(new List<String> { "EmployeeID", "ReportsTo", "FirstName" }).Take(9);
        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            node.OffsetX = x;
            node.OffsetY = y;
            x += 100;
            // The node's data is turned back into text and parsed as JSON. System.Text.Json
            // matches property names case-sensitively by default, so the keys must match
            // Employee's property names exactly.
            var item = JsonSerializer.Deserialize<Employee>(node.Data.ToString());
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>
            {
                new ShapeAnnotation{
                    Content = item.FirstName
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

        public class Employee
        {
            /// <summary>
            /// Nullable ints let a null or missing JSON value deserialize as null instead of
            /// failing.
            /// </summary>
            public int? EmployeeID { get; set; }
            public string FirstName { get; set; }
            public int? ReportsTo { get; set; }
        }
    }
}
