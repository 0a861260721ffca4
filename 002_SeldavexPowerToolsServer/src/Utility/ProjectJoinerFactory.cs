/*
 * Creates a new ProjectJoiner over the given WG and REST site connections on every call.
 */
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class ProjectJoinerFactory : IProjectJoinerFactory
    {
        public IProjectJoiner ProjectJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi)
        {
            return new ProjectJoiner(wgApi, restApi);
        }
    }
}
