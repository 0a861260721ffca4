using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Seldavex.PowerTools.Mvc.Tests;

public class UrlValidatorTests
{
    private static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public async Task TestUrl_AcceptsAnsweringUrl_RefusesClosedPort()
    {
        var url = $"http://127.0.0.1:{FreePort()}/";
        using var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        var answer = Task.Run(async () => { var ctx = await listener.GetContextAsync(); ctx.Response.StatusCode = 200; ctx.Response.Close(); });

        Assert.True(await new UrlValidator().TestUrlAsync(url, CancellationToken.None));
        await answer;
        Assert.False(await new UrlValidator().TestUrlAsync($"http://127.0.0.1:{FreePort()}/", CancellationToken.None));
        Assert.False(await new UrlValidator().TestUrlAsync("not a url", CancellationToken.None));
    }

    [Theory]
    [InlineData(" server:8080/x ", false, "http://server:8080/x", null)]
    [InlineData("ftp://server", false, "ftp://server/", "The specified URL is not a fully qualified URL(HTTP or HTTPS).")]
    [InlineData("http://server", true, "http://server", "The specified URL is not a secure(HTTPS), fully qualified URL.")]
    [InlineData(null, false, "", "URL is not in correct format.")]
    public void Validate_NormalisesOrRecordsError(string input, bool https, string expected, string error)
    {
        var state = new ModelStateDictionary();

        Assert.Equal(expected, new UrlValidator().Validate(state, input, "Url", https));
        Assert.Equal(error, state["Url"]?.Errors.Single().ErrorMessage);
    }
}
