using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.IO;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	/// <summary>
	/// State on disk is a JSON snapshot plus a journal of numbered operations; loading replays
	/// journal entries newer than the snapshot's last journal id, and a rebase writes a new
	/// snapshot then empties the journal.
	/// </summary>
	public class JournaledJsonFileHistorySerializer : FileHistorySerializerBase
	{
		private readonly SemaphoreSlim _lock;
		private readonly JournalEntryIdGenerator _journalIdGenerator;
		private readonly AtomicFileWriter _dataFileWriter;
		private readonly AtomicFileWriter _journalFileWriter;
		private readonly ILogger _log;

		public string DataFileName => _dataFileWriter.FileName;

		public string JournalFileName => _journalFileWriter.FileName;

		public JournaledJsonFileHistorySerializer(string fileName, ILogger logger, IMetricsLogger metricsLogger)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullOrEmptyException(nameof(fileName));
			}

			_log = logger ?? throw new ArgumentNullException(nameof(logger));

			if (metricsLogger is null)
			{
				throw new ArgumentNullException(nameof(metricsLogger));
			}

			_lock = new SemaphoreSlim(1, 1);
			_journalIdGenerator = new JournalEntryIdGenerator();
			_dataFileWriter = new AtomicFileWriter(fileName, logger, metricsLogger);

			// The journal sits next to the data file, e.g. tracking/abc.json becomes
			// tracking/abc.journal.json.
			var journalFileName = Path.ChangeExtension(
				fileName,
				".journal" + Path.GetExtension(fileName));

			_journalFileWriter = new AtomicFileWriter(journalFileName, logger, metricsLogger);
		}

		private static FileStream? OpenFileStreamOrNull(string filePath)
		{
			FileStream? fileStream = null;

			try
			{
				if (File.Exists(filePath))
				{
					fileStream = File.OpenRead(filePath);
				}
			}
			catch (FileNotFoundException)
			{
				// File may have been deleted since we checked if it exists.
			}
			catch (DirectoryNotFoundException)
			{
				// File may have been deleted since we checked if it exists.
			}

			return fileStream;
		}

		private ILogFileTrackerData ReadDataFile()
		{
			ILogFileTrackerData? data = null;

			var fileStream = OpenFileStreamOrNull(DataFileName);
			if (fileStream is { })
			{
				try
				{
					using (fileStream)
					{
						// An empty or unreadable data file is treated as no history rather than an
						// error.
						if (fileStream.Length > 0)
						{
							using var streamReader = new StreamReader(fileStream, Encoding.UTF8);
							using var jsonReader = new JsonTextReader(streamReader);
							if (jsonReader.Read())
							{
								data = LogFileTrackerDataSerializer.ReadJson(jsonReader);
							}
						}
					}
				}
				catch (Exception ex)
				{
					_log.LogWarning(ex, "Error reading base tracking file {0}, empty tracking data will be used instead.", DataFileName);
				}
			}
			
			// With no snapshot, the last journal id is zero, so every journal entry is replayed.
			return data ?? new LogFileTrackerData(ImmutableList<IFileHistory>.Empty);
		}

		[Trace]
		private async Task<IEnumerable<ILogFileTrackerJournalEntry>> EnumerateJournalFileAsync(CancellationToken cancel)
		{
			var fileStream = OpenFileStreamOrNull(JournalFileName);
			if (fileStream is null)
			{
				return ImmutableArray<ILogFileTrackerJournalEntry>.Empty;
			}

			using (fileStream)
			{
				if (fileStream.Length < 1)
				{
					return ImmutableArray<ILogFileTrackerJournalEntry>.Empty;
				}

				try
				{
					var journalEntries = new List<ILogFileTrackerJournalEntry>();

					using (var streamReader = new StreamReader(fileStream, Encoding.UTF8))
					using (var jsonReader = new JsonTextReader(streamReader))
					{
						// The journal holds many JSON objects one after another, not a single
						// array.
						jsonReader.SupportMultipleContent = true;

						while (jsonReader.Read())
						{
							var journalEntry = LogFileTrackerJournalEntrySerializer.ReadJsonObject(jsonReader);
							journalEntries.Add(journalEntry);
						}

						return journalEntries.ToImmutableArray();
					}
				}
				catch (Exception ex)
				{
					_log.LogWarning(ex, "Error reading journal tracking file {0}, empty journal data will be used instead.", JournalFileName);
				}

				// If we get here then the file is corrupt or has an invalid format. Truncate the journal.
				await _journalFileWriter.TruncateAsync(cancel);

				return ImmutableArray<ILogFileTrackerJournalEntry>.Empty;
			}
		}

		/// <summary>
		/// Applies a single tracker operation to a mutable file history object.
		/// </summary>
		/// <param name="operation">An operation that was previously persisted.</param>
		/// <param name="mutableHistory">A mutable file history object that will be updated.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="operation"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException">If <paramref name="mutableHistory"/> is <see langword="null"/>.</exception>
		private void ApplyOperationToHistory(ILogFileTrackerOperation operation, IList<IFileHistory> mutableHistory)
		{
			if (operation is null)
			{
				throw new ArgumentNullException(nameof(operation));
			}

			if (mutableHistory is null)
			{
				throw new ArgumentNullException(nameof(mutableHistory));
			}

			// Operations match history by file name under PathComparer rules; -1 means the file
			// has no history yet.
			var existingHistoryIndex = mutableHistory.IndexOf(item => PathComparer.Default.Equals(item.FileName, operation.FileName));

			switch (operation.Type)
			{
				case LogFileTrackerOperationType.RenameFile:
					// Rename and delete of an untracked file are ignored rather than treated as
					// errors.
					if (existingHistoryIndex > -1)
					{
						// Update existing history
						var existingHistory = mutableHistory[existingHistoryIndex];
						mutableHistory[existingHistoryIndex] = existingHistory.WithFileName(operation.NewFileName);
					}
					break;

				case LogFileTrackerOperationType.DeleteFile:
					if (existingHistoryIndex > -1)
					{
						// Remove existing history
						mutableHistory.RemoveAt(existingHistoryIndex);
					}
					break;

				case LogFileTrackerOperationType.AddChunk:
					// A chunk cannot be applied without the file's last write time, so a journal
					// entry without one stops the load.
					if (!operation.LastWriteTimeUtc.HasValue)
					{
						throw new InvalidOperationException($"{LogFileTrackerOperationType.AddChunk} operations must include {nameof(operation.LastWriteTimeUtc)}.");
					}
					var lastWriteTimeUtc = operation.LastWriteTimeUtc.Value;

					if (existingHistoryIndex > -1)
					{
						// Update existing history
						var existingHistory = mutableHistory[existingHistoryIndex];
						mutableHistory[existingHistoryIndex] = existingHistory.WithChunk(operation.FileName, lastWriteTimeUtc, operation.ChunkInfo);
					}
					else
					{
						// Add new history
						mutableHistory.Add(new FileHistory(operation.FileName, lastWriteTimeUtc, operation.ChunkInfo, false));
					}
					break;

				default:
					throw new InvalidOperationException($"{nameof(JournaledJsonFileHistorySerializer)} cannot apply operations of type {operation.Type}.");
			}
		}

		/// <inheritdoc />
		public override bool CanRebase => true;

		/// <inheritdoc />
		[Trace]
		protected override async Task<ILogFileTrackerData?> SaveToDiskAsync(IEnumerable<IFileHistory> history, IEnumerable<ILogFileTrackerOperation> operations, CancellationToken cancellationToken)
		{
			if (history is null)
			{
				throw new ArgumentNullException(nameof(history));
			}

			if (operations is null)
			{
				throw new ArgumentNullException(nameof(operations));
			}

			// If there are no operations then we haven't made any changes to the tracking data.
			// No need to persist anything.
			if (!operations.Any())
			{
				return null;
			}

			await _lock.WaitAsync(cancellationToken);

			try
			{
				var lastJournalIdIncluded = 0UL;

				await _journalFileWriter.AppendAsync(@file =>
				{
					using var streamWriter = new StreamWriter(@file, Encoding.UTF8, bufferSize: 1024, leaveOpen: true);
					using var jsonWriter = new JsonTextWriter(streamWriter);

					foreach (var operation in operations)
					{
						// Ids are taken inside the loop so each operation gets its own increasing
						// id; the last one is recorded with the returned data.
						lastJournalIdIncluded = _journalIdGenerator.NextId();

						LogFileTrackerJournalEntrySerializer.WriteJsonObject(operation, lastJournalIdIncluded, jsonWriter);
						// One object per line keeps the journal appendable and readable as
						// multiple content.
						jsonWriter.WriteRaw("\n");
					}
				},
				cancellationToken);

				// Return what we saved to disk
				return new LogFileTrackerData(history, lastJournalId: lastJournalIdIncluded);
			}
			finally
			{
				_lock.Release();
			}
		}

		/// <inheritdoc />
		[Trace]
		protected override async Task RebaseAsync(ILogFileTrackerData data, CancellationToken cancellationToken)
		{
			await _lock.WaitAsync(cancellationToken);

			try
			{
				// The snapshot is replaced first; if this throws, the journal is kept and still
				// replays on top of the old snapshot.
				await _dataFileWriter.CreateAsync(@file =>
				{
					using var streamWriter = new StreamWriter(@file, Encoding.UTF8);
					using var jsonWriter = new JsonTextWriter(streamWriter);

					// This can be formatted because we are only reading this file from disk once, 
					// when the agent is starting, which we don't need to optimize for performance.
					jsonWriter.Formatting = Formatting.Indented;

					LogFileTrackerDataSerializer.WriteJson(data, jsonWriter);
				},
				cancellationToken);

				// Now that the new history has been atomically replaced, the journal file is no longer needed.
				// Create a new (empty) file atomically in-place of the old one.
				await _journalFileWriter.TruncateAsync(cancellationToken);
			}
			finally
			{
				_lock.Release();
			}
		}

		/// <inheritdoc />
		[Trace]
		protected override async Task<ILogFileTrackerData?> LoadFromDiskAsync(CancellationToken cancel)
		{
			await _lock.WaitAsync(cancel);

			try
			{
				ILogFileTrackerData logFileTrackerData = ReadDataFile();
				var mutableHistory = logFileTrackerData.History.ToList();
				var lastJournalId = logFileTrackerData.LastJournalId;

				foreach (var journalEntry in await EnumerateJournalFileAsync(cancel))
				{
					// Only apply operations that haven't been applied anywhere else.
					// Skip all others.
					if (journalEntry.Id > lastJournalId)
					{
						cancel.ThrowIfCancellationRequested();

						ApplyOperationToHistory(journalEntry.Operation, mutableHistory);

						lastJournalId = journalEntry.Id;
					}
				}

				logFileTrackerData = new LogFileTrackerData(mutableHistory, lastJournalId);

				// New ids continue above every id seen, e.g. a snapshot at 40 with journal entries
				// up to 57 gives 58 next.
				_journalIdGenerator.SetStartingId(lastJournalId + 1);

				return logFileTrackerData;
			}
			finally
			{
				_lock.Release();
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			_lock.Dispose();
		}
	}
}
