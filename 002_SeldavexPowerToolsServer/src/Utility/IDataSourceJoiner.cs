namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// Fetches data sources through both interfaces and pairs them.
    /// </summary>
    public interface IDataSourceJoiner : IJoiner<IJoinedDataSource, WgServer.Interfaces.IDataSource, Rest.Interfaces.IDataSource>
    {
    }
}
