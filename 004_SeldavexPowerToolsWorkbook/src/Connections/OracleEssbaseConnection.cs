/*
 * Exposes an Essbase data source as four raw attributes: server, database name, username and
 * password, with no port, tables or custom SQL.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("essbase")]
	public sealed class OracleEssbaseConnection : Connection,
												  ISecureConnection, IUserConnection, IPasswordProtectedConnection
	{
		internal OracleEssbaseConnection(IRawDataSourceConnection xml) : base(xml) { }


		public string Server
		{
			get { return RawServer; }
			set { RawServer = value; }
		}

		/// <summary>
		/// A plain property, since the class does not implement IDatabaseConnection.
		/// </summary>
		public string DatabaseName
		{
			get { return RawDatabaseName; }
			set { RawDatabaseName = value; }
		}

		public string Username
		{
			get { return RawUsername; }
			set { RawUsername = value; }
		}

		public string Password
		{
			get { return RawPassword; }
			set { RawPassword = value; }
		}
	}
}
