/*
 * Writes and reads single journal entries as JSON objects. An entry's Id goes out as a
 * culture-fixed string and its operation Type as a byte. After those come FileName and whichever
 * of NewFileName, LastWriteTimeUtc and Chunk are non-null. ReadJsonObject loads one object, parses
 * Id, and uses Type to decide which fields to read and which LogFileTrackerOperation factory
 * rebuilds the operation.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public static class LogFileTrackerJournalEntrySerializer
	{
		private const string ID_PROPERTY_NAME = "Id";
		private const string CHUNK_PROPERTY_NAME = "Chunk";

		public static void WriteJsonObject(this ILogFileTrackerJournalEntry entry, JsonWriter writer)
		{
			if (entry == null) throw new ArgumentNullException(nameof(entry));
			if (writer == null) throw new ArgumentNullException(nameof(writer));

			// Delegates so that an operation can also be written with a separately supplied id,
			// without first wrapping it in an entry.
			entry.Operation.WriteJsonObject(entry.Id, writer);
		}

		public static void WriteJsonObject(this ILogFileTrackerOperation operation, ulong journalEntryId, JsonWriter writer)
		{
			if (operation == null) throw new ArgumentNullException(nameof(operation));
			if (writer == null) throw new ArgumentNullException(nameof(writer));

			writer.WriteStartObject();

			writer.WritePropertyName(ID_PROPERTY_NAME);
			writer.WriteValue(journalEntryId.ToString(PTCulture.Default));

			writer.WritePropertyName("Type");
			writer.WriteValue((byte)operation.Type);

			writer.WritePropertyName("FileName");
			writer.WriteValue(operation.FileName);

			// Null fields are left out rather than written as JSON null; for example, a DeleteFile
			// operation produces only Id, Type and FileName.
			if (operation.NewFileName != null)
			{
				writer.WritePropertyName("NewFileName");
				writer.WriteValue(operation.NewFileName);
			}

			if (operation.LastWriteTimeUtc != null)
			{
				writer.WritePropertyName("LastWriteTimeUtc");
				writer.WriteValue(operation.LastWriteTimeUtc.Value);
			}

			if (operation.ChunkInfo != null)
			{
				writer.WritePropertyName(CHUNK_PROPERTY_NAME);
				FileChunkInfoSerializer.WriteJsonObject(operation.ChunkInfo, writer);
			}

			writer.WriteEndObject();
		}

		public static ILogFileTrackerJournalEntry ReadJsonObject(JsonReader reader)
		{
			if (reader == null) throw new ArgumentNullException(nameof(reader));

			// ReadFrom consumes the whole token at the reader's position, and anything other than
			// an object, such as an array, is rejected.
			if (!(JToken.ReadFrom(reader) is JObject obj)) throw new ArgumentException($"Reader must be positioned at a {nameof(JsonToken.StartObject)} token.", nameof(reader));

			// Id is stored as a string and parsed here; a missing or non-numeric Id throws instead
			// of defaulting.
			var id = ulong.Parse(obj.Value<string>(ID_PROPERTY_NAME), PTCulture.Default);

			ILogFileTrackerOperation op;

			// The byte cast accepts any value. Only the three known types are handled, and
			// anything else reaches the default branch and throws.
			var type = (LogFileTrackerOperationType)obj.Value<byte>("Type");
			switch (type)
			{
				case LogFileTrackerOperationType.RenameFile:
					var oldFileName = obj.Value<string>("FileName");
					var newFileName = obj.Value<string>("NewFileName");
					// The factory throws if either name is missing or empty, so a malformed rename
					// entry fails the whole read.
					op = LogFileTrackerOperation.RenameFile(oldFileName, newFileName);
					break;
				case LogFileTrackerOperationType.DeleteFile:
					var fileName = obj.Value<string>("FileName");
					op = LogFileTrackerOperation.DeleteFile(fileName);
					break;
				case LogFileTrackerOperationType.AddChunk:
					var name = obj.Value<string>("FileName");
					var lastWriteTimeUtc = obj.Value<DateTime>("LastWriteTimeUtc");
					// The nested Chunk object is handed to FileChunkInfoSerializer for parsing.
					var chunkInfo = FileChunkInfoSerializer.ReadJsonObject(obj.Value<JObject>(CHUNK_PROPERTY_NAME));
					op = LogFileTrackerOperation.AddChunk(name, lastWriteTimeUtc, chunkInfo);
					break;
				default:
					throw new InvalidOperationException($"Cannot deserialize operations of type {type}.");
			}

			return new LogFileTrackerJournalEntry(id, op);
		}
	}
}
