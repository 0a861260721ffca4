/*
 * Describes a view row as read-only properties: its identity, text fields, counters and revision,
 * plus its workbook, owner and site. It shares the thirteen-parameter pattern of the other entity
 * interfaces and is internal. WorkbookId, OwnerId and SiteId are non-nullable ints paired with the
 * Workbook, Owner and Site navigations. DatasourceId is nullable and has no navigation property.
 */
using System;

namespace Seldavex.PowerTools.Repository
{
    internal interface IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
         where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
         where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
         where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
         where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
         where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
         where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        // Id and Luid always hold a value. Name, Title and Caption are separate strings, and
        // nothing here ties them together.
        int Id { get; }
        string Name { get; }
        string RepositoryUrl { get; }
        string Description { get; }
        DateTime? CreatedAt { get; }
        bool? Locked { get; }
        bool? Published { get; }
        // ReadCount and EditCount are int?, so a missing count is null rather than zero, and
        // totals must skip it or supply a default.
        int? ReadCount { get; }
        int? EditCount { get; }
        int? DatasourceId { get; }
        // WorkbookId is non-nullable, so every view carries a workbook id. IUser and ISite also
        // list views through their Views collections.
        int WorkbookId { get; }
        int? Index { get; }
        DateTime? UpdatedAt { get; }
        int OwnerId { get; }
        string Fields { get; }
        string Title { get; }
        string Caption { get; }
        string SheetId { get; }
        string State { get; }
        string Sheettype { get; }
        int SiteId { get; }
        // RepositoryDataId is long, unlike the int ids around it, so it must not be narrowed to
        // int.
        long? RepositoryDataId { get; }
        DateTime? FirstPublishedAt { get; }
        string Revision { get; }
        DateTime? ForCacheUpdatedAt { get; }
        Guid Luid { get; }
        string ThumbnailId { get; }
        // IsDeleted is a plain bool, unlike the nullable Locked and Published flags, so it always
        // reports true or false.
        bool IsDeleted { get; }

        TUser Owner { get; }
        TSite Site { get; }
        TWorkbook Workbook { get; }
    }
}
