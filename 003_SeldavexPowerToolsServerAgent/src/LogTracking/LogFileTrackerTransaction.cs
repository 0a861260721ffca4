/*
 * Tracks one pass over log files against a private copy of their read histories. A caller asks
 * GetStartPositionAsync where to resume in a file, reads from there, and records the hashed chunks
 * it read through RememberChunkAsync or RememberChunksAsync. The caller then calls CompleteAsync
 * once. A start position comes from the file's own history when the earlier chunk hashes still
 * match. Failing that, it comes from another path's history whose chunks match, which is treated
 * as a rename. A changed file is invalidated and read from the start. Every history change is also
 * appended to an operation log. CompleteAsync prunes invalidated entries and hands the histories
 * and operations to the completion callback. After that, the forget, position, remember and
 * complete methods throw.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.IO;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;

using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    public class LogFileTrackerTransaction : ILogFileTrackerTransaction
    {
        /// <summary>
        /// Returned when a file has no matching history, so the caller reads it in full.
        /// </summary>
        private const long BEGINNING_OF_FILE = 0;
        /// <summary>
        /// Sentinel meaning "skip this file for now": it is missing, empty, locked or unchanged.
        /// </summary>
        private const long NO_NEW_CONTENT = -1;

        /// <summary>
        /// Entries are treated as immutable. Updates build a new entry (AsInvalidated,
        /// WithFileName, WithChunk) and store it back at the same index. Null entries are tolerated
        /// and skipped everywhere.
        /// </summary>
        private readonly IList<IFileHistory> _history;
        /// <summary>
        /// Receives the surviving non-null histories and the ordered operation log once
        /// CompleteAsync runs.
        /// </summary>
        private readonly Func<IImmutableList<IFileHistory>, IImmutableList<ILogFileTrackerOperation>, Task> _onComplete;
        private readonly ILogger<LogFileTrackerTransaction> _logger;
        /// <summary>
        /// Records, in call order, every add-chunk, rename and delete applied to the history copy.
        /// </summary>
        private readonly LogFileTrackerOperationLog _opLog = new LogFileTrackerOperationLog();
        private readonly ILogReader _logReader;

        /// <summary>
        /// Set only when an entry is invalidated, so RemoveInvalidatedFiles can skip the scan when
        /// nothing changed.
        /// </summary>
        private bool _filesInvalidated;

        internal LogFileTrackerTransaction(
            ILogReader logReader,
            IImmutableList<IFileHistory> history,
            Func<IImmutableList<IFileHistory>, IImmutableList<ILogFileTrackerOperation>, Task> onComplete,
            ILogger<LogFileTrackerTransaction> logger)
        {
            if (history == null)
            {
                throw new ArgumentNullException(nameof(history));
            }

            _logReader = logReader ?? throw new ArgumentNullException(nameof(logReader));
            // Copying into a mutable list leaves the caller's immutable list untouched while this
            // transaction edits entries.
            _history = history.ToList();
            _onComplete = onComplete;
            _logger = logger;
        }

        private void RemoveInvalidatedFiles()
        {
            if (_filesInvalidated == false)
            {
                return;
            }

            // Walks backwards so RemoveAt does not shift indices that have not been visited yet.
            // Each removed entry also gets a delete operation.
            for (int i = _history.Count - 1; i >= 0; i--)
            {
                var history = _history[i];
                if (history != null && history.Invalidated)
                {
                    _logger.LogTrace("{member}: Removing invalidated file {fileName}", nameof(RemoveInvalidatedFiles), history.FileName);
                    _opLog.Add(LogFileTrackerOperation.DeleteFile(history.FileName));
                    _history.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A chunk is kept only if the file existed and the chunk ends past position 0. Locked
        /// reads and missing files come back without usable positions or hashes. Storing them would
        /// break the later hash comparisons used to recognise unchanged and renamed files.
        /// </summary>
        private bool ShouldRememberChunk(IFileChunkInfo chunkInfo)
        {
            if (chunkInfo == null)
            {
                return false;
            }

            // Only record a chunk if we've seen that it has contents. If a file
            // lock has not been released, we will get chunk info back for it with
            // no start, end, length or hash information. Otherwise if a file appears
            // to have been renamed we will try to match it against other chunks in history.
            // In order for this to work properly we need valid chunks.
            return chunkInfo.Exists && chunkInfo.EndPosition > 0;
        }

        public bool Completed { get; private set; }

        [Trace]
        public Task ForgetFileAsync(string fileName)
        {
            Guard.AgainstNullOrEmpty(fileName, nameof(fileName));
            EnsureOpen();

            // Scans from the end and stops at the first path match, so at most one entry is
            // removed and one delete operation is logged.
            for (int i = _history.Count - 1; i >= 0; i--)
            {
                var history = _history[i];
                if (history != null && PathComparer.Default.Equals(fileName, history.FileName))
                {
                    _logger.LogTrace("{member}: Removing history for file {fileName}", nameof(ForgetFileAsync), fileName);
                    _history.RemoveAt(i);
                    _opLog.Add(LogFileTrackerOperation.DeleteFile(fileName));
                    break;
                }
            }

            return Task.CompletedTask;
        }

        [Trace]
        public async Task<long> GetStartPositionAsync(FileInfo fileInfo, CancellationToken cancellationToken)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }

            _logger.LogTrace("{member}: Getting start position for file {fileName}", nameof(GetStartPositionAsync), fileInfo.FullName);
            EnsureOpen();

            // Refresh drops cached metadata so that Exists, Length and LastWriteTimeUtc reflect
            // the file on disk now.
            fileInfo.Refresh();

            if (fileInfo.Exists == false || fileInfo.Length == 0)
            {
                _logger.LogTrace("{member}: Returning {pos}. File does not exist. File: {fileName}", nameof(GetStartPositionAsync), NO_NEW_CONTENT, fileInfo.FullName);
                return NO_NEW_CONTENT;
            }

            // Only a valid entry for the same path counts here. Invalidated entries for this path
            // are ignored.
            var history = _history.FirstOrDefaultWithIndex(x =>
                x != null &&
                x.Invalidated == false &&
                PathComparer.Default.Equals(x.FileName, fileInfo.FullName),
                out var historyIndex);

            if (history != null)
            {
                // Fast path with no file read: the write time is unchanged and the length equals
                // where reading stopped, so nothing new was written.
                if (history.LastWriteTimeUtc == fileInfo.LastWriteTimeUtc && history.LastReadEndPosition == fileInfo.Length)
                {
                    _logger.LogTrace("{member}: Returning {pos}. No new content in file {fileName}. Last write time {lastWriteTime} and file size {fileSize} match latest history.",
                        nameof(GetStartPositionAsync),
                        NO_NEW_CONTENT,
                        fileInfo.FullName,
                        fileInfo.LastWriteTimeUtc,
                        fileInfo.Length);
                    return NO_NEW_CONTENT;
                }

                // Re-hashes each previously read byte range of the current file and compares it
                // with the stored hash.
                var contentMatchesResult = ContentMatches(fileInfo, history, cancellationToken);
                if (contentMatchesResult.IsFileLocked)
                {
                    _logger.LogTrace("{member}: Returning {pos}. File locked: {fileName}", nameof(GetStartPositionAsync), NO_NEW_CONTENT, fileInfo.FullName);
                    return NO_NEW_CONTENT;
                }
                else if (contentMatchesResult.ContentMatches)
                {
                    // The content is intact and the size is unchanged, but the write time differs.
                    // An empty chunk at the end position (for example 500 to 500) records the new
                    // write time. ShouldRememberChunk accepts it because its end is above 0.
                    if (fileInfo.Length == history.LastReadEndPosition)
                    {
                        // No new content, stamp same start/end position to ensure we have something.
                        IFileChunkInfo chunkInfo = new FileChunkInfo(true, fileInfo.Length, fileInfo.Length, FileHashAlgorithmFactory.EmptyHash, isFileLocked: false);
                        await RememberChunkAsync(fileInfo, chunkInfo);

                        _logger.LogTrace("{member}: Returning {pos}. No new content in file {fileName}.", nameof(GetStartPositionAsync), NO_NEW_CONTENT, fileInfo.FullName);
                        return NO_NEW_CONTENT;
                    }
                    else
                    {
                        _logger.LogTrace("{member}: Returning {pos} from history of file {fileName}", nameof(GetStartPositionAsync), history.LastReadEndPosition, fileInfo.FullName);
                        // Resume where reading stopped. For example, history read to 500 and the
                        // file is now 800, so 500 is returned.
                        return history.LastReadEndPosition;
                    }
                }
                else
                {
                    _logger.LogTrace("{member}: Invalidating history for file {fileName}. File content has changed.", nameof(GetStartPositionAsync), fileInfo.FullName);
                    // The entry is flagged rather than removed. Removal and its delete operation
                    // happen in CompleteAsync. Control then falls through to the rename search,
                    // which skips entries with this path.
                    history = history.AsInvalidated();
                    _history[historyIndex] = history;
                    _filesInvalidated = true;
                }
            }

            _logger.LogTrace("{member}: Checking to see if file was renamed from another file that we have history of. File: {fileName}", nameof(GetStartPositionAsync), fileInfo.FullName);
            // Compares the file with every other path's history in list order, including
            // invalidated ones. The first entry whose chunks all match is taken as the file's
            // earlier name.
            for (int i = 0; i < _history.Count; i++)
            {
                var otherHistory = _history[i];
                if (otherHistory != null && !PathComparer.Default.Equals(otherHistory.FileName, fileInfo.FullName))
                {
                    _logger.LogTrace("{member}: Comparing file content to history of other file. File: {fileName}, Other file: {otherFile}", nameof(GetStartPositionAsync), fileInfo.FullName, otherHistory.FileName);
                    var contentMatchesResult = ContentMatches(fileInfo, otherHistory, cancellationToken);
                    if (contentMatchesResult.IsFileLocked)
                    {
                        _logger.LogTrace("{member}: Returning {pos}. File locked: {fileName}", nameof(GetStartPositionAsync), NO_NEW_CONTENT, fileInfo.FullName);
                        // A lock during any comparison abandons the file for this pass rather than
                        // risking a wrong answer.
                        return NO_NEW_CONTENT;
                    }
                    else if (contentMatchesResult.ContentMatches)
                    {
                        _logger.LogTrace("{member}: Detected a file was renamed. Content of file matches content of other file. File: {fileName}, Other file: {otherFile}", nameof(GetStartPositionAsync), fileInfo.FullName, otherHistory.FileName);
                        // The rename is logged before the entry is renamed, so the operation
                        // carries both the old and the new name.
                        _opLog.Add(LogFileTrackerOperation.RenameFile(otherHistory.FileName, fileInfo.FullName));

                        // Content of file appears to match a file we were monitoring before. OLD_FILE has
                        // been renamed to NEW_FILE. Rename the file in our history and reuse start position.
                        otherHistory = otherHistory.WithFileName(fileInfo.FullName);
                        // The entry keeps its chunks under the new name, so the old path no longer
                        // has a history entry.
                        _history[i] = otherHistory;

                        if (fileInfo.Length == otherHistory.LastReadEndPosition)
                        {
                            _logger.LogTrace("{member}: Returning {pos}. No new content in file {fileName}. File size {fileSize} matches last read end position.", nameof(GetStartPositionAsync), NO_NEW_CONTENT, fileInfo.FullName, fileInfo.Length);
                            return NO_NEW_CONTENT;
                        }
                        else
                        {
                            _logger.LogTrace("{member}: Returning {pos} from history of file {fileName}", nameof(GetStartPositionAsync), otherHistory.LastReadEndPosition, otherHistory.FileName);
                            return otherHistory.LastReadEndPosition;
                        }
                    }
                }
            }

            _logger.LogTrace("{member}: Returning {pos}. No history found for file {fileName}.", nameof(GetStartPositionAsync), BEGINNING_OF_FILE, fileInfo.FullName);
            // No history matched, so the whole file is read.
            return BEGINNING_OF_FILE;
        }

        [Trace]
        public Task RememberChunkAsync(FileInfo fileInfo, IFileChunkInfo chunkInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }

            if (chunkInfo == null)
            {
                throw new ArgumentNullException(nameof(chunkInfo));
            }

            // fileInfo.Refresh() not called here intentionally. Instead a clone
            // of the FileInfo object should be passed in that matches reality.
            EnsureOpen();

            // The same filter that RememberChunksAsync applies. Repeating it here covers direct
            // single-chunk calls.
            if (ShouldRememberChunk(chunkInfo) == false)
            {
                _logger.LogTrace("{member}: Skipping this chunk. File: {fileName}, Chunk: {@chunkInfo}", nameof(RememberChunkAsync), fileInfo.FullName, chunkInfo);
                return Task.CompletedTask;
            }

            // The operation and history update run on the thread pool. Callers await each call
            // before the next one, as RememberChunksAsync does, so edits to the unsynchronised
            // list stay in order.
            return Task.Run(() =>
            {
                _opLog.Add(LogFileTrackerOperation.AddChunk(fileInfo.FullName, fileInfo.LastWriteTimeUtc, chunkInfo));

                var history = _history.FirstOrDefaultWithIndex(x =>
                    x != null &&
                    x.Invalidated == false &&
                    PathComparer.Default.Equals(x.FileName, fileInfo.FullName),
                    out var index);

                if (history != null)
                {
                    _logger.LogTrace("{member}: Updating existing history item with latest chunk info. File: {fileName}, Chunk: {@chunkInfo}", nameof(RememberChunkAsync), fileInfo.FullName, chunkInfo);
                    // The new entry replaces the old one at the same index, keeping list order.
                    history = history.WithChunk(fileInfo.FullName, fileInfo.LastWriteTimeUtc, chunkInfo);
                    _history[index] = history;
                }
                else
                {
                    _logger.LogTrace("{member}: Adding new history item with chunk info. File: {fileName}, Chunk: {@chunkInfo}", nameof(RememberChunkAsync), fileInfo.FullName, chunkInfo);
                    history = new FileHistory(fileInfo.FullName, fileInfo.LastWriteTimeUtc, chunkInfo, false);
                    _history.Add(history);
                }
            });
        }

        [Trace]
        public async Task RememberChunksAsync(FileInfo fileInfo, IEnumerable<IFileChunkInfo> chunksInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }

            if (chunksInfo == null)
            {
                throw new ArgumentNullException(nameof(chunksInfo));
            }

            EnsureOpen();

            // Chunks are recorded one at a time and each is awaited, which preserves the order of
            // the operation log.
            foreach (var chunkInfo in chunksInfo.Where(ShouldRememberChunk))
            {
                await RememberChunkAsync(fileInfo, chunkInfo);
            }
        }

        [Trace]
        public async Task CompleteAsync()
        {
            EnsureOpen();
            try
            {
                // Pruning runs before the snapshot, so the callback never sees invalidated entries
                // and the log ends with their delete operations.
                RemoveInvalidatedFiles();

                await _onComplete.Invoke(_history.ExceptNulls().ToImmutableList(), _opLog.ToImmutableList());
            }
            finally
            {
                // The transaction is closed even when the callback throws, so a failed transaction
                // cannot be reused.
                Completed = true;
            }
        }

        [Trace]
        private ContentMatchResult ContentMatches(FileInfo fileInfo, IFileHistory history, CancellationToken cancellationToken)
        {
            // The default value means "no match, not locked", returned by every mismatch exit
            // below.
            ContentMatchResult result = default;

            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }

            if (history == null)
            {
                throw new ArgumentNullException(nameof(history));
            }

            // A file shorter than where reading stopped has been truncated or replaced. For
            // example, history read to 500 and the file is now 300 bytes.
            if (fileInfo.Length < history.LastReadEndPosition)
            {
                _logger.LogTrace("{member}: Content does not match. File is smaller than history. File: {fileName}, File size: {fileSize}, History file: {historyFile}, Last read end position: {lastReadEndPosition}",
                    nameof(ContentMatches), fileInfo.FullName, fileInfo.Length, history.FileName, history.LastReadEndPosition);
                return result;
            }

            // A write time earlier than the recorded one means a different or restored file, not a
            // continuation.
            if (fileInfo.LastWriteTimeUtc < history.LastWriteTimeUtc)
            {
                _logger.LogTrace("{member}: Content does not match. File is older than history. File: {fileName}, File last write time: {fileTime}, History file: {historyFile}, History last write time: {historyTime}",
                    nameof(ContentMatches), fileInfo.FullName, fileInfo.LastWriteTimeUtc, history.FileName, history.LastWriteTimeUtc);
                return result;
            }

            // With no chunks there is nothing to verify, so a match cannot be claimed.
            if (history.ChunksRead.Count == 0)
            {
                _logger.LogTrace("{member}: Content does not match. History has no chunks. File: {fileName}, History file: {historyFile}",
                    nameof(ContentMatches), fileInfo.FullName, history.FileName);
                return result;
            }

            foreach (var expectedChunk in history.ChunksRead)
            {
                // A zero-length chunk has nothing to re-hash, so it neither confirms nor refutes a
                // match.
                if (expectedChunk.EndPosition == 0 && expectedChunk.StartPosition == 0)
                {
                    // Unlocked chunk with no content. Length == 0 and hash is the empty hash.
                    _logger.LogTrace("{member}: Found empty chunk in file history. File: {fileName}, History file: {historyFile}, Chunk: {@expectedChunk}",
                        nameof(ContentMatches), fileInfo.FullName, history.FileName, expectedChunk);
                    continue;
                }

                // Reads the same byte range from the current file so its hash can be compared with
                // the stored one.
                var actualChunk = _logReader.ReadChunkInfo(fileInfo, cancellationToken, expectedChunk.StartPosition, expectedChunk.EndPosition);
                if (actualChunk.IsFileLocked)
                {
                    _logger.LogTrace("{member}: File is locked. File: {fileName}, History file: {historyFile}, Chunk: {@actualChunk}",
                        nameof(ContentMatches), fileInfo.FullName, history.FileName, actualChunk);
                    return new ContentMatchResult(contentMatches: false, isFileLocked: true);
                }

                if (actualChunk.Exists == false)
                {
                    _logger.LogTrace("{member}: Content does not match. Chunk does not exist. File: {fileName}, History file: {historyFile}, Actual chunk: {@actualChunk}, Expected chunk: {@expectedChunk}",
                        nameof(ContentMatches), fileInfo.FullName, history.FileName, actualChunk, expectedChunk);
                    return result;
                }

                if (actualChunk.Hash != expectedChunk.Hash)
                {
                    _logger.LogTrace("{member}: Content does not match. Chunk hash changed. File: {fileName}, History file: {historyFile}, Actual chunk: {@actualChunk}, Expected chunk: {@expectedChunk}",
                        nameof(ContentMatches), fileInfo.FullName, history.FileName, actualChunk, expectedChunk);
                    return result;
                }
            }

            _logger.LogTrace("{member}: Content matches. File: {fileName}, History file: {historyFile}",
                nameof(ContentMatches), fileInfo.FullName, history.FileName);
            // Reached only when every non-empty chunk still exists with an equal hash.
            return new ContentMatchResult(contentMatches: true, isFileLocked: false);
        }

        private void EnsureOpen()
        {
            if (Completed)
            {
                throw new InvalidOperationException("Transaction has already been completed.");
            }
        }
    }

    /// <summary>
    /// The outcome of a content comparison. A locked result always carries contentMatches false, so
    /// callers test IsFileLocked first.
    /// </summary>
    internal struct ContentMatchResult
    {
        public ContentMatchResult(bool contentMatches = false, bool isFileLocked = false)
        {
            ContentMatches = contentMatches;
            IsFileLocked = isFileLocked;
        }

        public bool ContentMatches { get; private set; }

        public bool IsFileLocked { get; private set; }
    }
}
