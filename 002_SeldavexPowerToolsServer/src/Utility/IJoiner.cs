/*
 * Defines the generic joining shapes. IJoined pairs one Wg item with one REST item. IJoiner
 * fetches joined pairs either for chosen Guids or for everything. IProjectJoiner fixes these types
 * to projects and adds a join by integer ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IJoined<TWg, TRest>
    {
        TWg WgItem { get; }
        TRest RestItem { get; }
    }

    public interface IJoiner<TJoined, TWg, TRest>
        where TJoined: IJoined<TWg, TRest> 
    {
        Task<IResult<IList<TJoined>>> FetchByGuids(
            IEnumerable<Guid> ids, CancellationToken cancel);

        Task<IResult<IList<TJoined>>> FetchAllAsync(CancellationToken cancel);
    }

    public interface IProjectJoiner : 
        IJoiner<IJoinedProject, WgServer.Interfaces.IProject, Rest.Interfaces.IProject>
    {
        /// <summary>
        /// Joins by integer ids, where FetchByGuids selects by Guid.
        /// </summary>
        Task<IResult<IList<IJoinedProject>>> JoinAsync(
            IEnumerable<int> ids, CancellationToken cancel);
    }
}
