/*
 * Holds a web server's process list and worker hosts, and exposes the processes through
 * IWebServerInfo.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

public sealed class WebServerInfo : IWebServerInfo
{
    public WebServerInfoProcess[] Processes { get; set; }
    public string[] WorkerHosts { get; set; }

    /// <summary>
    /// Returns the same array through array covariance, so storing a different
    /// IWebServerInfoProcess type into it throws. A null Processes yields null.
    /// </summary>
    IWebServerInfoProcess[]? IWebServerInfo.Processes =>
        this.Processes is { } ? this.Processes : null;
}

public sealed class WebServerInfoProcess : IWebServerInfoProcess
{
    public string? Host { get; set; }
    public int Port { get; set; }
    public bool Preferred { get; set; }
    public string? Type { get; set; }
}
