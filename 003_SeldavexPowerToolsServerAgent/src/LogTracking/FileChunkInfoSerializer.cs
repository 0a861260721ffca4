using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Server.Common.Serialization;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    ///<summary>
    /// Serializer/deserializer for <see cref="IFileChunkInfo"/> that excludes the Content property.
    ///</summary>
    public static class FileChunkInfoSerializer
    {
        ///<summary>
        /// Writes a chunk to JSON (excludes Content).
        ///</summary>
        ///<param name="chunk">Chunk to write.</param>
        ///<param name="writer">JSON writer to write to.</param>
        public static void WriteJsonObject(this IFileChunkInfo chunk, JsonWriter writer)
        {
            if(chunk == null)
            {
                throw new ArgumentNullException(nameof(chunk));
            }
            if(writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            // Content is not written, only positions, hash and existence. The property names come
            // from nameof, so renaming an IFileChunkInfo member changes the JSON keys, and
            // ReadJsonObject would no longer find values in data written earlier.
            writer.WriteStartObject();

            writer.WritePropertyName(nameof(IFileChunkInfo.StartPosition));
            writer.WriteValue(chunk.StartPosition);

            writer.WritePropertyName(nameof(IFileChunkInfo.EndPosition));
            writer.WriteValue(chunk.EndPosition);

            writer.WritePropertyName(nameof(IFileChunkInfo.Hash));
            writer.WriteValue(chunk.Hash);

            writer.WritePropertyName(nameof(IFileChunkInfo.Exists));
            writer.WriteValue(chunk.Exists);

            writer.WriteEndObject();
        }

        ///<summary>
        /// Reads a chunk from JSON when Content is excluded.
        ///</summary>
        ///<param name="token">Chunk instance to read.</param>
        ///<returns>A chunk with no content.</returns>
        public static IFileChunkInfo ReadJsonObject(JToken token)
        {
            if(token == null)
            {
                throw new ArgumentNullException(nameof(token));
            }

            // The cast result is used only after the type check below. A token that is not an
            // object, such as an array or a plain value, throws ArgumentException before any
            // property is read.
            var asObject = token as JObject;
            if(!(token is JObject))
            {
                throw new ArgumentException("Must be a StartObject token.", nameof(token));
            }

            var exists = asObject.Value<bool>(nameof(IFileChunkInfo.Exists));
            var startPosition = asObject.Value<long>(nameof(IFileChunkInfo.StartPosition));
            var endPosition = asObject.Value<long>(nameof(IFileChunkInfo.EndPosition));
            var hash = asObject.Value<string>(nameof(IFileChunkInfo.Hash));

            // The chunk is rebuilt from the four stored values only, so its content stays absent.
            return new FileChunkInfo(exists, startPosition, endPosition, hash, false);
        }
    }
}
