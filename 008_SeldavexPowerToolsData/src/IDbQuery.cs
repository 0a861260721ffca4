using System.Data;
using System.Data.Common;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// A raw query: sets up its command for the database type, then reads its result.
    /// </summary>
    public interface IDbQuery<T>
    {
        void SetupDbCommand(DbCommand cmd, IDatabaseType dbType);
        T Read(IDataReader reader);
    }
}
