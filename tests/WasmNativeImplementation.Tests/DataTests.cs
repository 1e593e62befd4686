/*
 * Renders the data-bound diagram pages and checks the trees they draw: a fixed ten-node tree, an
 * employee tree fetched from the URL in the configuration, and four pages of a hundred nodes. The
 * nested handler answers every HTTP call the page makes, recording the address asked and either
 * returning its JSON or throwing. Render registers that handler's HttpClient and the EmployeesUrl
 * setting before the page is rendered. Label and Top read a node's label text and the y of its
 * rect, so tests can compare names and the vertical order of levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using WasmNativeImplementation.Pages.Datasource;
using WasmNativeImplementation.Pages.DiagramWrapper;
using Xunit;

namespace WasmNativeImplementation.Tests
{
    public class DataTests
    {
        /// <summary>The service at the app's setting: answers with its JSON, or can't be reached when it has none.</summary>
        class Service : HttpMessageHandler
        {
            /// <summary>
            /// JSON body of every reply; when left null, SendAsync throws an HttpRequestException,
            /// so the page finds the service unreachable.
            /// </summary>
            public string Answer;
            /// <summary>
            /// URI of the last request, read back to check that the page called the configured
            /// address.
            /// </summary>
            public Uri Asked;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Asked = request.RequestUri;
                if (Answer == null) throw new HttpRequestException("refused");
                // Every reply is 200 with a UTF-8 JSON body, whatever method or path was asked.
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Answer, Encoding.UTF8, "application/json") });
            }
        }

        static IRenderedComponent<IComponent> Render(BunitContext ctx, Type page, Service service)
        {
            // Both services are registered before the page renders, so its injections resolve to
            // these, and the HttpClient sends through the handler instead of the network.
            ctx.Services.AddSingleton(new HttpClient(service));
            ctx.Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["EmployeesUrl"] = "http://127.0.0.1:5001/Employees" }).Build());
            return BasicElementsTests.Render(ctx, page);
        }

        /// <summary>
        /// The attribute selector is used because ids such as "1" start with a digit, which a #id
        /// CSS selector cannot express.
        /// </summary>
        static string Label(IRenderedComponent<IComponent> cut, string id) => cut.Find($"[id='{id}'] .e-annotation").TextContent.Trim();

        /// <summary>
        /// SVG y grows downward, so a smaller value means a node drawn higher, which is how a
        /// parent is shown to sit above its child.
        /// </summary>
        static double Top(IRenderedComponent<IComponent> cut, string id) => Drawing.Attr(cut.Find($"[id='{id}'] rect"), "y");

        [Fact]
        public void MSAccessOpensOnTheTreeOfItsDataFile()
        {
            using var ctx = new BunitContext();
            var cut = Render(ctx, typeof(MSAccess), new Service());
            // Ten nodes joined by nine connectors: one link fewer than nodes, as a single tree
            // needs.
            Assert.Equal(10, cut.FindAll(".e-node").Count);
            Assert.Equal(9, cut.FindAll(".e-connector").Count);
            Assert.Equal("#F4B9B9", cut.Find("#Tiger rect").GetAttribute("fill"));
            Assert.Equal("Tiger", Label(cut, "Tiger"));
            Assert.True(Top(cut, "Animals") < Top(cut, "Mammals") && Top(cut, "Mammals") < Top(cut, "Tiger"));
        }

        [Fact]
        public void RemoteDataOpensOnTheReportingTreeOfTheServiceAtItsSetting()
        {
            using var ctx = new BunitContext();
            var service = new Service
            {
                Answer = "{\"value\":[{\"EmployeeID\":1,\"FirstName\":\"Nancy\",\"ReportsTo\":2},{\"EmployeeID\":2,\"FirstName\":\"Andrew\",\"ReportsTo\":null}," +
                    "{\"EmployeeID\":5,\"FirstName\":\"Steven\",\"ReportsTo\":2},{\"EmployeeID\":6,\"FirstName\":\"Michael\",\"ReportsTo\":5}]}"
            };
            var cut = Render(ctx, typeof(RemoteData), service);
            // The rows arrive after an asynchronous fetch, so the count is retried until a
            // re-render shows all four nodes.
            cut.WaitForAssertion(() => Assert.Equal(4, cut.FindAll(".e-node").Count));
            Assert.Equal("http://127.0.0.1:5001/Employees", service.Asked.ToString());
            // Each node's id is its EmployeeID and its label its FirstName, so id 1 shows Nancy
            // and id 2 Andrew.
            Assert.Equal(new[] { "Nancy", "Andrew", "Steven", "Michael" }, new[] { "1", "2", "5", "6" }.Select(id => Label(cut, id)));
            // Andrew has no ReportsTo and is the root; each of the other three gives one connector
            // to its manager, hence three.
            Assert.Equal(3, cut.FindAll(".e-connector").Count);
            // Andrew (2) is above Steven (5), who reports to him, and Steven is above Michael (6),
            // who reports to Steven.
            Assert.True(Top(cut, "2") < Top(cut, "5") && Top(cut, "5") < Top(cut, "6"));
        }

        [Fact]
        public void RemoteDataOpensEmptyWhenItsServiceCantBeReached()
        {
            using var ctx = new BunitContext();
            // With no Answer the handler throws, yet the page still renders its diagram, only with
            // no nodes.
            var cut = Render(ctx, typeof(RemoteData), new Service());
            Assert.Single(cut.FindAll(".e-diagram"));
            Assert.Empty(cut.FindAll(".e-node"));
        }

        [Theory]
        [InlineData(typeof(_100Nodes), 0, null, null)]
        [InlineData(typeof(_100NodesWithLabel), 0, "Node7", null)]
        [InlineData(typeof(_100NodesConnectors), 85, null, null)]
        [InlineData(typeof(_100NodesConnectorsWithLabel), 85, "Node7", "Connector7")]
        public void WrapperPagesDrawTheirHundredNodes(Type page, int connectors, string nodeLabel, string connectorLabel)
        {
            using var ctx = new BunitContext();
            var cut = BasicElementsTests.Render(ctx, page);
            Assert.Equal(100, cut.FindAll(".e-node").Count);
            // node 0 of 42 x 16 at (10, 260)
            Assert.Equal("-11,252,42,16", Drawing.Rects(cut)[0]);
            Assert.Equal(connectors, cut.FindAll(".e-connector").Count);
            // SingleOrDefault gives null when no annotation is drawn under node7, which is what
            // the cases without labels expect.
            Assert.Equal(nodeLabel, cut.FindAll("#node7 .e-annotation").SingleOrDefault()?.TextContent.Trim());
            Assert.Equal(connectorLabel, cut.FindAll("#connector7 .e-annotation").SingleOrDefault()?.TextContent.Trim());
        }
    }
}
