namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The endpoint table the server announces in its auth info.
    /// </summary>
    public interface IAPI
    {
        IApi LoginUrl { get; }

        IApi LogoutUrl { get; }

        IApi GetPublicKeyUrl { get; }

        IApi GetPublicKeyWithIdUrl { get; }

        IApi CreateSiteUrl { get; }

        IApi DeleteSiteUrl { get; }

        IApi ListSitesUrl { get; }

        IApi CreateProjectsUrl { get; }

        IApi ProjectsUrl { get; }

        IApi ProjectPermissionsUrl { get; }

        IApi ThumbnailUrl { get; }

        IApi WorkbooksUrl { get; }

        IApi CreateWorkbooksUrl { get; }

        IApi DeleteWorkbookUrl { get; }

        IApi WorkbookPermissionsUrl { get; }

        IApi TagUrl { get; }

        IApi TagsUrl { get; }

        IApi RefreshWorkbookExtractUrl { get; }

        IApi ContentMigrationCreateWorkbooksUrl { get; }

        IApi SystemInfoUrl { get; }

        IApi FileUploadCreateUrl { get; }

        IApi FileUploadAppendUrl { get; }

        IApi DSUrl { get; }

        IApi DSExistsUrl { get; }

        IApi PublishedDSUrl { get; }

        IApi UpdateDSPublishUrl { get; }

        IApi CreateDSPublishUrl { get; }

        IApi CreateDatasourceJobUrl { get; }

        IApi DeleteDataSourceUrl { get; }

        IApi DataSourcePermissionsUrl { get; }

        IApi ContentMigrationCreateDatasourceJobUrl { get; }

        IApi LexiconUrl { get; }

        IApi RefreshDataSourceExtractUrl { get; }

        IApi ViewsUrl { get; }

        IApi SearchIdentitiesUrl { get; }

        IApi ListUsersUrl { get; }

        IApi GetJobStatusUrl { get; }
    }
}
