/*
 * Holds the error codes returned by the web API and turns one of them into a ServerSdkException.
 */
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

internal sealed class WebApiError
{
    public int Code { get; set; }

    /// <summary>
    /// The message carries only the numeric code; for example, Code 42 produces "… responded with
    /// an error (Code 42)".
    /// </summary>
    public Seldavex.PowerTools.Server.Interfaces.ServerSdkException ToException()
    {
        return new Seldavex.PowerTools.Server.Interfaces.ServerSdkException($"Seldavex Server Vizportal Web API responded with an error (Code {this.Code})");
    }
}

internal class WebApiErrorResult
{
    public WebApiError[] Errors { get; set; }
}
