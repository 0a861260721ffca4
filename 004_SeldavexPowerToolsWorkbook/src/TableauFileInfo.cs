using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// What a file on disk is: a workbook (.twb) or a packaged workbook (.twbx). The format comes from the
    /// extension, or from the content when asked to infer it; looking up the version also checks that the
    /// file holds a workbook.
    /// </summary>
    internal sealed class TableauFileInfo
    {
        public TableauFileInfo(string fileName, bool doLookupVersion)
            : this(fileName, inferType: false, inferVersion: doLookupVersion)
        {
        }

        public TableauFileInfo(string fileName, bool inferType, bool inferVersion)
        {
            Guard.AgainstNull(fileName, nameof(fileName));
            if (!File.Exists(fileName))
            {
                return;
            }

            var format = TableauFileFormatHelper.TryGuessByFileExtension(fileName);
            if (format == null && inferType)
            {
                using (var stream = File.OpenRead(fileName))
                {
                    format = Ionic.Zip.ZipFile.IsZipFile(stream, false) ? TableauFileFormat.Twbx : TableauFileFormat.Twb;
                }
            }

            if (format == null)
            {
                return;
            }

            FileFormat = format.Value;
            IsValid = !inferVersion || HoldsWorkbook(fileName, format.Value);
        }

        public bool IsValid { get; }

        public TableauFileFormat FileFormat { get; }

        /// <summary>True when the workbook XML (the file, or the root .twb entry of the package) starts with a workbook element.</summary>
        private static bool HoldsWorkbook(string fileName, TableauFileFormat format)
        {
            try
            {
                if (format == TableauFileFormat.Twb)
                {
                    using (var stream = File.OpenRead(fileName))
                    {
                        return RootIsWorkbook(stream);
                    }
                }

                using (var zip = Ionic.Zip.ZipFile.Read(fileName))
                {
                    var entry = zip.Entries.FirstOrDefault(e => e.IsRootEntry()
                        && e.FileName.EndsWith(".twb", StringComparison.OrdinalIgnoreCase));
                    if (entry == null)
                    {
                        return false;
                    }

                    using (var stream = entry.OpenReader())
                    {
                        return RootIsWorkbook(stream);
                    }
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is Ionic.Zip.ZipException)
            {
                return false;
            }
        }

        private static bool RootIsWorkbook(Stream stream)
        {
            using (var reader = SeldavexFileHelpers.OpenXmlReader(stream, leaveOpen: true))
            {
                return reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "workbook";
            }
        }
    }
}
