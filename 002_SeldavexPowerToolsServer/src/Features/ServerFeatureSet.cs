/*
 * Works out which features a server supports, for each area, from its version. Each builder starts
 * from every value of its feature enum and removes those the version is too old for. The
 * constructor runs all nine builders once, and the properties then expose the fixed results. Every
 * check compares ProductVersion or RestApiVersion using the ordering of those version types. The
 * one exception is the licensing check, which also looks at the maintenance release.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Endpoints;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Features
{
    public class ServerFeatureSet : IServerFeatureSet
    {
        /// <summary>
        /// This is the maintenance release from which licensing counts as present within product
        /// version v19.
        /// </summary>
        internal const int FIRST_2019_2_MAINTENANCE_RELEASE_WITH_PT_LICENSING = 4;

        public IFeatureSet<ServerFeatures> Server { get; }

        public IFeatureSet<SiteFeatures> Sites { get; }

        public IFeatureSet<ProjectFeatures> Projects { get; }

        public IFeatureSet<WorkbookFeatures> Workbooks { get; }

        public IFeatureSet<SubscriptionFeatures> Subscriptions { get; }

        public IFeatureSet<DataSourceFeatures> DataSources { get; }

        public IFeatureSet<ScheduleFeatures> Schedules { get; }

        public IFeatureSet<UserAndGroupFeatures> UsersAndGroups { get; }

        public IFeatureSet<ViewFeatures> Views { get; }

        /// <summary>
        /// The builders are independent of one another and read only the version, so their call
        /// order does not affect the result.
        /// </summary>
        public ServerFeatureSet(SeldavexServerVersion version)
        {
            Server = BuildServerFeatures(version);
            Sites = BuildSiteFeatures(version);
            Projects = BuildProjectFeatures(version);
            Workbooks = BuildWorkbookFeatures(version);
            DataSources = BuildDataSourceFeatures(version);
            Schedules = BuildScheduleFeatures(version);
            Subscriptions = BuildSubscriptionFeatures(version);
            UsersAndGroups = BuildUserAndGroupFeatures(version);
            Views = BuildViewFeatures(version);
        }

        private IFeatureSet<ServerFeatures> BuildServerFeatures(SeldavexServerVersion version)

            {
            // Starts with all features and narrows the set, so any enum value added later is on by
            // default unless a check removes it.
            var features = new HashSet<ServerFeatures>(EnumUtil.GetAll<ServerFeatures>());
            
            if (version.ProductVersion < TableauProductVersion.v9)
            {
                features.Remove(ServerFeatures.FilteringAndSorting);
            }

            // This check uses the REST API version, not the product version, against the threshold
            // constant of the server endpoint.
            if (version.RestApiVersion < ServerEndpoint.MIN_REST_API_VERISON_FOR_SERVER_INFO_FEATURE)
            {
                features.Remove(ServerFeatures.ServerInfo);
            }

            // Below v19 the feature is removed. At exactly v19 a null maintenance release counts
            // as 0, so 3 or null removes licensing and 4 or more keeps it. Above v19 it stays.
            if (version.ProductVersion < TableauProductVersion.v19
                || version.ProductVersion == TableauProductVersion.v19 && (version.MaintenanceReleaseNumber ?? 0) < FIRST_2019_2_MAINTENANCE_RELEASE_WITH_PT_LICENSING)
            {
                features.Remove(ServerFeatures.PowerToolLicensing);
            }

            if (version.ProductVersion < TableauProductVersion.v31)
            {
                features.Remove(ServerFeatures.PowerToolLicensingRegistrationDecoupled);
            }
            
            // The feature is removed unconditionally and then added back only when the version is
            // strictly greater than v33, so v33 itself lacks it.
            features.Remove(ServerFeatures.EmbeddedCredentialMigration);

            if (version.ProductVersion > TableauProductVersion.v33)
            {
                features.Add(ServerFeatures.EmbeddedCredentialMigration);
            }

            return new FeatureSet<ServerFeatures>(features);
        }

        private IFeatureSet<SiteFeatures> BuildSiteFeatures(SeldavexServerVersion version)
        {
            // No checks apply here, so every site feature is on for every version.
            var features = new HashSet<SiteFeatures>(EnumUtil.GetAll<SiteFeatures>());

            return new FeatureSet<SiteFeatures>(features);
        }

        private IFeatureSet<ProjectFeatures> BuildProjectFeatures(SeldavexServerVersion version)
        {
            // The checks are separate, not else-if. A version below v11 fails all three and loses
            // UpdateProject, Filter, Sort and PublishSamples.
            var features = new HashSet<ProjectFeatures>(EnumUtil.GetAll<ProjectFeatures>());

            if (version.ProductVersion < TableauProductVersion.v16)
            {
               features.Remove(ProjectFeatures.UpdateProject);
            }

            if (version.ProductVersion < TableauProductVersion.v13)
            {
                features.Remove(ProjectFeatures.Filter);
                features.Remove(ProjectFeatures.Sort);
            }

            if (version.ProductVersion < TableauProductVersion.v11)
            {
                features.Remove(ProjectFeatures.PublishSamples);
            }

            return new FeatureSet<ProjectFeatures>(features);
        }

        private IFeatureSet<WorkbookFeatures> BuildWorkbookFeatures(SeldavexServerVersion version)
        {
            // The thresholds build on one another. For example, a v10 server loses the features
            // gated at v14, v12 and v11 but keeps those gated at v10 and v9.
            var features = new HashSet<WorkbookFeatures>(EnumUtil.GetAll<WorkbookFeatures>());
            
            if (version.ProductVersion < TableauProductVersion.v14)
            {
                features.Remove(WorkbookFeatures.RefreshExtracts);
            }

            if (version.ProductVersion < TableauProductVersion.v12)
            {
                features.Remove(WorkbookFeatures.AddTagsToView);
                features.Remove(WorkbookFeatures.DeleteTagFromView);
            }

            if (version.ProductVersion < TableauProductVersion.v11)
            {
                features.Remove(WorkbookFeatures.QueryViewImage);
                features.Remove(WorkbookFeatures.DownloadWithoutExtracts);
            }

            if (version.ProductVersion < TableauProductVersion.v10)
            {
                features.Remove(WorkbookFeatures.FilterViews);
                features.Remove(WorkbookFeatures.SortViews);
            }

            if (version.ProductVersion < TableauProductVersion.v9)
            {
                features.Remove(WorkbookFeatures.GetWorkbookRevisions);
                features.Remove(WorkbookFeatures.DownloadWorkbookRevision);
                features.Remove(WorkbookFeatures.RemoveWorkbookRevision);
                features.Remove(WorkbookFeatures.QueryWorkbooksForSite);
                features.Remove(WorkbookFeatures.FederatedConnections);
            }

            return new FeatureSet<WorkbookFeatures>(features);
        }

        private IFeatureSet<ViewFeatures> BuildViewFeatures(SeldavexServerVersion version)
        {
            var features = new HashSet<ViewFeatures>(EnumUtil.GetAll<ViewFeatures>());

            // QueryViewsForSite is the only view feature gated on version, and only versions below
            // v8 lose it.
            if (version.ProductVersion < TableauProductVersion.v8)
            {
                features.Remove(ViewFeatures.QueryViewsForSite);
            }

            return new FeatureSet<ViewFeatures>(features);
        }

        private IFeatureSet<DataSourceFeatures> BuildDataSourceFeatures(SeldavexServerVersion version)
        {
            // This follows the same staged thresholds as workbooks, from v14 down to v9, using the
            // data-source counterparts of those features.
            var features = new HashSet<DataSourceFeatures>(EnumUtil.GetAll<DataSourceFeatures>());

            if (version.ProductVersion < TableauProductVersion.v14)
            {
                features.Remove(DataSourceFeatures.RefreshExtracts);
            }

            if (version.ProductVersion < TableauProductVersion.v12)
            {
                features.Remove(DataSourceFeatures.AddTagsToDataSource);
                features.Remove(DataSourceFeatures.DeleteTagFromDataSource);
            }

            if (version.ProductVersion < TableauProductVersion.v11)
            {
                features.Remove(DataSourceFeatures.DownloadWithoutExtracts);
            }

            if (version.ProductVersion < TableauProductVersion.v10)
            {
                features.Remove(DataSourceFeatures.Filter);
                features.Remove(DataSourceFeatures.Sort);
            }

            if (version.ProductVersion < TableauProductVersion.v9)
            {
                features.Remove(DataSourceFeatures.GetDataSourceRevisions);
                features.Remove(DataSourceFeatures.DownloadDataSourceRevision);
                features.Remove(DataSourceFeatures.RemoveDataSourceRevision);
                features.Remove(DataSourceFeatures.FederatedConnections);
            }

            return new FeatureSet<DataSourceFeatures>(features);
        }

        private IFeatureSet<UserAndGroupFeatures> BuildUserAndGroupFeatures(SeldavexServerVersion version)
        {
            var features = new HashSet<UserAndGroupFeatures>(EnumUtil.GetAll<UserAndGroupFeatures>());

            if (version.ProductVersion < TableauProductVersion.v13)
            {
                features.Remove(UserAndGroupFeatures.FilterGroups);
                features.Remove(UserAndGroupFeatures.SortGroups);
            }

            // ExcludeSsoInfo depends on the REST API version reaching V3_18, whatever the product
            // version is.
            if (version.RestApiVersion < RestApiVersion.V3_18)
            {
                features.Remove(UserAndGroupFeatures.ExcludeSsoInfo);
            }

            return new FeatureSet<UserAndGroupFeatures>(features);
        }

        private IFeatureSet<ScheduleFeatures> BuildScheduleFeatures(SeldavexServerVersion version)
        {
            // Both "add to schedule" features need at least v14.
            var features = new HashSet<ScheduleFeatures>(EnumUtil.GetAll<ScheduleFeatures>());

            if (version.ProductVersion < TableauProductVersion.v14)
            {
                features.Remove(ScheduleFeatures.AddDataSourceToSchedule);
                features.Remove(ScheduleFeatures.AddWorkbookToSchedule);
            }

            return new FeatureSet<ScheduleFeatures>(features);
        }

        private IFeatureSet<SubscriptionFeatures> BuildSubscriptionFeatures(SeldavexServerVersion version)
        {
            // As with sites, no checks apply, so every subscription feature is always on.
            var features = new HashSet<SubscriptionFeatures>(EnumUtil.GetAll<SubscriptionFeatures>());

            return new FeatureSet<SubscriptionFeatures>(features);
        }
    }
}
