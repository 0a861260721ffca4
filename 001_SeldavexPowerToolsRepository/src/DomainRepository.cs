/*
 * Lists every domain row that the base repository's query yields, reduced to each row's short
 * name. The class is abstract and generic, so a concrete subclass fixes one family of entity types
 * and passes its construction arguments to DbContextRepository. Callers then use GetAllAsync,
 * which starts from the base class's BuildQuery and needs no other setup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NpgsqlTypes;
using Seldavex.PowerTools.Data.EntityFramework;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Models;

#pragma warning disable IDE0130
namespace Seldavex.PowerTools.Repository;
#nullable enable

/// <summary>
/// Each type parameter is constrained by an interface that names all the other twelve, so a
/// subclass must supply one consistent family of entity types. TDomain must also be a class with a
/// parameterless constructor.
/// </summary>
internal abstract class
    DomainRepository<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite,
        TSystemUser, TTask, TUser, TView, TWorkbook> :
        DbContextRepository<TDomain>, IDomainRepository
    where TDomain : class,
    IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask
        , TUser, TView, TWorkbook>, new()
    where TBackgroundJob : class,
    IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser
        , TTask, TUser, TView, TWorkbook> where TDatasource : class,
    IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser,
        TTask, TUser, TView, TWorkbook> where TExtract : class,
    IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser,
        TTask, TUser, TView, TWorkbook> where THistSchedule : class,
    IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser,
        TTask, TUser, TView, TWorkbook> where TProject : class,
    IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask
        , TUser, TView, TWorkbook> where TSchedule : class,
    ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser,
        TTask, TUser, TView, TWorkbook> where TSite : class,
    ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask
        , TUser, TView, TWorkbook> where TSystemUser : class,
    ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite,
        TTask, TUser, TView, TWorkbook> where TTask : class,
    ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser,
        TUser, TView, TWorkbook> where TUser : class,
    IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser,
        TTask, TView, TWorkbook> where TView : class,
    IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser,
        TTask, TUser, TWorkbook> where TWorkbook : class,
    IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite,
        TSystemUser, TTask, TUser, TView>
{
    // Protected because the class is abstract; only a subclass can create it, and the arguments go
    // straight to the base class.
    protected DomainRepository(IDbContextRepositoryArgs args) : base(args)
    {
    }
    
    // The Select is part of an EF Core query, so the provider turns it into a query that returns
    // only ShortName instead of whole TDomain entities. ToListAsync then runs it, and the token
    // can cancel it. If no rows match, the result is an empty list, not null.
    public async Task<IList<TableauDomain>> GetAllAsync(CancellationToken cancel = default) =>
        await this.BuildQuery()
            .Select(x => new TableauDomain
            {
                Domain = x.ShortName
            })
            .ToListAsync(cancel);
}
