/*
 * Imports a .tds document or a zipped .tdsx package into a workbook's data source collection. If
 * no format is given, it is detected from the zip signature. For .tdsx, the .tds entry is parsed
 * and each entry under Data/ becomes a workbook packaged file, renamed if its name is taken, with
 * the rename remembered. The root must match the workbook's document version. It is then stripped
 * of the attributes the exporter adds, wrapped as a DataSource with a unique caption and added to
 * the collection. Finally, Parameters dependency columns become workbook parameters, and
 * references to parameters and renamed packaged files are rewritten in the new data source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Parameters;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class DataSourceImporter
    {
        private DataSourceImporter() { }

        public DataSource Import(DataSourceCollection collection, Stream stream, string fileName, DataSourceImportOptions options)
        {
            // Packaged files, parameters and the version check all use the owning workbook, so the
            // collection must have one.
            Guard.AgainstNull(collection.Workbook, nameof(collection.Workbook));

            if (!options.FileFormat.HasValue)
            {
                // Detection reads the stream, so it must be able to rewind afterwards.
                if (!stream.CanSeek)
                {
                    throw new ArgumentException("Unable to auto-detect file format because stream isn't seekable. Explicitly specify the format using the options.", nameof(options));
                }

                var isZipFile = Ionic.Zip.ZipFile.IsZipFile(stream, false);
                // Rewinds after the zip check so that parsing starts at the first byte.
                stream.Seek(0, SeekOrigin.Begin);

                // The detected format is written back into the caller's options object.
                options.FileFormat = isZipFile ? DataSourceFileFormat.Tdsx : DataSourceFileFormat.Tds;
            }

            var fileFormat = options.FileFormat.Value;

            XDocument tdsDocument;
            Dictionary<string, string> renamedPackagedFileMap = null;
            switch (fileFormat)
            {
                case DataSourceFileFormat.Tds:
                    tdsDocument = XDocument.Load(stream);
                    break;

                case DataSourceFileFormat.Tdsx:
                    // The archive is kept open until every entry has been turned into a content
                    // source.
                    using (var tdsx = Ionic.Zip.ZipFile.Read(stream, ZipFileHelper.ReadOptions))
                    {
                        // find the tds file
                        var tdsEntry = tdsx.GetTdsEntry();
                        
                        // load it
                        if (tdsEntry == null)
                        {
                            // A package without a .tds entry cannot be imported.
                            throw new ArgumentException("TDSX doesn't contain a TDS entry.", nameof(stream));
                        }
                        using (var ms = tdsEntry.OpenReader())
                        {
                            if (ms == null) throw new ApplicationException("Error reading the TDS entry of the TDSX stream.");
                            tdsDocument = XDocument.Load(ms);
                        }

                        // read the packaged files
                        foreach (var entry in tdsx.Entries)
                        {
                            // Directories and entries that IsRootEntry matches are skipped. Of the
                            // rest, only names starting with "Data/" (any letter case) become
                            // packaged files.
                            if (entry.IsRootEntry() || entry.IsDirectory) continue;

                            if (entry.FileName.StartsWith("Data/", StringComparison.OrdinalIgnoreCase))
                            {
                                IPackagedFileContentSource contentSource;
                                switch (options.PackagedFileMode)
                                {
                                    case PackagedFileLoadMode.OnDemand:
                                        // With no file name, the content source is built from the
                                        // zip entry itself. With a file name, it is built from the
                                        // file path plus the entry name.
                                        if (fileName == null)
                                        {
                                            contentSource = new ZipStreamEntryContentSource(entry);
                                        }
                                        else
                                        {
                                            contentSource = new ZipFileEntryContentSource(fileName, entry.FileName);
                                        }
                                        break;

                                    // Content is handed to a temp-file source in the directory
                                    // named by the options.
                                    case PackagedFileLoadMode.PersistTempFiles:
                                        contentSource = new TempFileContentSource(entry, options.PackagedFileLoadDirectory);
                                        break;

                                    default:
                                        throw new InvalidOperationException($"Unsupported packaged file load mode. Mode: {options.PackagedFileMode}");
                                }

                                var targetName = entry.FileName;
                                // The name is bumped repeatedly until no workbook packaged file
                                // uses it, so existing files are never overwritten.
                                while (collection.Workbook.PackagedFiles.Contains(targetName))
                                {
                                    targetName = targetName.IncrementConflictBuster(ConflictBusterOption.FileName);
                                }
                                var packagedFile = new PackagedFile(targetName, contentSource);
                                collection.Workbook.PackagedFiles.Add(packagedFile);

                                // Only renamed entries are recorded. The map stays null when
                                // nothing was renamed.
                                if (targetName != entry.FileName)
                                {
                                    if (renamedPackagedFileMap == null) renamedPackagedFileMap = new Dictionary<string, string>();
                                    renamedPackagedFileMap.Add(entry.FileName, packagedFile.Name);
                                }
                            }
                            else
                            {
                                // Entries outside Data/ are not imported; a warning is logged
                                // instead.
                                Logger.Warning($"TDSX contains unexpected file. Entry: {entry.FileName}");
                            }
                        }
                    }
                    break;

                default:
                    throw new InvalidOperationException($"Unsupported file format. Format: {fileFormat}");
            }

            string documentVersion = string.Empty;
            var versionAttr = tdsDocument.Root?.Attribute("version");
            if (versionAttr != null)
            {
                documentVersion = versionAttr.Value;
            }
            // Exact string comparison with the workbook's document version. A missing version
            // attribute is compared as an empty string.
            if (documentVersion != ((ITableauDocumentVersionInfo)collection.Workbook.Version).DocumentVersion)
            {
                throw new TableauVersionMismatchException("Data Source file version must match the workbook file version.", ((ITableauDocumentVersionInfo)collection.Workbook.Version).DocumentVersion, documentVersion);
            }

            // Used as the name when the document has no formatted-name attribute.
            var dsName = "datasource.1";
            var formattedNameAttr = tdsDocument.Root?.Attribute("formatted-name");
            if (formattedNameAttr != null)
            {
                dsName = formattedNameAttr.Value;
                // formatted-name is moved into the name attribute, reversing what the exporter
                // writes.
                formattedNameAttr.Remove();
            }
            tdsDocument.Root?.SetAttributeValue("name", dsName);

            // remove "{http://www.w3.org/2000/xmlns/}user" attribute
            var userAttr = tdsDocument.Root?.Attribute("{http://www.w3.org/2000/xmlns/}user");
            // The user namespace declaration, the xml:base attribute and source-platform are
            // removed, since the exporter adds them only for the standalone file.
            if (userAttr != null) userAttr.Remove();

            // Remove {http://www.w3.org/XML/1998/namespace}base attribute
            var baseAttr = tdsDocument.Root?.Attribute("{http://www.w3.org/XML/1998/namespace}base");
            if (baseAttr != null) baseAttr.Remove();

            // Remove "source-platform" attribute
            var sourcePlatformAttr = tdsDocument.Root?.Attribute("source-platform");
            if (sourcePlatformAttr != null) sourcePlatformAttr.Remove();

            // The root is copied into a detached element that is not tied to the loaded document.
            var rootElement = new XElement(tdsDocument.Root);

            var localType = (DataSourceLocalType)rootElement;
            var ds = new DataSource(new[] { localType });

            // The caption is bumped until it is unique within the collection.
            while (collection.Contains(ds.Caption))
            {
                ds.Caption = ds.Caption.IncrementConflictBuster();
            }

            // The data source is added before parameters are processed, so the collection already
            // holds it when its parameter references are rewritten.
            collection.Add(ds);

            var parameterDependencies = localType.FindDataSourceDependencies("Parameters");

            if (parameterDependencies != null)
            {
                // Columns from every Parameters dependency element are grouped by name, so
                // same-named columns yield one parameter.
                var parameterColumns = from pd in parameterDependencies
                                       from pdc in pd.Column
                                       group pdc by pdc.Name.DefaultNonEmptyValue();

                foreach (var parameterColumn in parameterColumns)
                {
                    var parameter = ParameterFactory.Create(parameterColumn);

                    // Parameter captions are made unique among the workbook's parameters.
                    while (collection.Workbook.Parameters.Contains(parameter.Caption))
                    {
                        parameter.Caption = parameter.Caption.IncrementConflictBuster();
                    }

                    collection.Workbook.Parameters.Add(parameter);

                    // The column key is compared without its square brackets. If the created
                    // parameter's name differs, references in this data source are rewritten to
                    // the new parameter.
                    if (parameterColumn.Key.UnwrapSquareBrackets() != parameter.Name)
                    {
                        ((IParameterDependencies)ds).ReplaceParameterReferences(parameterColumn.Key.UnwrapSquareBrackets(), parameter);
                    }
                }
            }

            // Applied last so the imported data source points at the names its packaged files
            // actually received.
            if (renamedPackagedFileMap != null)
            {
                foreach (var renamedPackagedFile in renamedPackagedFileMap)
                {
                    var from = renamedPackagedFile.Key;
                    var to = renamedPackagedFile.Value;
                    ds.ReplacePackagedFile(from, to);
                }
            }

            return ds;
        }

        // Cache the singleton data source importer
        public static DataSourceImporter Instance = new DataSourceImporter();
    }
}
