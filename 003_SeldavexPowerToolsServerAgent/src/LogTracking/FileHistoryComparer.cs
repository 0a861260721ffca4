/*
 * Compares file history records by path using PathComparer, last read end position, last write
 * time and the ordered chunk sequence, so two histories are equal only when all four match; two
 * nulls are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.IO;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public class FileHistoryComparer : IEqualityComparer<IFileHistory>
	{
		public static readonly FileHistoryComparer Default = new FileHistoryComparer();

		private FileHistoryComparer()
		{
		}

		public bool Equals(IFileHistory x, IFileHistory y)
		{
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}

			return PathComparer.Default.Equals(x.FileName, y.FileName)
				&& x.LastReadEndPosition == y.LastReadEndPosition
				&& x.LastWriteTimeUtc == y.LastWriteTimeUtc
				&& x.ChunksRead.SequenceEqual(y.ChunksRead, FileChunkInfoComparer.Default);
		}

		public int GetHashCode(IFileHistory obj)
		{
			if (obj == null)
			{
				return 0;
			}

			// Chunks are left out of the hash, but histories that are equal still share the three
			// hashed fields, so equal objects always hash alike.
			return PathComparer.Default.GetHashCode(obj.FileName)
				^ obj.LastReadEndPosition.GetHashCode()
				^ obj.LastWriteTimeUtc.GetHashCode();
		}
	}
}
