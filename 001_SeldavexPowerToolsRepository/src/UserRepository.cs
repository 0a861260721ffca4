/*
 * Builds a lookup from each user's Luid to the name and domain short name of its linked
 * SystemUser. The single query joins User to SystemUser and then to Domain through BuildQuery. It
 * projects just those three values, reads them into memory, and then keys them by Luid. Subclasses
 * fix the concrete entity types.
 */
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Repository;

/// <summary>
/// Abstract base over thirteen entity types. Each constraint ties an entity interface to the other
/// twelve, so navigations such as SystemUser and Domain keep their concrete types in queries.
/// </summary>
internal abstract class UserRepository<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
	: DbContextRepository<TUser>, IUserRepository
	where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>, new()
	where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
	where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
	where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
	where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
	where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
{
	// Holds no state of its own; the arguments go straight to the DbContextRepository base.
	protected UserRepository(IDbContextRepositoryArgs args) : base(args)
	{
	}

	// Result is keyed by Luid; an empty table yields an empty dictionary.
	public async Task<IImmutableDictionary<Guid, TableauUsername>> GetUsernamesByLuidAsync(CancellationToken cancel)
	{
		// The projection sends only Luid, SystemUser.Name and Domain.ShortName to the database,
		// and ToListAsync runs the query with the caller's cancellation token before any in-memory
		// work.
		var users = await BuildQuery(
				q => q
					.Include(u => u.SystemUser)
					.ThenInclude(su => su!.Domain)
			)
			.Select(u => new { u.Luid, Username = u.SystemUser!.Name, Domain = u.SystemUser!.Domain!.ShortName })
			.ToListAsync(cancel);
		// ToImmutableDictionary throws if two rows share a Luid, so every Luid must be unique. For
		// example, rows (L1, "ann", "local") and (L2, "bob", "corp") give two entries mapping to
		// TableauUsername("ann", "local") and TableauUsername("bob", "corp").
		return users
			.ToImmutableDictionary(u => u.Luid, u => new TableauUsername(u.Username, u.Domain));
	}
}
