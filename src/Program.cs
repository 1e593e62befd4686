/*
 * Boots the WebAssembly host: it creates the default builder, mounts the App component at the
 * element matching #app, registers a scoped HttpClient, then builds and runs the host.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using WasmNativeImplementation.Pages;

namespace WasmNativeImplementation
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.RootComponents.Add<App>("#app");
            builder.Services.AddScoped(sp => new HttpClient());
            await builder.Build().RunAsync();
        }
    }
}
