/*
 * Holds the table of server endpoints the client calls. Each endpoint is an Api descriptor that
 * XmlSerializer reads under the element names given in the attributes. Callers reach the endpoints
 * through the IAPI interface, whose explicit members hand back the same Api objects typed as IApi.
 * SetMissingUrls fills any endpoint left without a URL from a second API instance, by copying
 * values or by sharing its descriptors. The system-info endpoint is handled apart: it never comes
 * from XML, it starts from a fixed path, and its setter forces it to be used without the site
 * prefix.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.IO;
    using global::System.Threading.Tasks;
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    public partial class API : IAPI
    {
        /// <summary>
        /// Default system-info endpoint, created without the site prefix. Because SystemInfoUrl is
        /// XmlIgnore, this value survives deserialization unless code assigns a non-blank
        /// replacement.
        /// </summary>
        private Api _systemInfoUrl = new Api("/admin/systeminfo.xml", false);

        #region IAPI Members

        /// <summary>
        /// The serializer matches the element name in each attribute, not the property name, and
        /// several differ. For example, ProjectPermissionsUrl reads the element
        /// ProjectPermissionsUrlT and RefreshWorkbookExtractUrl reads RefreshWorkbookUrl, so
        /// renaming a property does not change the XML it accepts.
        /// </summary>
        [XmlElement("LoginUrl")]
        public Api LoginUrl { get; set; }

        [XmlElement("LogoutUrl")]
        public Api LogoutUrl { get; set; }

        [XmlElement("GetPublicKeyUrl")]
        public Api GetPublicKeyUrl { get; set; }

        [XmlElement("GetPublicKeyWithIdUrl")]
        public Api GetPublicKeyWithIdUrl { get; set; }

        [XmlElement("CreateSiteUrl")]
        public Api CreateSiteUrl { get; set; }

        [XmlElement("DeleteSiteUrl")]
        public Api DeleteSiteUrl { get; set; }

        [XmlElement("ListSitesUrl")]
        public Api ListSitesUrl { get; set; }

        [XmlElement("CreateProjectsUrl")]
        public Api CreateProjectsUrl { get; set; }

        [XmlElement("ProjectsUrl")]
        public Api ProjectsUrl { get; set; }

        [XmlElement("ProjectPermissionsUrlT")]
        public Api ProjectPermissionsUrl { get; set; }

        [XmlElement("ThumbnailLocalUnkUrlT")]
        public Api ThumbnailUrl { get; set; }

        [XmlElement("WorkbooksUrl")]
        public Api WorkbooksUrl { get; set; }

        [XmlElement("CreateWorkbooksUrl")]
        public Api CreateWorkbooksUrl { get; set; }

        [XmlElement("DeleteWorkbookUrl")]
        public Api DeleteWorkbookUrl { get; set; }

        [XmlElement("WBPermissionsUrlT")]
        public Api WorkbookPermissionsUrl { get; set; }

        [XmlElement("TagUrl")]
        public Api TagUrl { get; set; }

        [XmlElement("TagsUrl")]
        public Api TagsUrl { get; set; }

        [XmlElement("RefreshWorkbookUrl")]
        public Api RefreshWorkbookExtractUrl { get; set; }

        [XmlElement("ContentMigrationCreateWorkbooksUrl")]
        public Api ContentMigrationCreateWorkbooksUrl { get; set; }

        /// <summary>
        /// Excluded from XML, so its value comes only from the field initializer or from code such
        /// as SetMissingUrls.
        /// </summary>
        [XmlIgnore]
        public virtual Api SystemInfoUrl
        {
            get => this._systemInfoUrl;
            set
            {
                // Null descriptors, and descriptors whose Url is null, empty or whitespace, are
                // dropped silently and the current endpoint stays in place. This also keeps the
                // backing field from being set to null through this setter.
                if (string.IsNullOrWhiteSpace(value?.Url))
                {
                    return;
                }

                // The descriptor object itself is stored, not a copy, so forcing IncludeSitePrefix
                // below also changes it for any other holder of that object.
                this._systemInfoUrl = value;

                // This endpoint does not want the site id inserted into the path. There is a /t on the path like most, but don't return the appropriate information
                // if the site id is present in the path
                this._systemInfoUrl.IncludeSitePrefix = false;
            }
        }

        [XmlElement("FileUploadCreateUrl")]
        public Api FileUploadCreateUrl { get; set; }

        [XmlElement("FileUploadAppendUrl")]
        public Api FileUploadAppendUrl { get; set; }

        [XmlElement("DSUrl")]
        public Api DSUrl { get; set; }

        [XmlElement("DSExistsUrl")]
        public Api DSExistsUrl { get; set; }

        [XmlElement("PublishedDSUrl")]
        public Api PublishedDSUrl { get; set; }

        [XmlElement("UpdateDSPublishUrl")]
        public Api UpdateDSPublishUrl { get; set; }

        [XmlElement("CreateDSPublishUrl")]
        public Api CreateDSPublishUrl { get; set; }

        [XmlElement("CreateDatasourceJobUrl")]
        public Api CreateDatasourceJobUrl { get; set; }

        [XmlElement("DeleteDatasourceUrl")]
        public Api DeleteDataSourceUrl { get; set; }

        [XmlElement("DSPermissionsUrlT")]
        public Api DataSourcePermissionsUrl { get; set; }

        [XmlElement("ContentMigrationCreateDatasourceJobUrl")]
        public Api ContentMigrationCreateDatasourceJobUrl { get; set; }

        [XmlElement("LexiconUrl")]
        public Api LexiconUrl { get; set; }

        [XmlElement("RefreshDatasourceUrl")]
        public Api RefreshDataSourceExtractUrl { get; set; }

        [XmlElement("ViewsUrl")]
        public Api ViewsUrl { get; set; }

        [XmlElement("SearchIdentitiesUrlT")]
        public Api SearchIdentitiesUrl { get; set; }

        [XmlElement("ListUsersUrl")]
        public Api ListUsersUrl { get; set; }

        /// <summary>
        /// Carries no XmlElement attribute, so XmlSerializer matches it by its property name,
        /// GetJobStatusUrl.
        /// </summary>
        public Api GetJobStatusUrl { get; set; }

        #endregion

        /// <summary>
        /// Explicit IAPI members return the concrete descriptors unchanged, typed as IApi. Callers
        /// using the interface therefore see whatever deserialization and SetMissingUrls left,
        /// including null for an endpoint absent from both sources.
        /// </summary>
        IApi IAPI.LoginUrl => LoginUrl;

        IApi IAPI.LogoutUrl => LogoutUrl;

        IApi IAPI.GetPublicKeyUrl => GetPublicKeyUrl;

        IApi IAPI.GetPublicKeyWithIdUrl => GetPublicKeyWithIdUrl;

        IApi IAPI.CreateSiteUrl => CreateSiteUrl;

        IApi IAPI.DeleteSiteUrl => DeleteSiteUrl;

        IApi IAPI.ListSitesUrl => ListSitesUrl;

        IApi IAPI.CreateProjectsUrl => CreateProjectsUrl;

        IApi IAPI.ProjectsUrl => ProjectsUrl;

        IApi IAPI.ProjectPermissionsUrl => ProjectPermissionsUrl;

        IApi IAPI.ThumbnailUrl => ThumbnailUrl;

        IApi IAPI.WorkbooksUrl => WorkbooksUrl;

        IApi IAPI.CreateWorkbooksUrl => CreateWorkbooksUrl;

        IApi IAPI.DeleteWorkbookUrl => DeleteWorkbookUrl;

        IApi IAPI.WorkbookPermissionsUrl => WorkbookPermissionsUrl;

        IApi IAPI.TagUrl => TagUrl;

        IApi IAPI.TagsUrl => TagsUrl;

        IApi IAPI.RefreshWorkbookExtractUrl => RefreshWorkbookExtractUrl;

        IApi IAPI.SystemInfoUrl => SystemInfoUrl;

        IApi IAPI.FileUploadCreateUrl => FileUploadCreateUrl;

        IApi IAPI.FileUploadAppendUrl => FileUploadAppendUrl;

        IApi IAPI.DSUrl => DSUrl;

        IApi IAPI.DSExistsUrl => DSExistsUrl;

        IApi IAPI.PublishedDSUrl => PublishedDSUrl;

        IApi IAPI.UpdateDSPublishUrl => UpdateDSPublishUrl;

        IApi IAPI.CreateDSPublishUrl => CreateDSPublishUrl;

        IApi IAPI.CreateDatasourceJobUrl => CreateDatasourceJobUrl;

        IApi IAPI.DeleteDataSourceUrl => DeleteDataSourceUrl;

        IApi IAPI.DataSourcePermissionsUrl => DataSourcePermissionsUrl;

        IApi IAPI.LexiconUrl => LexiconUrl;

        IApi IAPI.RefreshDataSourceExtractUrl => RefreshDataSourceExtractUrl;

        IApi IAPI.ViewsUrl => ViewsUrl;

        IApi IAPI.SearchIdentitiesUrl => SearchIdentitiesUrl;

        IApi IAPI.ListUsersUrl => ListUsersUrl;

        IApi IAPI.GetJobStatusUrl => GetJobStatusUrl;

        IApi IAPI.ContentMigrationCreateWorkbooksUrl => ContentMigrationCreateWorkbooksUrl;

        IApi IAPI.ContentMigrationCreateDatasourceJobUrl =>ContentMigrationCreateDatasourceJobUrl;

        /// <summary>
        /// Fills the gaps in this instance from other, one endpoint at a time. Entries this
        /// instance already has with a non-empty Url are kept as they are, whatever other holds.
        /// </summary>
        internal void SetMissingUrls(API other)
        {
            // Resolves one endpoint. When a is null, descriptor b is returned as is, so both API
            // instances then share that same object. When a exists but its Url is null or empty,
            // b's Url, Ssl and IncludeSitePrefix are copied into a. Otherwise a is kept. A
            // whitespace-only Url counts as present and is not replaced.
            Api Merge(Api a, Api b)
            {
                if (a == null)
                {
                    return b;
                }
                if (string.IsNullOrEmpty(a.Url))
                {
                    a.Url = b.Url;
                    a.Ssl = b.Ssl;
                    a.IncludeSitePrefix = b.IncludeSitePrefix;
                }

                return a;
            }

            // A null source is rejected before any endpoint is touched, so no partial merge
            // happens.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            LoginUrl = Merge(LoginUrl, other.LoginUrl);
            LogoutUrl = Merge(LogoutUrl, other.LogoutUrl);
            GetPublicKeyUrl = Merge(GetPublicKeyUrl, other.GetPublicKeyUrl);
            GetPublicKeyWithIdUrl = Merge(GetPublicKeyWithIdUrl, other.GetPublicKeyWithIdUrl);
            CreateSiteUrl = Merge(CreateSiteUrl, other.CreateSiteUrl);
            DeleteSiteUrl = Merge(DeleteSiteUrl, other.DeleteSiteUrl);
            ListSitesUrl = Merge(ListSitesUrl, other.ListSitesUrl);
            CreateProjectsUrl = Merge(CreateProjectsUrl, other.CreateProjectsUrl);
            ProjectsUrl = Merge(ProjectsUrl, other.ProjectsUrl);
            ProjectPermissionsUrl = Merge(ProjectPermissionsUrl, other.ProjectPermissionsUrl);
            ThumbnailUrl = Merge(ThumbnailUrl, other.ThumbnailUrl);
            WorkbooksUrl = Merge(WorkbooksUrl, other.WorkbooksUrl);
            CreateWorkbooksUrl = Merge(CreateWorkbooksUrl, other.CreateWorkbooksUrl);
            DeleteWorkbookUrl = Merge(DeleteWorkbookUrl, other.DeleteWorkbookUrl);
            WorkbookPermissionsUrl = Merge(WorkbookPermissionsUrl, other.WorkbookPermissionsUrl);
            TagUrl = Merge(TagUrl, other.TagUrl);
            TagsUrl = Merge(TagsUrl, other.TagsUrl);
            RefreshWorkbookExtractUrl = Merge(RefreshWorkbookExtractUrl, other.RefreshWorkbookExtractUrl);
            // Goes through the SystemInfoUrl setter, so the result is rechecked for a blank Url
            // and has IncludeSitePrefix forced to false again. The backing field starts with a
            // non-empty path, so Merge normally returns it unchanged and other's system-info value
            // is not used.
            SystemInfoUrl = Merge(SystemInfoUrl, other.SystemInfoUrl);
            FileUploadCreateUrl = Merge(FileUploadCreateUrl, other.FileUploadCreateUrl);
            FileUploadAppendUrl = Merge(FileUploadAppendUrl, other.FileUploadAppendUrl);
            DSUrl = Merge(DSUrl, other.DSUrl);
            DSExistsUrl = Merge(DSExistsUrl, other.DSExistsUrl);
            PublishedDSUrl = Merge(PublishedDSUrl, other.PublishedDSUrl);
            UpdateDSPublishUrl = Merge(UpdateDSPublishUrl, other.UpdateDSPublishUrl);
            CreateDSPublishUrl = Merge(CreateDSPublishUrl, other.CreateDSPublishUrl);
            CreateDatasourceJobUrl = Merge(CreateDatasourceJobUrl, other.CreateDatasourceJobUrl);
            DeleteDataSourceUrl = Merge(DeleteDataSourceUrl, other.DeleteDataSourceUrl);
            DataSourcePermissionsUrl = Merge(DataSourcePermissionsUrl, other.DataSourcePermissionsUrl);
            LexiconUrl = Merge(LexiconUrl, other.LexiconUrl);
            RefreshDataSourceExtractUrl = Merge(RefreshDataSourceExtractUrl, other.RefreshDataSourceExtractUrl);
            ViewsUrl = Merge(ViewsUrl, other.ViewsUrl);
            SearchIdentitiesUrl = Merge(SearchIdentitiesUrl, other.SearchIdentitiesUrl);
            ListUsersUrl = Merge(ListUsersUrl, other.ListUsersUrl);
            GetJobStatusUrl = Merge(GetJobStatusUrl, other.GetJobStatusUrl);
            ContentMigrationCreateDatasourceJobUrl = Merge(ContentMigrationCreateDatasourceJobUrl, other.ContentMigrationCreateDatasourceJobUrl);
            ContentMigrationCreateWorkbooksUrl = Merge(ContentMigrationCreateWorkbooksUrl, other.ContentMigrationCreateWorkbooksUrl);
        }
    }
}
