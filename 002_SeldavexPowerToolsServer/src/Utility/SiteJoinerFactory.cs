/*
 * Creates a SiteJoiner bound to the given Wg and Rest site connections, and each call returns a
 * new instance.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class SiteJoinerFactory : ISiteJoinerFactory
    {
        public ISiteJoiner SiteJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi)
        {
            return new SiteJoiner(wgApi, restApi);
        }
    }
}
