using System.Data.Common;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// A connection that can be opened through an ADO.NET provider.
    /// </summary>
    public interface IDbProviderConnection
    {
        string BuildConnectionString();

        bool IsDbProviderAvailable();

        DbProviderFactory GetDbProviderFactory();

        DbConnection CreateConnection();
    }
}
