using System.Net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Hosting;

namespace Seldavex.PowerTools.Mvc.Tests;

/// <summary>The example host (examples/MvcExample) under 010's error handling.</summary>
public class ExampleTests
{
    [Fact]
    public async Task AMissingPageAnswersItsStatusWithoutARedirectLoop()
    {
        using var host = await new HostBuilder()
            .ConfigureWebHost(web => web.UseTestServer().UseSetting("urls", "http://127.0.0.1:5917").UseStartup<MvcExample.Startup>())
            .StartAsync();
        var client = host.GetTestClient();

        var missing = await client.GetAsync("/charts/nothing");
        var error = await client.GetAsync(missing.Headers.Location);

        Assert.Equal((HttpStatusCode.Found, "/error?status=404"), (missing.StatusCode, missing.Headers.Location?.OriginalString));
        Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
        Assert.StartsWith("404", await error.Content.ReadAsStringAsync());
    }
}
