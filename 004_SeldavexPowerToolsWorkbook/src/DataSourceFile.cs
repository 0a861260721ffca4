using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Parameters;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A data-source file (.tds, or .tdsx: a zip holding the .tds and its packaged data files) with the one
    /// data source it holds and the parameters that data source depends on.
    /// </summary>
    public sealed class DataSourceFile : IBufferChanges, IDisposable
    {
        private DataSourceFile(DataSourceLocalType xml, IList<PackagedFile> packagedFiles, FileVersionInfo versionInfo, DataSourceFileLoadOptions loadOptions)
        {
            LoadOptions = loadOptions;
            Version = WorkbookVersion.FromFileVersionInfo(versionInfo, null);
            PackagedFiles = new PackagedFileCollection(packagedFiles);
            DataSource = new DataSource(new[] { xml });
            DataSource.SetFile(this);
            Parameters = ParameterCollectionFactory.Create(this);
        }

        public DataSource DataSource { get; }

        /// <summary>The version the file was written by (its build comment and version attribute).</summary>
        public ITableauFileVersion Version { get; }

        public DataSourceFileLoadOptions LoadOptions { get; }

        /// <summary>
        /// Packaged files need the .tdsx zip; otherwise the format the file was loaded from, or .tds.
        /// </summary>
        public DataSourceFileFormat PreferredSaveFormat => PackagedFiles.Count > 0
            ? DataSourceFileFormat.Tdsx
            : LoadOptions.FileFormat ?? DataSourceFileFormat.Tds;

        public PackagedFileCollection PackagedFiles { get; }

        public ParameterCollection Parameters { get; }

        public static DataSourceFile Load(string fileName, PackagedFileLoadMode packagedFileLoading = PackagedFileLoadMode.OnDemand)
        {
            Guard.AgainstNull(fileName, nameof(fileName));
            using (var stream = File.OpenRead(fileName))
            {
                return Load(stream, fileName, packagedFileLoading);
            }
        }

        public static DataSourceFile Load(Stream stream, PackagedFileLoadMode packagedFileLoading = PackagedFileLoadMode.OnDemand)
        {
            return Load(stream, null, packagedFileLoading == PackagedFileLoadMode.OnDemand ? PackagedFileLoadMode.PersistTempFiles : packagedFileLoading);
        }

        private static DataSourceFile Load(Stream stream, string fileName, PackagedFileLoadMode packagedFileLoading)
        {
            Guard.AgainstNull(stream, nameof(stream));
            if (!stream.CanSeek)
            {
                var copy = new MemoryStream();
                stream.CopyTo(copy);
                copy.Position = 0;
                stream = copy;
            }

            var isZipFile = Ionic.Zip.ZipFile.IsZipFile(stream, false);
            stream.Seek(0, SeekOrigin.Begin);

            var packagedFiles = new List<PackagedFile>();
            XDocument tdsDocument;
            if (!isZipFile)
            {
                tdsDocument = XDocument.Load(stream);
            }
            else
            {
                using (var tdsx = Ionic.Zip.ZipFile.Read(stream, ZipFileHelper.ReadOptions))
                {
                    var tdsEntry = tdsx.GetTdsEntry();
                    if (tdsEntry == null)
                    {
                        throw new ArgumentException("TDSX doesn't contain a TDS entry.", nameof(stream));
                    }

                    using (var reader = tdsEntry.OpenReader())
                    {
                        tdsDocument = XDocument.Load(reader);
                    }

                    foreach (var entry in tdsx.Entries)
                    {
                        if (entry.IsRootEntry() || entry.IsDirectory) continue;

                        IPackagedFileContentSource contentSource = packagedFileLoading == PackagedFileLoadMode.OnDemand && fileName != null
                            ? new ZipFileEntryContentSource(fileName, entry.FileName)
                            : new TempFileContentSource(entry, null);
                        packagedFiles.Add(new PackagedFile(entry.FileName, contentSource));
                    }
                }
            }

            var root = tdsDocument.Root;
            if (root == null || root.Name.LocalName != "datasource")
            {
                throw new InvalidDataException("The file does not hold a data source.");
            }

            FileVersionInfo versionInfo;
            using (var reader = tdsDocument.ToString().OpenXmlReader())
            {
                versionInfo = reader.ParseDataSourceVersionInfo();
            }

            var loadOptions = new DataSourceFileLoadOptions
            {
                FileFormat = isZipFile ? DataSourceFileFormat.Tdsx : DataSourceFileFormat.Tds,
                PackagedFileMode = packagedFileLoading
            };
            return new DataSourceFile((DataSourceLocalType)root, packagedFiles, versionInfo, loadOptions);
        }

        void IBufferChanges.FlushChanges()
        {
            ((IBufferChanges)DataSource).FlushChanges();
        }

        public void Dispose()
        {
            PackagedFiles.Dispose();
        }
    }
}
