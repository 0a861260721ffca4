/*
 * Describes a site-level user row as read-only properties, with limits, login time and a role id.
 * It links a site, through SiteId and Site, to an account, through SystemUserId and SystemUser. It
 * follows the thirteen-parameter pattern of the other entity interfaces and is internal. Its
 * collections list the datasources, projects, views and workbooks related to the user, with owned
 * and modified-by datasources and workbooks kept in separate collections.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
    internal interface IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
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
        where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
        int Id { get; }
        DateTime? LoginAt { get; }
        string Nonce { get; }
        int? RowLimit { get; }
        int? StorageLimit { get; }
        DateTime? CreatedAt { get; }
        bool? ExtractsRequired { get; }
        DateTime? UpdatedAt { get; }
        int? RawDataSuppressorTristate { get; }
        // SiteId and SystemUserId are non-nullable, so every user row names both a site and an
        // account. ISite.Users and ISystemUser.Users hold TUser from the other side.
        int SiteId { get; }
        int SystemUserId { get; }
        bool? SystemAdminAuto { get; }
        Guid Luid { get; }
        int? LockVersion { get; }
        // SiteRoleId is int? and has no navigation property, so the role appears here only as an
        // id.
        int? SiteRoleId { get; }

        TSite Site { get; }
        TSystemUser SystemUser { get; }

        // Datasources appear in two collections, one for modifying and one for owning. One
        // datasource can therefore be reached from two users, or from both collections of the same
        // user when that user holds both roles.
        ICollection<TDatasource> DatasourceModifiedByUsers { get; }
        ICollection<TDatasource> DatasourceOwners { get; }
        ICollection<TProject> Projects { get; }
        // IView declares a single TUser navigation, Owner, matching the OwnerId it carries.
        ICollection<TView> Views { get; }
        // Workbooks are split the same way as datasources, into a modified-by collection and an
        // owner collection.
        ICollection<TWorkbook> WorkbookModifiedByUsers { get; }
        ICollection<TWorkbook> WorkbookOwners { get; }


    }
}
