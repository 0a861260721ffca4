/*
 * Declares a factory that builds an IProjectJoiner from a Wg server API site connection and a REST
 * API site connection.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IProjectJoinerFactory
    {
        IProjectJoiner ProjectJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi);
    }
}
