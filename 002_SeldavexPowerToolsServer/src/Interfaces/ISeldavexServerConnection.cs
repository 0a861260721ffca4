using System.Net.Http;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for ISeldavexServerConnection implementations.
    /// </summary>
    public interface ISeldavexServerConnection
    {
        // Baseline connection info
        TableauServerConnectionOptions Options { get; }
        // Baseline server info
        ServerInfo ServerInfo { get; }
        // Information about features supported by deployment
        IServerFeatureSet Features { get; }
        // The actual API surface for REST API queries (sign-in required)
        IRestApiConnection RestApi { get; }
        // The actual API surface for Postgres API queries (sign-in required)
        IWgServerApiConnection WgServerApi { get; }
    }
}
