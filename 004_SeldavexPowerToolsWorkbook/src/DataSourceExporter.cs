/*
 * Writes a data source to a writable stream as either a bare XML document (.tds) or a zip package
 * (.tdsx) that holds that document next to its packaged files. The two Export overloads serve two
 * data source models. For DataSource, buffered changes are flushed first, and the first backing
 * XML element is rebuilt with root attributes drawn from the workbook. For XDataSource, the XML is
 * written as raw text after an API version comment. If options name no format, .tdsx is chosen
 * when packaged files exist and .tds otherwise. ExportPackage wraps either document writer as a
 * delegate, so both overloads share one zip path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Stateless apart from the shared Instance, so one object serves every export.
    /// </summary>
    internal class DataSourceExporter
    {
        /// <summary>
        /// Private so callers go through Instance, which the exporter factory returns.
        /// </summary>
        private DataSourceExporter() { }

        /// <summary>
        /// Picks the format, then writes directly to the stream or through a zip package. The
        /// fileName argument is not read here.
        /// </summary>
        public void Export(DataSource dataSource, Stream stream, string fileName, DataSourceExportOptions options)
        {
            if (dataSource == null) throw new ArgumentNullException(nameof(dataSource));
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (!stream.CanWrite) throw new ArgumentException("stream must be writable", nameof(stream));

            ((IBufferChanges)dataSource)?.FlushChanges();

            // Materialised once so that Count and the later zip step see the same list without
            // enumerating the source twice.
            var packagedFiles = dataSource.GetPackagedFiles().ToList();
            // For example, two packaged files and no format in options give Tdsx; zero packaged
            // files give Tds.
            var defaultFileFormat = (packagedFiles.Count > 0) ? DataSourceFileFormat.Tdsx : DataSourceFileFormat.Tds;
            var fileFormat = options.FileFormat ?? defaultFileFormat;
            switch (fileFormat)
            {
                case DataSourceFileFormat.Tds:
                    WriteTds(stream, dataSource);
                    break;

                case DataSourceFileFormat.Tdsx:
                    // The TDS writer is passed as a delegate so it can target the zip entry's
                    // stream instead of the caller's stream.
                    ExportPackage(stream, dataSource.Name, s => WriteTds(s, dataSource), packagedFiles);
                    break;

                default:
                    throw new InvalidOperationException($"Unsupported file format. Format: {fileFormat}");
            }
        }

        public void Export(XDataSource dataSource, Stream stream, string fileName, DataSourceExportOptions options)
        {
            if (dataSource == null) throw new ArgumentNullException(nameof(dataSource));
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (!stream.CanWrite) throw new ArgumentException("stream must be writable", nameof(stream));

            var packagedFiles = dataSource.PackagedFiles;
            var defaultFileFormat = (packagedFiles.Count > 0) ? DataSourceFileFormat.Tdsx : DataSourceFileFormat.Tds;
            var fileFormat = options.FileFormat ?? defaultFileFormat;
            switch (fileFormat)
            {
                case DataSourceFileFormat.Tds:
                    WriteTds(stream, dataSource);
                    break;

                case DataSourceFileFormat.Tdsx:
                    // The entry name comes from the name attribute's default value rather than
                    // from a caption.
                    ExportPackage(stream, dataSource.DataSource.Name.DefaultNonEmptyValue(), s => WriteTds(s, dataSource), packagedFiles);
                    break;

                default:
                    throw new InvalidOperationException($"Unsupported file format. Format: {fileFormat}");
            }
        }

        internal void ExportPackage(Stream stream, string dataSourceName, Action<Stream> writeTDS, IEnumerable<PackagedFile> packagedFiles)
        {
            // Verbose logging records which data source is being packaged and, below, the entry
            // name chosen.
            Logger.Verbose($"{nameof(DataSourceExporter)}.{nameof(ExportPackage)}: Exporting package for data source: {dataSourceName}");
            using (var archive = ZipFileHelper.CreateZipFile())
            {
                // Characters that are not allowed in file names are stripped so the entry name is
                // usable. A null name becomes null here, and concatenation then yields just
                // ".tds".
                string fileName = RemoveInvalidFileNameChars(dataSourceName) + ".tds";
                Logger.Verbose($"{nameof(DataSourceExporter)}.{nameof(ExportPackage)}: Adding tds to zip: {fileName}");
                // The entry's content is produced by invoking writeTDS on the stream the archive
                // supplies for this entry.
                archive.AddEntry(fileName, (entry, entryStream) => writeTDS.Invoke(entryStream));

                // The packaged files are added after the .tds entry, in the same archive.
                archive.AddPackagedFiles(packagedFiles);

                // Saving writes the whole archive into the caller's stream. Disposal then releases
                // the archive but not that stream.
                archive.Save(stream);
            }
        }

        /// <summary>
        /// Returns the name with every character from Path.GetInvalidFileNameChars removed; for
        /// example "Sales/Q1" becomes "SalesQ1". Null passes through as null.
        /// </summary>
        internal static string RemoveInvalidFileNameChars(string fileName)
        {
            if (fileName == null) {
                return null;
            }
            var invalidChars = Path.GetInvalidFileNameChars();
            // Walks backwards so that removing index i never shifts a character that is still to
            // be checked.
            for (int i = fileName.Length - 1; i >= 0; i--)
            {
                if (invalidChars.Contains(fileName[i]))
                {
                    fileName = fileName.Remove(i, 1);
                }
            }
            return fileName;
        }

        /// <summary>
        /// Rebuilds the first local XML element of the data source as a standalone document, adding
        /// caption, version, platform and server base attributes that sit elsewhere in a workbook.
        /// </summary>
        private void WriteTds(Stream stream, DataSource ds)
        {
            // Validated again here because this method is also reached through the packaging
            // delegate with an entry stream.
            if (ds == null) throw new ArgumentNullException(nameof(ds));
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (!stream.CanWrite) throw new ArgumentException("stream must be writable", nameof(stream));

            // One DataSource can wrap several XML elements sharing a name; they are copies of one
            // data source, and a document has one root, so only the first is written.
            var datasourceLocals = ((IFfsXmlWrapper<DataSourceLocalType>)ds).FfsXmlSet;

            // closeOutput is false so the caller's stream, or the zip entry stream, stays open
            // after the writer is disposed.
            using (var xmlWriter = SeldavexFileHelpers.OpenXmlWriter(stream, closeOutput: false))
            {
                xmlWriter.WriteStartDocument();
                // Two line breaks separate the XML declaration from the build comment and the root
                // element.
                xmlWriter.WriteWhitespace(Environment.NewLine);
                xmlWriter.WriteWhitespace(Environment.NewLine);

                // Build version comment
                var version = ds.File?.Version ?? ds.Workbook?.Version;
                // The version comes from the data source's own file if it has one, otherwise from
                // the owning workbook. With neither, no build comment is written.
                if (version != null)
                {
                    xmlWriter.WriteComment($" build {version.BuildVersion} ");
                }

                foreach (var datasource in datasourceLocals.Take(1))
                {
                    // The root keeps the local name of the original element, but its attributes
                    // are rebuilt below rather than copied.
                    xmlWriter.WriteStartElement(datasource.Untyped.Name.LocalName);
                    // The caption is written as formatted-name. The importer turns this attribute
                    // back into the name attribute.
                    xmlWriter.WriteAttributeString("formatted-name", ds.Caption);
                    // An unset inline value is written as "false". Boolean.ToString is lowered to
                    // give "true" or "false".
                    xmlWriter.WriteAttributeString("inline", (datasource.Inline.DefaultNonEmptyValue() ?? false).ToString().ToLower());

                    // Version attributes
                    foreach (var versionAttr in datasource.Version)
                    {
                        // Version attributes keep their namespace. Their values are formatted with
                        // the XML culture, so the output does not depend on the machine's locale.
                        xmlWriter.WriteAttributeString(
                            versionAttr.Name.FullName.LocalName,
                            versionAttr.Name.FullName.NamespaceName,
                            versionAttr.Value.ToString(TableauCulture.XmlCulture));
                    }

                    // From Workbook file:workbook element
                    if (ds.Workbook != null && ds.Workbook.XFile.Workbook.SourcePlatform != null)
                    {
                        // Source platform attributes are copied from the workbook element, because
                        // a standalone file has no workbook element to carry them. The importer
                        // strips source-platform again.
                        foreach (var attr in ds.Workbook.XFile.Workbook.SourcePlatform)
                        {
                            xmlWriter.WriteAttributeString(
                                attr.Name.FullName.LocalName,
                                attr.Name.FullName.NamespaceName,
                                attr.Value);
                        }
                    }

                    // xml:base is only written for server connections whose channel is Http or
                    // Https. Any other channel leaves serverProtocol null and no attribute is
                    // written.
                    if (ds.Connection is SeldavexServerConnection)
                    {
                        var connection = (SeldavexServerConnection)ds.Connection;
                        string serverProtocol = null;
                        switch (connection.Channel)
                        {
                            case TableauServerChannel.Http:
                                serverProtocol = "http://" + connection.Server;
                                break;

                            case TableauServerChannel.Https:
                                serverProtocol = "https://" + connection.Server;
                                break;
                        }
                        if (serverProtocol != null)
                        {
                            // The value is the matching protocol prefix joined to the connection's
                            // server name. The importer removes this attribute when reading the
                            // file back.
                            xmlWriter.WriteAttributeString("xml", "base", "http://www.w3.org/XML/1998/namespace", serverProtocol);
                        }
                    }

                    // Declares the user prefix on the root, so copied children that use it resolve
                    // without extra declarations. The importer removes this declaration.
                    xmlWriter.WriteAttributeString("xmlns", "user", "http://www.w3.org/2000/xmlns/", "http://www.tableausoftware.com/xml/user");

                    // The API version comment is placed inside the root element, before the copied
                    // children.
                    xmlWriter.WriteComment(WorkbookWriter.GetApiVersionComment());

                    // Children are copied as they are, except dependency elements that point at
                    // another data source.
                    foreach (var child in datasource.Untyped.Nodes())
                    {
                        if (child.NodeType == XmlNodeType.Element)
                        {
                            var childElement = (XElement)child;
                            if (childElement.Name.LocalName == "datasource-dependencies")
                            {
                                var parametersAttribute = childElement.Attribute("datasource");
                                // Only datasource-dependencies elements with a datasource
                                // attribute other than "Parameters" (an exact, case-sensitive
                                // match) are dropped. Those without the attribute are kept.
                                if (parametersAttribute != null && !string.Equals("Parameters", parametersAttribute.Value, StringComparison.Ordinal))
                                {
                                    continue; // skip printing back in any non-Parameter datasource-dependencies elements
                                }
                            }
                        }
                        // Text, comment and other non-element nodes are copied unchanged.
                        child.WriteTo(xmlWriter);
                    }

                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes the API version comment, a newline and then the XDataSource's XML as raw text. It
        /// adds no XML declaration and runs no argument checks.
        /// </summary>
        private void WriteTds(Stream stream, Physical.XDataSource ds) {
            using (var xmlWriter = SeldavexFileHelpers.OpenXmlWriter(stream, closeOutput: false))
            {
                xmlWriter.WriteComment(WorkbookWriter.GetApiVersionComment());
                xmlWriter.WriteWhitespace("\n");
                // WriteRaw writes the string unescaped, so the serialized element passes through
                // exactly as ToString renders it.
                xmlWriter.WriteRaw(ds.DataSource.ToString());
            }
        }


        // Cache the singleton data source exporter
        public static DataSourceExporter Instance = new DataSourceExporter();

    }
}
