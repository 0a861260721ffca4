using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to a Statistical File connection in Seldavex
    /// </summary>
    [SeldavexConnectionType("stat-direct")]
    public sealed class StatisticalFileConnection : DirectoryBasedConnection, IPasswordProtectedConnection
    {
        internal StatisticalFileConnection(IRawDataSourceConnection xml) : base(xml)
        {
        }

        /// <summary>
        /// The password is read and written straight to the raw XML field.
        /// </summary>
        public string Password
        {
            get => RawPassword;
            set => RawPassword = value;
        }
    }
}
