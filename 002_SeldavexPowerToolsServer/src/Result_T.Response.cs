using System;
using System.IO;
using System.Xml;
using Seldavex.PowerTools.Server.Interfaces;

#nullable disable
namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// The other half of <see cref="Result{TData}"/>: reads the response body into Data.
    /// </summary>
    internal partial class Result<TData>
    {
        /// <summary>
        /// A successful body is read as JSON when the server says so, otherwise as XML; a byte
        /// array, an empty body or an <c>&lt;empty/&gt;</c> reply leaves Data at its default. With
        /// <paramref name="whenFailsetExToSeldavexEx"/> a failed call whose body holds a server
        /// <c>error</c> element gets a <see cref="SeldavexServerException"/> for it.
        /// </summary>
        public Result(IResponse response, bool whenFailsetExToSeldavexEx)
            : base(response)
        {
            if (!Success)
            {
                if (whenFailsetExToSeldavexEx && !IsSuccessStatusCode && TryParseServerError(StringContent, out var error))
                {
                    Exception = new SeldavexServerException(error);
                }

                return;
            }

            if (typeof(TData) == typeof(byte[]))
            {
                return;
            }

            var content = StringContent;
            if (string.IsNullOrWhiteSpace(content) || content.IsEmptySeldavexResponse())
            {
                return;
            }

            var mediaType = Content?.Headers?.ContentType?.MediaType;
            var isJson = mediaType != null && mediaType.IndexOf("json", StringComparison.OrdinalIgnoreCase) >= 0;
            try
            {
                Data = isJson ? ParseJsonContent<TData>() : content.FromXml<TData>();
            }
            catch (Exception ex)
            {
                AddDeserializeException(ex, isJson ? "JSON" : "XML", response);
            }
        }

        private static bool TryParseServerError(string content, out ISeldavexError error)
        {
            error = null;
            if (string.IsNullOrWhiteSpace(content))
            {
                return false;
            }

            try
            {
                // Only an error document is read: the serializer cache keeps the root name of the
                // first document per type, so other roots must not reach it.
                using (var reader = XmlReader.Create(new StringReader(content), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    if (reader.MoveToContent() != XmlNodeType.Element || reader.LocalName != "error")
                    {
                        return false;
                    }
                }

                var parsed = content.FromXml<WgServer.Serialization.Error>();
                if (parsed?.Code != null || parsed?.Message != null)
                {
                    error = parsed;
                }
            }
            catch
            {
                // not a server error document
            }

            return error != null;
        }
    }
}
