// Stand-in for the outside data library (namespace Syncfusion.Blazor.Data), written from the project's
// calls: the kinds of adaptor of a data manager, the contract of a custom adaptor, and a query.
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Data
{
    public enum Adaptors { CustomAdaptor, ODataV4Adaptor }

    /// <summary>A custom adaptor: a component inside a data manager that reads the rows the data manager hands on.</summary>
    public abstract class DataAdaptor : ComponentBase
    {
        [CascadingParameter] SfDataManager DataManager { get; set; }

        public abstract IEnumerable Read();

        protected override Task OnInitializedAsync() => DataManager.Hand(Read());
    }

    /// <summary>The fields to read and how many rows; the page hands its query to no data manager, so it keeps neither.</summary>
    public class Query
    {
        public Query Select(List<string> fields)
        {
            return this;
        }

        public Query Take(int count)
        {
            return this;
        }
    }
}
