using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  /// <summary>
  /// Reads log lines in chunks; chunk hashes are random values, so two reads never share a hash.
  /// </summary>
  public class NonHashingLogReader : ILogReader
  {
    public NonHashingLogReader(
      ILogger logger,
      IMetricsLogger metricsLogger,
      IAgentSettings agentSettings,
      IFileIgnoreTracker fileIgnoreTracker)
    {
      _logger = logger;
      _agentSettings = agentSettings;
      _metricsLogger = metricsLogger;
      _fileIgnoreTracker = fileIgnoreTracker;
    }

    /// <summary>
    ///  Reads some chunk of lines from the log.
    /// </summary>
    /// <param name="fileName">File to read.</param>
    /// <param name="startPosition">Byte position in the file to start reading.</param>
    /// <param name="cancellationToken">For stopping an in-progress read operation early.</param>
    /// <returns>Chunk of lines, with metadata.</returns>
    public IFileChunk ReadLines(string fileName, long startPosition, CancellationToken cancellationToken)
    {
      if (string.IsNullOrEmpty((fileName)))
      {
        throw new ArgumentNullOrEmptyException(nameof(fileName));
      }

      var fileInfo = new FileInfo(fileName);
      return ReadLines(fileInfo, startPosition, cancellationToken);
    }

    public IFileChunk ReadLines(FileInfo fileInfo, long startPosition, CancellationToken cancellationToken)
    {
      Guard.AgainstNull(fileInfo, nameof(fileInfo));

      if (startPosition < 0)
      {
        throw new ArgumentOutOfRangeException(nameof(startPosition), startPosition, "startPosition must be greater than or equal to zero.");
      }

      // Files that failed lock retries earlier are skipped for the life of the tracker.
      if (_fileIgnoreTracker.IsIgnoredFile(fileInfo.FullName))
      {
        // Skipping this one.  We'll try again next time.
        return null;
      }

      try
      {
        // PTWINDOWS-4890 - We need to make sure the file is still being read correctly and 
        // if not, wait for the lock to clear.
        return FileHelper.RetryOnFileLock(
          fileInfo,
          f =>
          {
            return ReadLinesFromStream(f, startPosition);
          },
          _logger,
          _metricsLogger,
          cancellationToken,
          300);
      }
      catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
      {
        // The file has been deleted, so just skip it.  We'll try again next time, and 
        // the log poller will forget the file if it doesn't come back.
        return null;
      }
      catch (FileLockRetryFailureException)
      {
        // After lock retries fail, the file is ignored on all later reads.
        _fileIgnoreTracker.AddToIgnoreList(fileInfo.FullName);
        return null;
      }
    }


    public IFileChunkInfo ReadChunkInfo(
      string fileName, 
      CancellationToken cancellationToken,
      long startPosition,
      long endPosition = -1)
    {
      if (string.IsNullOrEmpty((fileName)))
      {
        throw new ArgumentNullOrEmptyException(nameof(fileName));
      }

      var fileInfo = new FileInfo(fileName);
      return ReadChunkInfo(fileInfo, cancellationToken, startPosition, endPosition);
    }

    public IFileChunkInfo ReadChunkInfo(
      FileInfo fileInfo, 
      CancellationToken cancellationToken, 
      long startPosition, 
      long endPosition = -1)
    {
      Guard.AgainstNull(fileInfo, nameof(fileInfo));

      if (startPosition < 0)
      {
        throw new ArgumentOutOfRangeException(nameof(startPosition), startPosition, "startPosition must be greater than or equal to zero.");
      }

      if (endPosition != -1 && endPosition < startPosition)
      {
        throw new ArgumentOutOfRangeException(nameof(endPosition), endPosition, "endPosition must be greater than or equal to startPosition.");
      }

      try
      {
        return FileHelper.RetryOnFileLock(
          fileInfo,
          f =>
          {
            return ReadChunkInfoStream(f, startPosition, endPosition);
          },
          _logger,
          _metricsLogger,
          cancellationToken,
          300);
      }

      // If the read fails because of an error, it should apply the default values.  There are two cases:
      // 1) The file is still there, but the read operation failed.  We need to mark the fileExists = true so we don't
      // erroneously remember the content with the wrong hash.
      // 2) File has gone away, so we pass false for fileExists.
      catch (FileLockRetryFailureException ex)
      {
        // The first argument is false only when the lock failure wrapped a missing file or
        // directory; the last argument is set to true here and false on the normal paths.
        return new FileChunkInfo(
          !(ex.InnerException is FileNotFoundException) && !(ex.InnerException is DirectoryNotFoundException),
          startPosition,
          endPosition,
          null,
          true);
      }
    }


    private IFileChunk ReadLinesFromStream(Stream file, long startPosition)
    {
      var contentRead = new List<string>();

      using (file)
      {
        file.Seek(startPosition, SeekOrigin.Begin);

        using (var reader = new ByteCountingStreamReader(file, Encoding.UTF8))
        {
          // Keep track of the size of each line.
          string line = null;
          var count = 0;
          long byteCount = 0;
          // Stops at the configured line limit, at end of stream, or at an empty flushed line.
          while (
            count < _agentSettings.Background.LogParsing.NumberOfLinesPerChunk 
            && (line = reader.ReadLine(out var lineWithFlush, out var positionAfterLine)) != null
            && !string.IsNullOrEmpty(lineWithFlush))
          {
            count++;
            // positionAfterLine is summed into the chunk's byte length, so the end position is
            // startPosition plus that total.
            byteCount += positionAfterLine;

            // The raw line is undecorated, and contains the "needs flush" 
            // text (~@).  The un-decorated line will be a better (non-null) 
            // hash, and the reader adds the flush to the end, which will 
            // friek out the string readers downstream
            contentRead.Add(line);
          }

          return new FileChunk()
          {
            Chunk = contentRead,
            EndOfFileReached = reader.EndOfStream,
            Info = new FileChunkInfo(
              true, 
              startPosition, 
              startPosition + byteCount, 
              FakeHash(),
              false)
          };
        }
      }
    }

    private IFileChunkInfo ReadChunkInfoStream(Stream file, long startPosition, long endPosition)
    {
      var chunk = new FileChunkInfo(false, startPosition, endPosition, null, false);
      using (file)
      {
        // We will skip this file and retry later.
        if (startPosition > file.Length || endPosition > file.Length)
        {
          return chunk;
        }

        return new FileChunkInfo(
          true,
          startPosition,
          endPosition,
          FakeHash(),
          false);
      }
    }

    private string FakeHash() => Guid.NewGuid().ToString("N");

    private readonly ILogger _logger;

    private readonly IMetricsLogger _metricsLogger;

    private readonly IAgentSettings _agentSettings;
    private readonly IFileIgnoreTracker _fileIgnoreTracker;
  }
}
