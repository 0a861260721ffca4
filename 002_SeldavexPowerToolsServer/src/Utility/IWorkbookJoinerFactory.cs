/*
 * Declares a factory that builds an IWorkbookJoiner from a Wg server API site connection and a
 * REST API site connection.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IWorkbookJoinerFactory
    {
        IWorkbookJoiner WorkbookJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi);
    }
}
