/*
 * Exposes an Analysis Services data source whose single raw server field holds either a server
 * name or a cube file path. IsUsingACubeFile decides which one it is by checking whether the value
 * is a rooted path or names a packaged file. Server and FileName each return the value only in
 * their own case and return null otherwise. Both setters write that same field, so whichever is
 * set last wins.
 */
using System.IO;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("msolap")]
	public sealed class MicrosoftAnalysisServicesConnection : Connection,
															  ISecureConnection, IUserConnection, IPasswordProtectedConnection,
															  IFileBasedConnection, IPackagedFileConnection,
															  IDatabaseConnection, IServerNameConnection
	{
		internal MicrosoftAnalysisServicesConnection(IRawDataSourceConnection xml) : base(xml) { }

		public MicrosoftAnalysisServicesAuthMode Authentication
		{
			// A missing attribute reads back as UsernamePassword, and the setter stores that mode
			// as null, so the default value is never written out.
			get { return GetRawEnum<MicrosoftAnalysisServicesAuthMode>(c => c.Authentication) ?? MicrosoftAnalysisServicesAuthMode.UsernamePassword; }
			set
			{
				if (value == MicrosoftAnalysisServicesAuthMode.UsernamePassword)
					SetRawEnum<MicrosoftAnalysisServicesAuthMode>(c => c.Authentication, null);
				else
					SetRawEnum<MicrosoftAnalysisServicesAuthMode>(c => c.Authentication, value);
			}
		}

		public string Cube
		{
			get { return GetRawString(c => c.TableName); }
			set { SetRawString(c => c.TableName, value); }
		}

		public string Server
		{
			get { return IsUsingACubeFile() ? null : RawServer; }
			set { RawServer = value; }
		}

		public string DatabaseName
		{
			get { return RawDatabaseName; }
			set { RawDatabaseName = value; }
		}

		public string FileName
		{
			get { return IsUsingACubeFile() ? RawServer : null; }
			set { RawServer = value; }
		}

		[System.Obsolete("Use GetPackagedFiles() instead.")]
		public PackagedFile GetPackagedFile()
		{
			return IsUsingACubeFile() ? GetPackagedFile(FileName) : null;
		}

		public IList<PackagedFile> GetPackagedFiles()
		{
			var file = GetPackagedFile();
			return file == null ? new List<PackagedFile>() : new List<PackagedFile> { file };
		}

		/// <summary>
		/// Example: "/data/sales.cub" is rooted, so it counts as a file. "olap01" counts as a file
		/// only if a packaged file with that name exists.
		/// </summary>
		private bool IsUsingACubeFile()
		{
			var value = RawServer;
			if (Path.IsPathRooted(value))
				return true;

			var file = GetPackagedFile(value);
			return file != null;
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
