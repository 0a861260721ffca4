/*
 * Groups one feature set per server area. Callers pick the area, then ask it about an operation,
 * for example Projects.HasFeature(ProjectFeatures.Sort).
 */
namespace Seldavex.PowerTools.Server.Features
{
    public interface IServerFeatureSet
    {
        IFeatureSet<ServerFeatures> Server { get; }

        IFeatureSet<SiteFeatures> Sites { get; }

        IFeatureSet<ProjectFeatures> Projects { get; }

        IFeatureSet<WorkbookFeatures> Workbooks { get; }

        IFeatureSet<SubscriptionFeatures> Subscriptions { get; }

        IFeatureSet<DataSourceFeatures> DataSources { get; }

        IFeatureSet<ScheduleFeatures> Schedules { get; }

        IFeatureSet<UserAndGroupFeatures> UsersAndGroups { get; }

        IFeatureSet<ViewFeatures> Views { get; }
    }
}
