namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The grantees of one data source.
    /// </summary>
    public interface IDataSourcePermissions
    {
        string Name { get; }

        string RepositoryUrl { get; }

        IGrantee[] Grantees { get; }
    }
}
