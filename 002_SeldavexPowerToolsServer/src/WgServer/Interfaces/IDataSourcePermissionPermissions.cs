namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The permissions part of a data source permissions reply.
    /// </summary>
    public interface IDataSourcePermissionPermissions
    {
        IDataSourcePermission DataSources { get; }
    }
}
