/*
 * Exposes server info, feature sets and options; VerifyFeature reads the ServerInfo versions.
 */
using Seldavex.PowerTools.Server.Features;

namespace Seldavex.PowerTools.Server
{
    public interface IApiConnection
    {
        ServerInfo ServerInfo { get; }
        IServerFeatureSet Features { get; }
        TableauServerConnectionOptions ConnectionOptions { get; }
    }
}
