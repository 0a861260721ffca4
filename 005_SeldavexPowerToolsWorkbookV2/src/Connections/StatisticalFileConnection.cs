/*
 * Adds a password, held in the raw Password field, to a directory-based statistical file
 * connection; any other settings come from the DirectoryBasedConnection base class.
 */
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("stat-direct")]
    public sealed class StatisticalFileConnection
        : DirectoryBasedConnection, IPasswordProtectedConnection
    {
        internal StatisticalFileConnection(IDataSourceConnectionContext context) : base(context)
        {
        }

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
