/*
 * Pairs a Wg workbook with its Rest workbook and can match their two view lists into a
 * JoinedWorkbookViews result.
 */
using System.Linq;
using Seldavex.PowerTools.Linq;

namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedWorkbook : Joined<WgServer.Interfaces.IWorkbook, Rest.Interfaces.IWorkbook>, IJoinedWorkbook
    {
        public JoinedWorkbook(WgServer.Interfaces.IWorkbook wgItem, Rest.Interfaces.IWorkbook restItem) : base(wgItem, restItem)
        {
        }

        public IJoinedWorkbookViews GetJoinedViews()
        {
            // A null view list on either side is treated as empty, so the join still runs.
            var restViews = RestItem.Views ?? Enumerable.Empty<Rest.Interfaces.IView>();
            var wgViews = WgItem.Views ?? Enumerable.Empty<WgServer.Interfaces.IView>();
            var joinViews = wgViews.FullJoin(restViews, (wg, rest) =>
            {
                // Views are matched by equality of the Wg RepositoryUrl and the Rest ContentUrl.
                return wg.RepositoryUrl == rest.ContentUrl;
            });
            return new JoinedWorkbookViews(joinViews);
        }
    }
}
