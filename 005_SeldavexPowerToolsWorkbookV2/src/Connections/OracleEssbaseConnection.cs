/*
 * Exposes an Essbase connection's server, database name and credentials as direct reads and writes
 * of raw attributes, with no helpers or cached state.
 */
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("essbase")]
    public sealed class OracleEssbaseConnection : DataSourceConnection,
        ISecureConnection  // note: no database (but may have server specified too)
    {
        internal OracleEssbaseConnection(IDataSourceConnectionContext context)
            : base(context)
        {
        }

        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <summary>
        /// Like Server, this is public but belongs to no interface the class implements, so code
        /// working only through IDatabaseConnection or IServerConnection cannot reach it.
        /// </summary>
        public string DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
