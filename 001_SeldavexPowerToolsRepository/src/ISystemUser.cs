/*
 * Describes an account-level user row with login, password and activation fields, a link to its
 * domain, and a collection of user records. It follows the same thirteen-parameter pattern as the
 * other entity interfaces and is internal, since it has no access modifier. The Users collection
 * holds TUser, the type whose SystemUserId and SystemUser properties point back at TSystemUser.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository
{
    interface ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TSystemUser : ISystemUser<TSystemUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TTask, TUser, TView, TWorkbook>
        where TBackgroundJob : IBackgroundJob<TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDatasource : IDatasource<TDatasource, TBackgroundJob, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TDomain : IDomain<TDomain, TBackgroundJob, TDatasource, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TExtract : IExtract<TExtract, TBackgroundJob, TDatasource, TDomain, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where THistSchedule : IHistSchedule<THistSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TProject : IProject<TProject, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TSchedule, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSchedule : ISchedule<TSchedule, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSite, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TSite : ISite<TSite, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSystemUser, TTask, TUser, TView, TWorkbook>
        where TTask : ITask<TTask, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TUser, TView, TWorkbook>
        where TUser : IUser<TUser, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TView, TWorkbook>
        where TView : IView<TView, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TWorkbook>
        where TWorkbook : IWorkbook<TWorkbook, TBackgroundJob, TDatasource, TDomain, TExtract, THistSchedule, TProject, TSchedule, TSite, TSystemUser, TTask, TUser, TView>
    {
       int Id { get; }
       string Name { get; }
       string Email { get; } 
       // HashedPassword, Salt, ProtectedPassword, ActivationCode and Keychain are exposed as plain
       // strings. This interface applies no format or checks to them, so any handling of them lies
       // with the implementer and its callers.
       string HashedPassword { get; } 
       string Salt { get; } 
       bool? Sys { get; }
       string Keychain { get; }
       // DomainId is a non-nullable int declared alongside the Domain navigation, so every account
       // carries a domain id and, through Domain, a TDomain.
       int DomainId { get; }
       string FriendlyName { get; }
       bool? CustomDisplayName { get; }
       string ActivationCode { get; } 
       DateTime? ActivatedAt { get; }
       string State { get; }
       int? AdminLevel { get; }
       DateTime? CreatedAt { get; }
       DateTime? UpdatedAt { get; } 
       DateTime? DeletedAt { get; }
       string AuthUserId { get; } 
       int? AssetKeyId { get; }
       int? LockVersion { get; }
       DateTime? LastPasswordUpdate { get; } 
       // ForcePasswordUpdate, FailedLoginAttempts and ProtectedPasswordBadFormat are non-nullable
       // and always hold a value. LastFailedLogin and LastPasswordUpdate are nullable and may be
       // null.
       bool ForcePasswordUpdate { get; }
       string ProtectedPassword { get; }
       DateTime? LastFailedLogin { get; } 
       int FailedLoginAttempts { get; }
       bool ProtectedPasswordBadFormat { get; }

       TDomain Domain { get; }
       // Typed with the concrete TUser, so each element exposes SiteId and Site as declared in
       // IUser.
       ICollection<TUser> Users { get; }

    }
}
