/*
 * Exposes an Excel data source backed by a workbook file name kept in the raw file-name attribute.
 * It adds password access, the packaged copy of that file if one exists, and custom SQL queries
 * handed to a helper built over this same connection.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("excel")]
	public sealed class MicrosoftExcelConnection : Connection,
												   IPasswordProtectedConnection,
												   IFileBasedConnection, IPackagedFileConnection,
												   ICustomSqlConnection
	{
		readonly ICustomSqlConnection _customSql;

		internal MicrosoftExcelConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
		}

		public string FileName
		{
			get { return RawFileName; }
			set { RawFileName = value; }
		}

		[System.Obsolete("Use GetPackagedFiles() instead.")]
		public PackagedFile GetPackagedFile()
		{
			return GetPackagedFile(FileName);
		}

		public IList<PackagedFile> GetPackagedFiles()
		{
			// Wraps the single lookup in a list, so callers get zero or one packaged file and
			// never null.
			var file = GetPackagedFile();
			return file == null ? new List<PackagedFile>() : new List<PackagedFile> { file };
		}

		public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
		{
			return _customSql.GetCustomSqlQueries();
		}

		public string Password
		{
			get { return RawPassword; }
			set { RawPassword = value; }
		}
	}
}
