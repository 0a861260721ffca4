/*
 * Loads the workbooks and views of one site, by its URL namespace, together with their containers.
 * It does this by handing a query object to the base class's executor. Before running the query,
 * it sets a flag from the runtime type of the repository, so the query can choose whether to use
 * the project contents table. The entities that come back are returned as an immutable list.
 */
using System.Collections.Immutable;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository;

/// <summary>
/// Abstract base generic over the same thirteen entity types as the other repositories, with
/// TWorkbook as the stored entity. Subclasses fix the concrete types, and their runtime type
/// decides the query flag below.
/// </summary>
internal abstract class WorkbookRepository<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
	: DbContextRepository<TWorkbook>, IWorkbookRepository
	where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>, new()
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
	where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
	where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
{
	// Holds no state of its own; the arguments go to the DbContextRepository base.
	protected WorkbookRepository(IDbContextRepositoryArgs args) : base(args)
	{
	}

	// The site is chosen by siteUrlNamespace, and the cache is passed unchanged into the query.
	public async Task<IImmutableList<TableauWorkbook>> GetTableauWorkbooksAndViewsWithContainersBySiteAsync(
		string siteUrlNamespace,
		ISiteContentContainerCache siteContentContainerCache,
		CancellationToken cancel
	)
	{
		// UseProjectContentsTable is false when this instance is one of the eight
		// WorkbookRepository types named in the check, or derives from one. Any other subclass
		// gets true. Adding a type that must not use the project contents table means adding it to
		// this chain.
		var query = new TableauWorkbooksAndViewsWithContainersBySiteQuery(siteUrlNamespace, siteContentContainerCache)
		{
			UseProjectContentsTable = this is not Tableau_2021_1.WorkbookRepository &&
			                          this is not Tableau_2021_2.WorkbookRepository &&
			                          this is not Tableau_2021_3.WorkbookRepository &&
			                          this is not Tableau_2021_4.WorkbookRepository &&
			                          this is not Tableau_2022_1.WorkbookRepository &&
			                          this is not Tableau_2022_2.WorkbookRepository &&
			                          this is not Tableau_2022_3.WorkbookRepository &&
			                          this is not Tableau_2022_4.WorkbookRepository
		};
		// ExecuteQueryAsync comes from the base class and runs the prepared query with the
		// caller's cancellation token.
		var entities = await ExecuteQueryAsync(query, cancel);
		// The results are copied into an immutable list in the order they were returned; no
		// matches give an empty list.
		return entities.ToImmutableList();
	}
}
