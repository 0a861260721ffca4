/*
 * Declares a factory that builds an ISiteJoiner from a Wg server API site connection and a REST
 * API site connection.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface ISiteJoinerFactory
    {
        ISiteJoiner SiteJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi);
    }
}
