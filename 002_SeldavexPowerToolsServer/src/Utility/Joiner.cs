/*
 * Base class for joiners that fetch items through both a Wg and a Rest site connection and return
 * them as TJoined pairs inside a result. Subclasses implement fetching by a list of GUIDs or
 * fetching everything, and they use the two connections stored here.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public abstract class Joiner<TJoined, TWg, TRest> : IJoiner<TJoined, TWg, TRest> where TJoined : IJoined<TWg, TRest>
    {
        /// <summary>
        /// These connections are shared with subclasses, set once in the constructor and never null
        /// afterwards.
        /// </summary>
        protected readonly IWgServerApiSiteConnection WgConnection;
        protected readonly IRestApiSiteConnection RestConnection;

        public abstract Task<IResult<IList<TJoined>>> FetchByGuids(IEnumerable<Guid> ids, CancellationToken cancel);

        public abstract Task<IResult<IList<TJoined>>> FetchAllAsync(CancellationToken cancel);

        protected Joiner(IWgServerApiSiteConnection wgConnection, IRestApiSiteConnection restConnection)
        {
            WgConnection = wgConnection ?? throw new ArgumentNullException(nameof(wgConnection));
            RestConnection = restConnection ?? throw new ArgumentNullException(nameof(restConnection));
        }
    }
}
