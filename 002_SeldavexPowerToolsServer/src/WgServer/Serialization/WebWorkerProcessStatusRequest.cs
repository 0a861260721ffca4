/*
 * Carries one web server process in a read-only Process property that is fixed at construction.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

internal sealed class WebWorkerProcessStatusRequest
{
    public IWebServerInfoProcess Process { get; }

    public WebWorkerProcessStatusRequest(IWebServerInfoProcess process)
    {
        this.Process = process;
    }
}
