/*
 * Builds a workbook view loader whose two halves each fetch a workbook's views with a request made
 * when needed. The Wg half requests the whole workbook by its repository URL and takes its Views.
 * The Rest half asks for the views by workbook id. Both loaders are handed to the base class.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.Workbooks;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Workbooks;

namespace Seldavex.PowerTools.Server.Utility
{
    public class OnDemandWorkbookViewLoader : BaseWorkbookViewLoader
    {
        public OnDemandWorkbookViewLoader(IRestApiSiteConnection restConnection, IWgServerApiSiteConnection wgConnection)
            : base(new OnDemandRestLoader(restConnection), new OnDemandWgLoader(wgConnection))
        {
        }

        internal class OnDemandWgLoader : BaseWgLoader
        {
            private readonly IWgServerApiSiteConnection _conn;

            public OnDemandWgLoader(IWgServerApiSiteConnection connection)
            {
                _conn = connection;
            }

            protected override async Task<IResult<WgServer.Interfaces.IView[]>> GetViewsForWorkbookAsync(Workbook workbook, CancellationToken cancel)
            {
                var result = await _conn.Workbooks.GetAsync(workbook.RepositoryUrl, cancel);
                // Transform maps the fetched workbook result to its Views array and keeps the
                // result wrapper.
                return result.Transform(x => x.Views);
            }
        }
        internal class OnDemandRestLoader : BaseRestLoader
        {
            private readonly IRestApiSiteConnection _conn;

            public OnDemandRestLoader(IRestApiSiteConnection connection)
            {
                _conn = connection;
            }

            protected override Task<IResult<Rest.Interfaces.IView[]>> GetViewsForWorkbookAsync(Rest.Serialization.Workbooks.WorkbookType workbook, CancellationToken cancel)
            {
                // The Rest side is keyed by workbook id while the Wg side uses the repository URL,
                // so each loader needs its own API's workbook object.
                return _conn.Workbooks.GetViewsForWorkbookAsync(workbook.Id, null, cancel);
            }
        }
    }
}
