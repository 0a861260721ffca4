using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Physical;

/// <summary>
///     EXPERIMENTAL: Represents a Seldavex Data Source instance in an object model that enables edit and save operations.
///     Note: Whereas <see cref="DataSource"/> represents a Seldavex Data Source that already exists in a Workbook (.twb)
///     file or Flat File Source File (.tds/.tdsx), this class allows creating a Data Source independently of those other
///     constructs, and later save it out into its own file.
/// </summary>
public sealed class XDataSource : IDisposable
{
  /// <summary>
  /// The root XML element that is represented by this class instance.
  /// </summary>
  private readonly WorkbookDataSources.DataSourceLocalType _xmlObject;

  /// <summary>
  /// All files associated with this Data Source.
  /// </summary>
  private readonly PackagedFileCollection _packagedFiles;

  /// <summary>
  /// Type of file this Data Source was loading from (if it was loaded from a flat file).
  /// </summary>
  private readonly DataSourceFileFormat? _loadFileFormat;

  /// <summary>
  /// Whether this file has been disposed.
  /// </summary>
  private bool _disposed;

  /// <summary>
  /// Instantiates a new instance of this class.
  /// </summary>
  /// <param name="xmlObject">The underlying XML object which represents the Data Source itself.</param>
  /// <param name="packagedFiles">Files which are associated with the Data Source (if any).</param>
  /// <param name="loadFileFormat">Type of file this Data Source was loading from (if it was loaded from a flat file).</param>
  internal XDataSource(WorkbookDataSources.DataSourceLocalType xmlObject, List<PackagedFile> packagedFiles, DataSourceFileFormat? loadFileFormat)
  {
    _xmlObject = xmlObject;
    // A null list becomes an empty collection, so PackagedFiles.Count and Dispose never meet null.
    _packagedFiles = new PackagedFileCollection(packagedFiles ?? new List<PackagedFile>());
    _loadFileFormat = loadFileFormat;
  }

  /// <summary>
  /// The root XML element that represents the Data Source.
  /// </summary>
  public WorkbookDataSources.DataSourceLocalType DataSource => _xmlObject;

  /// <summary>
  /// Packaged files associated with the Data Source.
  /// </summary>
  public PackagedFileCollection PackagedFiles => _packagedFiles;

  /// <summary>
  /// Provides a suggestion to the caller on what FileFormat to use when saving a new file. This currently defaults to
  /// saving as a packaged file if Packaged Files are in use, otherwise it saves as a Tds file (as this more closely
  /// represents the content that would be output as if it were a published Data Source).
  /// </summary>
  public DataSourceFileFormat PreferredSaveFormat
  {
    get
    {
      // Any packaged file forces Tdsx, whatever format the file was loaded from. Example: loaded
      // as Tds with 2 packaged files gives Tdsx; with 0 it gives the load format, or Tds when none
      // is known.
      return PackagedFiles.Count > 0
        ? DataSourceFileFormat.Tdsx
        : (_loadFileFormat ?? DataSourceFileFormat.Tds);
    }
  }

  /// <summary>
  /// Loads a Data Source instance from an existing <see cref="DataSource"/> in memory.
  /// </summary>
  /// <param name="ds">Data Source to load the copy from.</param>
  /// <returns>An <see cref="XDataSource"/> instance.</returns>
  public static XDataSource Load(DataSource ds)
  {
    Guard.AgainstNull(ds, nameof(ds));
    // Only the first XML element of the wrapped set is used. First() throws if the set is empty.
    var xmlDs = ((IFfsXmlWrapper<WorkbookDataSources.DataSourceLocalType>)ds).FfsXmlSet.First();
    var packagedFiles = ds.GetPackagedFiles().ToList();
    // The XML is cloned, so edits made through this instance never change the in-memory source
    // Data Source. No load format is recorded, so the preferred save format falls back to Tds or
    // Tdsx.
    return new XDataSource((WorkbookDataSources.DataSourceLocalType)xmlDs.Clone(), packagedFiles, null);
  }

  /// <summary>
  /// Loads a Data Source from a Tabeau Data Source file (.tds/.tdsx).
  /// </summary>
  /// <param name="stream">Stream to load the Data Source from.</param>
  /// <param name="packagedFileLoading">Defines how Packaged Files should be loaded.</param>
  /// <returns>An <see cref="XDataSource"/> instance.</returns>
  public static XDataSource Load(Stream stream, PackagedFileLoadMode packagedFileLoading = PackagedFileLoadMode.OnDemand)
  {
    using var ds = DataSourceFile.Load(stream, packagedFileLoading);
    // The loaded file object is disposed when this method returns, but its packaged files are
    // carried into the new instance. Setting this flag before that disposal is meant to keep the
    // temp files behind them readable afterwards.
    ds.PackagedFiles.LeaveTempFiles = true;
    return Load(ds.DataSource);
  }

  /// <summary>
  /// Loads a Data Source from a Tabeau Data Source file (.tds/.tdsx).
  /// </summary>
  /// <param name="fileName">File name to load the Data Source from.</param>
  /// <param name="packagedFileLoading">Defines how Packaged Files should be loaded.</param>
  /// <returns>An <see cref="XDataSource"/> instance.</returns>
  public static XDataSource Load(string fileName, PackagedFileLoadMode packagedFileLoading = PackagedFileLoadMode.OnDemand)
  {
    using var ds = DataSourceFile.Load(fileName, packagedFileLoading);
    ds.PackagedFiles.LeaveTempFiles = true;
    return Load(ds.DataSource);
  }

  /// <summary>
  /// Saves the currently loaded Data Source to the given file name. If you specify a file extension that represents
  /// a packaged file format (e.g. .tdsx or .tbwx) then any Packaged Files added to this Data Source instance will
  /// also be saved to that packaged instance.
  /// </summary>
  /// <remarks>
  /// If you do not provide a file extension that represents a packaged file format...and you have added one or more
  /// Packaged Files...then they will be lost when saving this Data Source instance.
  /// </remarks>
  /// <param name="fileName">Path/name of file to create/overwrite with the content from this file instance.</param>
  public void Save(string fileName)
  {
    if (fileName == null) throw new ArgumentNullException("fileName");

    // Attempt to determine what type of file the caller wants to save to.
    DataSourceFileFormat? format = DataSourceFileFormatHelper.GuessByFileExtension(fileName, PreferredSaveFormat);
    // PreferredSaveFormat is passed as the fallback for the extension guess, so an unrecognised
    // extension still gets a concrete format.
    Save(fileName, new DataSourceExportOptions() { FileFormat = format.Value });
  }

  /// <summary>
  /// Saves the currently loaded Data Source to a file using the given save options.
  /// </summary>
  /// <param name="fileName">Path/name of file to create/overwrite with the content from this file instance.</param>
  /// <param name="options">Options that control what should be saved for the file.</param>
  public void Save(string fileName, DataSourceExportOptions options)
  {
    if (fileName == null) throw new ArgumentNullException("fileName");

    // The writer is disposed only when this method ends, after the export has finished writing to
    // its file.
    using var atomicWrite = new AtomicFileWriter(fileName, null);
    Save(() => atomicWrite.File, options);
    atomicWrite.Commit();
  }

  /// <summary>
  /// Saves the currently loaded Data Source to a writeable stream using the given save options.
  /// </summary>
  /// <param name="stream">The stream to save the current Data Source to.</param>
  /// <param name="options">Options that control what should be saved for the file.</param>
  public void Save(Stream stream, DataSourceExportOptions options)
  {
    if (stream == null) throw new ArgumentNullException("stream");

    // The caller keeps ownership of the stream; it is not closed here.
    Save(() => stream, options);
  }

  /// <summary>
  /// Saves the currently loaded Data Source to the given destination using the given options.
  /// </summary>
  /// <param name="streamFunc">Callback to invoke to get the stream to send output to.</param>
  /// <param name="options">Options that control what should be saved for the file.</param>
  public void Save(Func<Stream> streamFunc, DataSourceExportOptions options)
  {
    if (streamFunc == null) throw new ArgumentNullException(nameof(streamFunc));

    // A null FileFormat resolves to PreferredSaveFormat.
    DataSourceFileFormat fileFormat = options.FileFormat ?? PreferredSaveFormat;
    // The callback is invoked exactly once, after the format is resolved. This method does not
    // close the stream it returns.
    Stream stream = streamFunc();
    // The exporter gets a fresh options object that carries only the resolved format.
    DataSourceExporter.Instance.Export(this, stream, null, new DataSourceExportOptions { FileFormat = fileFormat });
  }

  /// <summary>
  /// Disposes this instance.
  /// </summary>
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  private void Dispose(bool disposing)
  {
    // Calls after the first Dispose do nothing.
    if (!_disposed)
    {
      if (_packagedFiles != null) _packagedFiles.Dispose();
      _disposed = true;
    }
  }

  /// <summary>
  /// Destructor for this instance.
  /// </summary>
  ~XDataSource() { Dispose(false); }
}
