using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Mvc.Tests;

public class MiddlewareTests
{
    private class StatusQueue : IPowerToolsServerStatusRetriever
    {
        private readonly Queue<PowerToolsServerStatusInfo> _answers;
        public StatusQueue(params PowerToolsServerStatusInfo[] answers) => _answers = new(answers);
        public Task<PowerToolsServerStatusInfo> GetAsync() => Task.FromResult(_answers.Dequeue());
    }

    private class NoWait : ITaskDelayer
    {
        public int Calls;
        public Task Delay(TimeSpan delay, CancellationToken cancel = default) { Calls++; return Task.CompletedTask; }
    }

    private static PowerToolsServerStatusInfo Running(PowerToolsServerRunMode mode) => new() { Status = PowerToolsServerStatus.Running, RunMode = mode };

    private static async Task<(HttpContext ctx, bool nextRan)> Run(string path, IPowerToolsServerStatusRetriever status, ITaskDelayer delayer = null, string allowlist = null)
    {
        var nextRan = false;
        var ctx = new DefaultHttpContext();
        ctx.Request.Scheme = "http";
        ctx.Request.Host = new HostString("localhost", 5000);
        ctx.Request.Path = path;
        var mw = new PowerToolsServerRunModeMiddleware(_ => { nextRan = true; return Task.CompletedTask; }, status, new PowerToolsServerRunModeMiddlewareOptions(allowlist), delayer);
        await mw.Invoke(ctx);
        return (ctx, nextRan);
    }

    [Fact]
    public async Task SecurityHeaders_SetOnResponse_ServerHeaderRemoved()
    {
        var ctx = new DefaultHttpContext();
        ctx.Response.Headers["Server"] = "Kestrel";
        var mw = new SecurityHeadersMiddleware(_ => Task.CompletedTask, new SecurityHeadersPolicy().AddDefaultSecurePolicy());

        await mw.Invoke(ctx);

        var headers = ctx.Response.Headers;
        Assert.Equal("DENY", headers["X-Frame-Options"]);
        Assert.Equal("nosniff", headers["X-Content-Type-Options"]);
        Assert.Contains("default-src 'self'", headers["Content-Security-Policy"].ToString());
        Assert.Contains("report-to", headers["Content-Security-Policy"].ToString());
        Assert.True(headers.ContainsKey("Report-To"));
        Assert.False(headers.ContainsKey("Server"));
    }

    [Fact]
    public async Task RunMode_UnknownStatus_RedirectsToStatusPage()
    {
        var (ctx, nextRan) = await Run("/dashboard", new StatusQueue(PowerToolsServerStatusInfo.Unknown));

        Assert.False(nextRan);
        Assert.Equal(302, ctx.Response.StatusCode);
        Assert.Equal("http://localhost:5000/status/unknown", ctx.Response.Headers.Location);
    }

    [Fact]
    public async Task RunMode_DatabaseIncompatible_RedirectCarriesBackUrl()
    {
        var (ctx, _) = await Run("/a", new StatusQueue(Running(PowerToolsServerRunMode.DatabaseIncompatible), Running(PowerToolsServerRunMode.DatabaseIncompatible)), new NoWait());

        Assert.Equal("http://localhost:5000/error/db-incompatible?redirectTo=%2Fa", ctx.Response.Headers.Location);
    }

    [Fact]
    public async Task RunMode_UpgradeSettlesAfterRetry_RequestPasses()
    {
        var delayer = new NoWait();
        var (ctx, nextRan) = await Run("/a", new StatusQueue(Running(PowerToolsServerRunMode.UpgradingDatabase), Running(PowerToolsServerRunMode.Master)), delayer);

        Assert.Equal(1, delayer.Calls);
        Assert.True(nextRan);
        Assert.Equal(200, ctx.Response.StatusCode);
    }

    [Theory]
    [InlineData("/Status/disabled", null)]
    [InlineData("/api/health", "^/api/")]
    public async Task RunMode_AllowlistedPath_NotRedirected(string path, string allowlist)
    {
        var (ctx, nextRan) = await Run(path, new StatusQueue(Running(PowerToolsServerRunMode.Disabled)), allowlist: allowlist);

        Assert.True(nextRan);
        Assert.False(ctx.Response.Headers.ContainsKey("Location"));
    }
}
