/*
 * Internal compile-time constants for the MIME types used by JSON, XML, binary, multipart and PNG
 * bodies; the compiler inlines each at its use.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    internal static class ContentTypes
    {
        internal const string ApplicationJson = "application/json";
        internal const string ApplicationXml = "application/xml";
        internal const string TextXml = "text/xml";
        internal const string OctetStream = "application/octet-stream";
        internal const string MultipartMixed = "multipart/mixed";
        internal const string Png = "image/png";
    }
}
