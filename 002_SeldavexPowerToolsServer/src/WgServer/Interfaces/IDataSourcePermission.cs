namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Wraps the permissions of one data source.
    /// </summary>
    public interface IDataSourcePermission
    {
        IDataSourcePermissions DataSource { get; }
    }
}
