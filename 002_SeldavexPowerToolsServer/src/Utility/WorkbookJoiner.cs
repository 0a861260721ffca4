/*
 * Combines workbook records from the REST connection and the WG server connection into joined
 * workbooks, using the two connections held by the base Joiner. FetchByGuids fetches each id over
 * REST, then fetches the matching WG workbook by content URL, and stops at the first failure.
 * FetchAllAsync loads every page from both sides and matches the records in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class WorkbookJoiner : Joiner<IJoinedWorkbook, WgServer.Interfaces.IWorkbook, Rest.Interfaces.IWorkbook>, IWorkbookJoiner
    {
        public WorkbookJoiner(IWgServerApiSiteConnection wgConnection, IRestApiSiteConnection restConnection) : base(wgConnection, restConnection)
        {
        }

        public override async Task<IResult<IList<IJoinedWorkbook>>> FetchByGuids(IEnumerable<Guid> ids,
            CancellationToken cancel)
        {
            // A null id list is treated as empty, which gives a successful empty result.
            ids ??= Enumerable.Empty<Guid>();
            try
            {
                var joined = new List<IJoinedWorkbook>();
                foreach (var id in ids)
                {
                    var restWorkbookResult = await RestConnection.Workbooks.GetAsync(id, cancel).ConfigureAwait(false);
                    if (!restWorkbookResult.Success)
                        return new Result<IList<IJoinedWorkbook>>(restWorkbookResult);
                    var wgWorkbookResult =
                        await WgConnection.Workbooks.GetAsync(restWorkbookResult.Data.ContentUrl, cancel)
                            .ConfigureAwait(false);
                    if (!wgWorkbookResult.Success)
                        return new Result<IList<IJoinedWorkbook>>(wgWorkbookResult);
                    joined.Add(new JoinedWorkbook(wgWorkbookResult.Data, restWorkbookResult.Data));
                }

                return new Result<IList<IJoinedWorkbook>>(Result.EmptySuccess, joined);
            }
            catch (Exception ex)
            {
                return Result<IList<IJoinedWorkbook>>.FromException(ex);
            }
        }

        /// <summary>
        /// Unlike FetchByGuids, this method has no catch, so exceptions reach the caller. It
        /// returns a failed result if either listing fails, with REST checked first.
        /// </summary>
        public override async Task<IResult<IList<IJoinedWorkbook>>> FetchAllAsync(CancellationToken cancel)
        {
            var joined = new List<IJoinedWorkbook>();
            var restWorkbookResult = await RestConnection.Workbooks.ListAllPagesForSiteAsync(cancel).ConfigureAwait(false);
            if (!restWorkbookResult.Success)
                return new Result<IList<IJoinedWorkbook>>(restWorkbookResult);

            var workbookResult = await WgConnection.Workbooks.ListAllPagesAsync(cancel).ConfigureAwait(false);
            if (!workbookResult.Success)
                return new Result<IList<IJoinedWorkbook>>(workbookResult);

            foreach (var restWorkbook in restWorkbookResult.Data)
            {
                // Matches the WG workbook whose RepositoryUrl equals the REST ContentUrl. When
                // none matches, the REST workbook is still joined, with a null WG side. If several
                // match, the first one wins. The search is linear, so the total work grows with
                // the REST count times the WG count.
                var workbook = workbookResult.Data.FirstOrDefault(x => x.RepositoryUrl == restWorkbook.ContentUrl);
                joined.Add(new JoinedWorkbook(workbook, restWorkbook));
            }

            return new Result<IList<IJoinedWorkbook>>(Result.EmptySuccess, joined);
        }
    }
}
