/*
 * Looks up extracts by their descriptor strings and returns them as flat models, each with its
 * linked data source or workbook and that item's site. One query loads extracts together with both
 * possible parents and their sites, then projects them into ExtractModel objects. Afterwards each
 * result is checked: a parent ID with no joined parent is logged as an error, and an extract with
 * neither parent is logged as a warning. All matched extracts are returned, flagged or not.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository.Models;

namespace Seldavex.PowerTools.Repository
{
  /// <summary>
  /// Abstract base that binds the extract lookup to one family of repository entity types; the
  /// generic constraints make every entity type refer to all the others, so a concrete subclass
  /// fixes the whole set at once.
  /// </summary>
  internal abstract class ExtractRepository<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    : DbContextRepository<TExtract>, IExtractRepository, ITableauRepository
    where TBackgroundJob : class, IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDatasource : class, IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TDomain : class, IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where THistSchedule : class, IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TExtract : class, IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>, new()
    where TProject : class, IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSchedule : class, ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSite : class, ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
    where TSystemUser : class, ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
    where TTask : class, ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
    where TUser : class, IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
    where TView : class, IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
    where TWorkbook : class, IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
  {
    protected ExtractRepository(IDbContextRepositoryArgs args)
      : base(args)
    { }

    public Task<List<ExtractModel>> GetByDescriptors(IEnumerable<string> descriptors)
    {
      // GetByDescriptors returns this local async function's task directly, so any failure,
      // including from the descriptor check or the query, reaches the caller as a faulted task
      // rather than a synchronous throw.
      async Task<List<ExtractModel>> Impl()
      {
        // Returns an empty list without touching the database when IsNullOrEmpty reports true for
        // the descriptors.
        if (descriptors.IsNullOrEmpty())
          return new List<ExtractModel>();

        // The Where acts as a set filter, so repeated or unknown descriptors never add rows: for
        // inputs "a", "a", "z" where only "a" exists, one model comes back. No ordering is
        // applied, so results need not follow input order. The projection null-checks only the
        // data source and workbook navigations, not their sites.
        var ret = await this.BuildQuery(
            q => q.Include(e => e.Datasource)
              .ThenInclude(d => d.Site),
            q => q.Include(e => e.Workbook)
            .ThenInclude(w => w.Site)
          ).Where(x => descriptors.Contains(x.Descriptor))
          .Select(x =>
            new ExtractModel()
            {
              Id = x.Id,
              Descriptor = x.Descriptor,
              DataSourceTableauRepoId = x.DatasourceId,
              Datasource = x.Datasource != null
                ? new DatasourceModel()
                {
                  Id = x.Datasource.Id,
                  Name = x.Datasource.Name,
                  SiteId = x.Datasource.SiteId,
                  Luid = x.Datasource.Luid,
                  RepositoryUrl = x.Datasource.RepositoryUrl,
                  Site = new SiteModel()
                  {
                    Id = x.Datasource.Site.Id,
                    Name = x.Datasource.Site.Name,
                    UrlNamespace = x.Datasource.Site.UrlNamespace,
                    Luid = x.Datasource.Site.Luid,
                  }
                }
                : null,

              WorkbookTableauRepoId = x.WorkbookId,
              Workbook = x.Workbook != null
                ? new WorkbookModel()
                {
                  Id = x.Workbook.Id,
                  Name = x.Workbook.Name,
                  SiteId = x.Workbook.SiteId,
                  Luid = x.Workbook.Luid,
                  RepositoryUrl = x.Workbook.RepositoryUrl,
                  Site = new SiteModel()
                  {
                    Id = x.Workbook.Site.Id,
                    Name = x.Workbook.Site.Name,
                    UrlNamespace = x.Workbook.Site.UrlNamespace,
                    Luid = x.Workbook.Site.Luid,
                  }
                }
                : null,
            }
          ).ToListAsync();

        // The loop only logs; it never removes or alters an entry, so flagged extracts stay in the
        // returned list.
        foreach (var em in ret)
        {
          // A workbook ID with a null Workbook means the row referenced a workbook the join did
          // not produce, for example ID 7 present but no matching workbook row loaded.
          if (em.WorkbookTableauRepoId.HasValue && em.Workbook == null)
            this.Log.LogError("Extract is linked to workbook but we failed to join/select the workbook. Extract ID: {0}, Extract Descriptor: \"{1}\", Workbook ID: {2}",
              em.Id, em.Descriptor, em.WorkbookTableauRepoId);

          // Same check for the data source side, comparing the stored data source ID against the
          // joined DatasourceModel.
          if (em.DataSourceTableauRepoId.HasValue && em.Datasource == null)
            this.Log.LogError("Extract is linked to data source but we failed to join/select the data source. Extract ID: {0}, Extract Descriptor: \"{1}\", Data Source ID: {2}",
              em.Id, em.Descriptor, em.DataSourceTableauRepoId);

          // An extract with neither a workbook ID nor a data source ID has no parent at all, which
          // is treated as suspicious but not fatal, hence a warning instead of an error.
          if (!em.WorkbookTableauRepoId.HasValue
            && !em.DataSourceTableauRepoId.HasValue)
            this.Log.LogWarning("Extract in Tableau's repository appears orphaned. Not linked to workbook or data source. Extract ID: {0}, Extract Descriptor: \"{1}\"",
              em.Id, em.Descriptor);

        }

        // Callers receive every matched extract and must handle null Workbook or Datasource
        // themselves, even when an ID is set.
        return ret;
      }

      return Impl();
    }
  }
}
