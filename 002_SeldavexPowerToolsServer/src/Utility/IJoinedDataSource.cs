namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// A data source as both interfaces see it.
    /// </summary>
    public interface IJoinedDataSource : IJoined<WgServer.Interfaces.IDataSource, Rest.Interfaces.IDataSource>
    {
    }
}
