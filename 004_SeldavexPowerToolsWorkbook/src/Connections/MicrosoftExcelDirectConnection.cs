/*
 * Exposes a direct Excel data source that is only a file name plus the packaged copy of that file,
 * with no credentials or query support.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("excel-direct")]
	public sealed class MicrosoftExcelDirectConnection : Connection,
														 IFileBasedConnection, IPackagedFileConnection
	{
		internal MicrosoftExcelDirectConnection(IRawDataSourceConnection xml) : base(xml) { }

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
			// Returns an empty list when no packaged file matches FileName, and a one-item list
			// otherwise.
			var file = GetPackagedFile();
			return file == null ? new List<PackagedFile>() : new List<PackagedFile> { file };
		}
	}
}
