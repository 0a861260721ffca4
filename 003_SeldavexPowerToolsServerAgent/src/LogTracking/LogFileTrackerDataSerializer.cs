/*
 * Converts log-file tracker state between JSON and ILogFileTrackerData. WriteJson emits an object
 * holding LastJournalId as a string and a History array. Each history entry is an object with
 * FileName, LastWriteTimeUtc and a ChunksRead array of chunk objects written by
 * FileChunkInfoSerializer. ReadJson accepts that object form or a bare history array. Both forms
 * go through ReadHistory, which loads the array and rebuilds FileHistory and FileChunkInfo values,
 * dropping any entry or chunk with a missing or empty field.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public static class LogFileTrackerDataSerializer
	{
		// we could deserialize straight to JSON, but that approach would require a larger upfront allocation
		// for the JSON object/array tree, so favor a more iterative approach
		public static ILogFileTrackerData ReadJson(JsonReader reader)
		{
			if (reader == null) throw new ArgumentNullException(nameof(reader));

			// Stays 0 for the bare-array form, or when the LastJournalId value is missing or does
			// not parse, because TryParse writes 0 on failure.
			ulong lastJournalId = 0;
			IImmutableList<IFileHistory> history = ImmutableList<IFileHistory>.Empty;

			// The reader is not advanced first, so the caller must already have positioned it on
			// the root token.
			if (reader.TokenType == JsonToken.StartArray)
			{
				// older versions of the file, before the journal id was introduced,
				// just a plain array of history entries.

				history = ReadHistory(reader);
			}
			else if (reader.TokenType == JsonToken.StartObject)
			{
				// Walks every remaining token the reader yields and matches property names
				// case-insensitively; unknown properties are passed over token by token rather
				// than skipped as a unit.
				while (reader.Read())
				{
					if (reader.TokenType == JsonToken.PropertyName
						&& "LastJournalId".Equals(reader.Value?.ToString(), StringComparison.OrdinalIgnoreCase))
					{
						// ReadAsString moves the reader onto the value token, so the History check
						// below sees a non-PropertyName token and falls through.
						ulong.TryParse(reader.ReadAsString(), NumberStyles.Integer, PTCulture.Default, out lastJournalId);
					}

					// The extra Read moves from the property name onto the StartArray that
					// ReadHistory requires; JArray.Load then consumes the whole array.
					if (reader.TokenType == JsonToken.PropertyName
						&& "History".Equals(reader.Value?.ToString(), StringComparison.OrdinalIgnoreCase)
						&& reader.Read())
					{
						history = ReadHistory(reader);
					}
				}
			}
			else throw new ArgumentException($"Reader must be positioned at a {nameof(JsonToken.StartObject)} or {nameof(JsonToken.StartArray)} token.", nameof(reader));

			return new LogFileTrackerData(history, lastJournalId);
		}

		/// <summary>
		/// Used both on its own and by the object writer below for its History property.
		/// </summary>
		public static void WriteJson(this IEnumerable<IFileHistory> history, JsonWriter writer)
		{
			if (history == null) throw new ArgumentNullException(nameof(history));
			if (writer == null) throw new ArgumentNullException(nameof(writer));

			writer.WriteStartArray();

			foreach (var h in history)
			{
				WriteHistoryObject(h, writer);
			}

			writer.WriteEndArray();
		}

		public static void WriteJson(this ILogFileTrackerData data, JsonWriter writer)
		{
			if (data == null) throw new ArgumentNullException(nameof(data));
			if (writer == null) throw new ArgumentNullException(nameof(writer));

			writer.WriteStartObject();

			writer.WritePropertyName("LastJournalId");
			// Written as a culture-fixed string so that ReadJson can read it back with
			// ReadAsString and parse it with the same culture.
			writer.WriteValue(data.LastJournalId.ToString(PTCulture.Default));

			// The cast on the next line makes the call bind to the history-array overload of
			// WriteJson above.
			writer.WritePropertyName("History");
			((IEnumerable<IFileHistory>)data.History).WriteJson(writer);

			writer.WriteEndObject();
		}

		private static void WriteHistoryObject(IFileHistory history, JsonWriter writer)
		{
			if (history == null) throw new ArgumentNullException(nameof(history));
			if (writer == null) throw new ArgumentNullException(nameof(writer));

			writer.WriteStartObject();

			writer.WritePropertyName("FileName");
			writer.WriteValue(history.FileName);

			writer.WritePropertyName("LastWriteTimeUtc");
			writer.WriteValue(history.LastWriteTimeUtc);

			writer.WritePropertyName("ChunksRead");
			writer.WriteStartArray();

			foreach (var chunk in history.ChunksRead)
			{
				FileChunkInfoSerializer.WriteJsonObject(chunk, writer);
			}

			writer.WriteEndArray();

			writer.WriteEndObject();
		}

		private static IImmutableList<IFileHistory> ReadHistory(JsonReader reader)
		{
			if (reader == null) throw new ArgumentNullException(nameof(reader));

			if (reader.TokenType != JsonToken.StartArray) throw new ArgumentException($"Reader must be positioned at a {nameof(JsonToken.StartArray)} token.", nameof(reader));

			// Loads the entire array into memory at once. Property names inside entries are
			// matched case-sensitively, unlike the top-level names in ReadJson.
			return JArray.Load(reader)
				.Children<JObject>()
				.Select(obj =>
				{
					var fileName = obj.Property("FileName", StringComparison.Ordinal)?.Value?.ToObject<string>();
					// An entry missing FileName, LastWriteTimeUtc or a usable chunk list yields
					// null, and the Where after the Select filters it out.
					if (string.IsNullOrEmpty(fileName)) return null;

					var lastWriteTimeUtc = obj.Property("LastWriteTimeUtc", StringComparison.Ordinal)?.Value?.ToObject<DateTime>();
					if (lastWriteTimeUtc == null) return null;

					// If ChunksRead is absent, the null-conditional chain leaves chunksRead null.
					// Otherwise each chunk needs Exists, StartPosition, EndPosition and a
					// non-empty Hash, and incomplete chunks are dropped one by one.
					var chunksRead = obj.Property("ChunksRead", StringComparison.Ordinal)?.Value?.Children<JObject>().Select(chunkObj =>
					{
						var exists = chunkObj.Property("Exists", StringComparison.Ordinal)?.Value?.ToObject<bool>();
						if (exists == null) return null;

						var startPosition = chunkObj.Property("StartPosition", StringComparison.Ordinal)?.Value?.ToObject<long>();
						if (startPosition == null) return null;

						var endPosition = chunkObj.Property("EndPosition", StringComparison.Ordinal)?.Value?.ToObject<long>();
						if (endPosition == null) return null;

						var hash = chunkObj.Property("Hash", StringComparison.Ordinal)?.Value?.ToObject<string>();
						if (string.IsNullOrEmpty(hash)) return null;

						return new FileChunkInfo(exists.Value, startPosition.Value, endPosition.Value, hash, false);
					}).Where(x => x != null).ToList();

					// An entry whose remaining chunk list fails the IsNullOrEmpty check is
					// discarded.
					if (chunksRead.IsNullOrEmpty()) return null;

					return new FileHistory(fileName, lastWriteTimeUtc.Value, chunksRead, false);
				})
				.Where(x => x != null)
				.Cast<IFileHistory>()
				.ToImmutableList();
		}
	}
}
