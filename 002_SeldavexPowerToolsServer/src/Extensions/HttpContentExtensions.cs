/*
 * Adds HttpContent helpers that read a response body as a string, deserialize it from XML, and add
 * named string fields to multipart request bodies. DeserializeAsync reads through
 * ReadAsEncodedStringAsync, so the utf8 charset handling applies there as well. AddContent returns
 * the content it was given, so calls can be chained.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Extensions
{
    internal static class HttpContentExtensions
    {
        public static async Task<string> ReadAsEncodedStringAsync(this HttpContent content)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            // The charset is lowered first, so both "utf8" and "UTF8" take the byte path. Any
            // other charset, or none, goes to ReadAsStringAsync.
            string charset = content.Headers?.ContentType?.CharSet?.ToLower();
            if (!String.IsNullOrEmpty(charset) && charset == "utf8")
            {
                // 'charset=utf8' rather than the expected 'utf-8' would otherwise garble the returned content
                var buffer = await content.ReadAsByteArrayAsync()
                                .ConfigureAwait(continueOnCapturedContext: false);

                return Encoding.UTF8.GetString(buffer);
            }
            else
            {
                return await content.ReadAsStringAsync()
                               .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        public static async Task<T> DeserializeAsync<T>(this HttpContent content)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            T result;
            result = default(T);
            string str = null;
            if (content != null)
            {
                str = await ReadAsEncodedStringAsync(content)
                .ConfigureAwait(continueOnCapturedContext: false);
            }
            // An empty body returns default(T), which is null for reference types, before the
            // media type is checked.
            if (str.Length == 0)
            {
                return result;
            }
            // A missing Content-Type counts as XML. Only an exact application/xml is parsed, so
            // text/xml or application/json throw NotSupportedException.
            string mediaType = content.Headers.ContentType?.MediaType ?? "application/xml";
            if (mediaType == "application/xml")
            {
                result = str.FromXml<T>();
            }
            else
            {
                throw new NotSupportedException($"Content Type {mediaType} not supported");
            }
            
            return result;
        }

        public static TContent AddContent<TContent>(this TContent content, string key, object value, bool? predicate = null)
            where TContent : MultipartContent
        {
            // A null predicate means add. Only an explicit false skips the field.
            if (!(predicate ?? true))
            {
                return content;
            }

            string stringContent = null;
            // Strings pass as they are, and booleans become lowercase, so true gives "true".
            // Formattable values use SeldavexConstants.ApiCulture with no format string, and
            // anything else uses ToString. A null value reaches StringContent as null, which
            // throws ArgumentNullException.
            if (value is string s)
            {
                stringContent = s;
            }
            else if (value is bool b)
            {
                stringContent = b.ToString().ToLower();
            }
            else if (value is IFormattable f)
            {
                stringContent = f?.ToString(format:null, formatProvider: SeldavexConstants.ApiCulture);
            }
            else
            {
                stringContent = value?.ToString();
            }

            var httpContent = new StringContent(stringContent);

            // Duplicate "Content-Type" content headers on all members of a MultipartContent will make a request fail
            // This is for Desktop version (using MultipartFormDataContent)
            if (content is MultipartFormDataContent multipart)
            {
                multipart.Add(httpContent, key);
            }
            else // This is for Core version (which defaults to a MultipartContent)
            {
                // Here the field name travels only in a hand-written header: key "siteId" gives
                // name=siteId.
                httpContent.Headers.TryAddWithoutValidation("Content-Disposition", $"name={key}");
                httpContent.Headers.ContentType = null;
                content.Add(httpContent);
            }

            return content;
        }
    }
}
