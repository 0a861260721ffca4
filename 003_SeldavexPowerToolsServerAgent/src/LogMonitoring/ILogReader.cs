using System.IO;
using System.Threading;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  /// <summary>
  /// Reads lines of a log file from a position, and describes a part of a file by position and hash.
  /// </summary>
  public interface ILogReader
  {
    IFileChunk ReadLines(string fileName, long startPosition, CancellationToken cancellationToken);

    IFileChunk ReadLines(FileInfo fileInfo, long startPosition, CancellationToken cancellationToken);

    IFileChunkInfo ReadChunkInfo(string fileName, CancellationToken cancellationToken, long startPosition, long endPosition = -1);

    IFileChunkInfo ReadChunkInfo(FileInfo fileInfo, CancellationToken cancellationToken, long startPosition, long endPosition = -1);
  }
}
