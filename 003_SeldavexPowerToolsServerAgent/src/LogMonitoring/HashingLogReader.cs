using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
   public class HashingLogReader(
      ILogger logger,
      IMetricsLogger metricsLogger,
      IAgentSettings agentSettings,
      IFileIgnoreTracker fileIgnoreTracker) : ILogReader
   {
      private readonly ILogger _logger = logger;
      private readonly IAgentSettings _agentSettings = agentSettings;
      private readonly IMetricsLogger _metricsLogger = metricsLogger;
      private readonly IFileIgnoreTracker _fileIgnoreTracker = fileIgnoreTracker;
      internal static readonly int DEFAULT_BUFFER_SIZE = 4096;

      /// <summary>
      /// Rads a file and that returns a set of x lines, where x equals the configured number of lines per chunk. 
      /// </summary>
      /// <param name="fileName">The name of the file</param>
      /// <param name="startPosition">The start position to read</param> 
      /// <param name="cancellationToken">The cancellation token</param> 
      /// <returns>A commited file chunk. </returns>
      public IFileChunk? ReadLines(string fileName, long startPosition, CancellationToken cancellationToken)
      {
         if (string.IsNullOrEmpty(fileName))
            throw new ArgumentNullOrEmptyException(nameof(fileName)); 

         FileInfo fileInfo = new (fileName);
         return this.ReadLines(fileInfo, startPosition, cancellationToken);
      }

      /// <summary>
      /// Rads a file and that returns a set of x lines, where x equals the configured number of lines per chunk. 
      /// </summary>
      /// <param name="fileInfo">The file info to read</param> 
      /// <param name="startPosition">The start position to read</param> 
      /// <param name="cancellationToken">The cancellation token</param> 
      /// <returns>A commited file chunk. </returns>
      public IFileChunk? ReadLines(FileInfo fileInfo, long startPosition, CancellationToken cancellationToken)
      {
         Guard.AgainstNull(fileInfo, nameof(fileInfo));

         if (startPosition < 0)
            throw new ArgumentOutOfRangeException(nameof(startPosition), startPosition, $"{nameof(startPosition)} must be greater than or equal to zero.");
         
         // Files that stayed locked are never read again.
         if (this._fileIgnoreTracker.IsIgnoredFile(fileInfo.FullName))
         {
            return null; 
         }

         try
         {
            // The lambda takes ownership of the opened stream and disposes it.
            return FileHelper.RetryOnFileLock(
               fileInfo,
               (file) => ReadLinesFromStream(file, startPosition),
               this._logger,
               this._metricsLogger, 
               cancellationToken);
         }
         catch(Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
         {
            //It seems unlikely that this is going to be anything other than the file being deleted. 
            return null; 
         }
         catch (FileLockRetryFailureException)
         {
            // A file locked past all retries is ignored from now on instead of being retried on
            // every pass.
            this._fileIgnoreTracker.AddToIgnoreList(fileInfo.FullName);
            return null; 
         }
      }

      [Trace]
      private IFileChunk ReadLinesFromStream(Stream file, long startPosition)
      {
         var lines = new System.Collections.Generic.List<string>();

         using (file)
         using (var reader = new HashingLineReader(
            file,
            FileHashAlgorithmFactory.Create,
            new HashingLineReaderSettings
            {
               Encoding = Encoding.UTF8,
               RequireLineTerminator = true,
               RemoveLineTerminators = true
            }))
         {
            // Must run before the first ReadLine, which records the stream position as
            // StartPosition.
            file.Seek(startPosition, SeekOrigin.Begin);
            string? line;
            // Stops after NumberOfLinesPerChunk lines or at the first missing line; incomplete
            // final lines are never returned.
            for (int lineCount = 0; lineCount < this._agentSettings.Background.LogParsing.NumberOfLinesPerChunk && (line = reader.ReadLine()) != null; lineCount++)
            {
               lines.Add(line); 
            }

            reader.ComputeHash();
            return new FileChunk()
            {
               Chunk = lines,
               EndOfFileReached = reader.EndOfStream,
               Info = new FileChunkInfo(true, reader.StartPosition, reader.EndPosition, reader.Hash, false)
            };
         }
      }

      /// <summary>
      /// Calculates the difference between the passed chunk and the current chunk info. 
      /// </summary>
      /// <param name="fileName">The name of the file.</param>
      ///
      /// <param name="cancellationToken">The cancellation token for this thread. </param>
      /// <param name="startPosition">The start position. </param> 
      /// <param name="endPosition">The end position. </param> 
      /// <returns>A new Chunkinfomation.</returns>
      public IFileChunkInfo ReadChunkInfo(string fileName, CancellationToken cancellationToken, long startPosition, long endPosition = -1)
      {
         if (string.IsNullOrEmpty(fileName))
            throw new ArgumentNullOrEmptyException(nameof(fileName)); 
         
         FileInfo fileInfo = new (fileName);
         return this.ReadChunkInfo(fileInfo, cancellationToken, startPosition, endPosition);
      }

      /// <summary>
      /// Calculates the difference between the passed chunk and the current chunk info. 
      /// </summary>
      /// <param name="fileInfo">The information about the file.</param>
      ///
      /// <param name="cancellationToken">The cancellation token for this thread. </param>
      /// <param name="startPosition">The start position. </param> 
      /// <param name="endPosition">The end position. </param> 
      /// <returns>A new Chunkinfomation.</returns>
      public IFileChunkInfo ReadChunkInfo(FileInfo fileInfo, CancellationToken cancellationToken, long startPosition, long endPosition = -1)
      {
         Guard.AgainstNull(fileInfo, nameof(fileInfo));
         if (startPosition < 0)
            throw new ArgumentOutOfRangeException(nameof(startPosition), startPosition, $"{nameof(startPosition)} must be greater than or equal to zero.");

         if (endPosition != -1 && endPosition < startPosition)
            throw new ArgumentOutOfRangeException(nameof(endPosition), endPosition, $"{nameof(endPosition)} must be greater than or equal to {nameof(startPosition)}.");

         try
         {
            return FileHelper.RetryOnFileLock(
               fileInfo,
               (file) => ReadChunkInfoStream(file, startPosition, endPosition),
               this._logger,
               this._metricsLogger,
               cancellationToken);
         }
         catch (FileLockRetryFailureException ex)
         {
            // Reported as not existing only when the last failure was a missing file or directory;
            // otherwise it exists but could not be read.
            return new FileChunkInfo(!(ex.InnerException is FileNotFoundException) && !(ex.InnerException is DirectoryNotFoundException), startPosition, endPosition, null, true);
         }
      }

      [Trace]
      private IFileChunkInfo ReadChunkInfoStream(Stream file, long startPosition, long endPosition)
      {
         var chunkInfo = new FileChunkInfo(false, startPosition, endPosition, null, false);
         using (var fileReadStream = file)
         {
            using (var hash = FileHashAlgorithmFactory.Create())
            {
               if (!hash.CanTransformMultipleBlocks)
                  throw new InvalidOperationException($"{nameof(HashAlgorithm)} returned by {nameof(FileHashAlgorithmFactory.Create)} ({hash.GetType().Name}) must allow transformation of multiple blocks.");

               // A range beyond the current length, e.g. after truncation, returns an info with no
               // hash and exists set to false.
               if (startPosition > file.Length || endPosition > file.Length)
                  return chunkInfo;

               file.Seek(startPosition, SeekOrigin.Begin);

               // When the range runs to end of file the whole tail is hashed in one pass.
               if (endPosition == file.Length)
               {
                  hash.ComputeHash(file);
               }
               else
               {
                  // Otherwise one buffer is read: at most 4096 bytes, or the exact range when
                  // smaller, e.g. 100..350 gives 250 bytes. With endPosition -1 only the first
                  // 4096 bytes from startPosition are hashed.
                  int bufferSize = DEFAULT_BUFFER_SIZE;
                  if (endPosition != -1)
                  {
                     var calculatedBufferSize = endPosition - startPosition;
                     if (calculatedBufferSize <= bufferSize)
                        bufferSize = (int)calculatedBufferSize;
                  }

                  var buffer = new byte[bufferSize];
                  var bytesLeft = bufferSize;
                  var bytesRead = 0;
                  // Reads up to bytesLeft per call; bytesLeft shrinks near endPosition so no byte
                  // past it goes into the hash.
                  while (bytesLeft > 0 && (bytesRead = file.Read(buffer, 0, bytesLeft)) > 0)
                  {
                     if (endPosition > file.Position)
                     {
                        hash.TransformBlock(buffer, 0, bytesRead, buffer, 0);

                        if (file.Position + bytesLeft > endPosition)
                           bytesLeft = (int)(endPosition - file.Position);
                     }
                     else
                     {
                        hash.TransformFinalBlock(buffer, 0, bytesRead);
                        bytesLeft = 0;
                     }
                  }
               }

               // With no end given, the end is wherever reading stopped.
               if (endPosition == -1)
                  endPosition = file.Position;

               // An empty range uses the shared empty-hash constant rather than reading the hash
               // state.
               var fileHash = startPosition == endPosition ? FileHashAlgorithmFactory.EmptyHash : new HexByteString(hash.Hash).ToString();

               return new FileChunkInfo(true, startPosition, endPosition, fileHash, false);
            }
         }
      }
   }
}
