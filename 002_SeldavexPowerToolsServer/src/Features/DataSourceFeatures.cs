/*
 * Lists the data source operations an IFeatureSet can track. VerifyFeature turns a missing member
 * into a NotSupportedException. Members take implicit ordinals from zero, so inserting one shifts
 * all later values.
 */
namespace Seldavex.PowerTools.Server.Features
{
    public enum DataSourceFeatures
    {
        PublishDataSource,
        AddTagsToDataSource,
        DeleteTagFromDataSource,
        QueryDataSource,
        QueryDataSources,
        QueryDataSourceConnections,
        GetDataSourceRevisions,
        DownloadDataSource,
        DownloadDataSourceRevision,
        UpdateDataSource,
        UpdateDataSourceConnection,
        DeleteDataSource,
        RemoveDataSourceRevision,
        QueryDataSourcePermissions,
        FederatedConnections,
        DownloadWithoutExtracts,
        RefreshExtracts,
        Filter,
        Sort,
        AddDataSourcePermissions
    }
}
