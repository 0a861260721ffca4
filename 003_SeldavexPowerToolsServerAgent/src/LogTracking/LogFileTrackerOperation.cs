/*
 * Immutable description of one tracked-file change. The constructor is private, so instances come
 * only from the three factories. Each factory validates its inputs and fills just the fields its
 * type uses, leaving the rest null.
 */
using System;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public class LogFileTrackerOperation : ILogFileTrackerOperation
	{
		private LogFileTrackerOperation(
			LogFileTrackerOperationType type,
			string fileName,
			string newFileName,
			DateTime? lastWriteTimeUtc,
			IFileChunkInfo chunkInfo)
		{
			Type = type;
			FileName = fileName;
			NewFileName = newFileName;
			LastWriteTimeUtc = lastWriteTimeUtc;
			ChunkInfo = chunkInfo;
		}

		public LogFileTrackerOperationType Type { get; }

		public string FileName { get; }

		public string NewFileName { get; }

		public DateTime? LastWriteTimeUtc { get; }

		public IFileChunkInfo ChunkInfo { get; }

		/// <summary>
		/// For example, RenameFile("a.log", "b.log") sets FileName and NewFileName and leaves
		/// LastWriteTimeUtc and ChunkInfo null, so it serializes without those two properties.
		/// </summary>
		public static LogFileTrackerOperation RenameFile(string oldFileName, string newFileName)
		{
			if (string.IsNullOrEmpty(oldFileName)) throw new ArgumentNullOrEmptyException(nameof(oldFileName));
			if (string.IsNullOrEmpty(newFileName)) throw new ArgumentNullOrEmptyException(nameof(newFileName));

			return new LogFileTrackerOperation(LogFileTrackerOperationType.RenameFile, oldFileName, newFileName, null, null);
		}

		public static LogFileTrackerOperation DeleteFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullOrEmptyException(nameof(fileName));

			return new LogFileTrackerOperation(LogFileTrackerOperationType.DeleteFile, fileName, null, null, null);
		}

		/// <summary>
		/// The only factory that sets LastWriteTimeUtc and ChunkInfo; it checks the name and the
		/// chunk but not the timestamp.
		/// </summary>
		public static LogFileTrackerOperation AddChunk(string fileName, DateTime lastWriteTimeUtc, IFileChunkInfo chunkInfo)
		{
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullOrEmptyException(nameof(fileName));
			if (chunkInfo == null) throw new ArgumentNullException(nameof(chunkInfo));

			return new LogFileTrackerOperation(LogFileTrackerOperationType.AddChunk, fileName, null, lastWriteTimeUtc, chunkInfo);
		}
	}
}
