using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using Syncfusion.Blazor.Data;

namespace WasmNativeImplementation.Pages.Datasource
{
    /// <summary>
    /// The custom adaptor of /MSAccess's data manager: fills MSAccess.Orders from the data file shipped with
    /// the app, Species.json, and hands those rows on.
    /// </summary>
    public class CustomAdaptorComponent : DataAdaptor
    {
        public override IEnumerable Read()
        {
            using var file = typeof(CustomAdaptorComponent).Assembly.GetManifestResourceStream("Species.json");
            MSAccess.Orders = JsonSerializer.Deserialize<List<MSAccess.HierarchicalDetails>>(file);
            return MSAccess.Orders;
        }
    }
}
