/*
 * Creates XmlReader and XmlWriter instances with fixed settings, so workbook XML is read and
 * written the same way wherever these helpers are used. The string overload of OpenXmlReader
 * copies the text into a memory stream and routes it through the stream overload.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Seldavex.PowerTools.Workbook
{
    internal static class SeldavexFileHelpers
    {
        public static XmlReader OpenXmlReader(Stream xmlStream, bool leaveOpen = false)
        {
            if (xmlStream == null)
            {
                throw new System.ArgumentNullException("xmlStream");
            }

            // NOTE: Always set XmlReaderSettings so we are consistent.
            var readerSettings =
                new XmlReaderSettings
                {
                    ConformanceLevel = ConformanceLevel.Document,
                    IgnoreWhitespace = true,
                    ValidationType = ValidationType.None,
                    DtdProcessing = DtdProcessing.Ignore,
                    CloseInput = !leaveOpen
                };

            // Whitespace is dropped and neither schema validation nor DTD processing happens. The
            // reader closes the stream when disposed unless leaveOpen is true.
            return XmlReader.Create(xmlStream, readerSettings);
        }

        public static XmlReader OpenXmlReader(string xml)
        {
            var stream = new MemoryStream();
            // The writer leaves the stream open, so disposing it flushes the text without closing
            // the MemoryStream. Encoding.UTF8 also writes a byte-order mark ahead of the text.
            using (var writer = new StreamWriter(stream, Encoding.UTF8, 1024, true))
            {
                writer.Write(xml);
            }
            // Rewinds so the reader starts at the first byte; from here the reader owns and closes
            // the stream.
            stream.Position = 0;
            return OpenXmlReader(stream, leaveOpen: false);
        }

        /// <summary>
        /// Output is indented with two spaces and uses SeldavexConstants.Encoding; the stream stays
        /// open unless closeOutput is set.
        /// </summary>
        public static XmlWriter OpenXmlWriter(Stream stream, bool closeOutput = false)
        {
            var xmlSettings =
                new XmlWriterSettings
                {
                    CloseOutput = closeOutput,
                    Indent = true,
                    IndentChars = "  ",
                    Encoding = SeldavexConstants.Encoding,
                    ConformanceLevel = ConformanceLevel.Document,
                    NewLineHandling = NewLineHandling.Replace
                };

            return XmlWriter.Create(stream, xmlSettings);
        }
    }
}
