/*
 * Declares a factory that builds an IDataSourceJoiner from a pair of site connections, one Wg
 * server API and one REST API.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IDataSourceJoinerFactory
    {
        IDataSourceJoiner DataSourceJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi);
    }
}
