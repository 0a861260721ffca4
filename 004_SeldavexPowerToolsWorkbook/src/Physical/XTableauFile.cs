/*
 * Holds a parsed workbook XML tree together with its packaged files, version info and load
 * options. The Load overloads read the workbook XML from a path or stream, and for Twbx also the
 * packaged files, then pass everything to the private Parse. Parse checks the product version
 * before it builds the XML tree and the instance. Every Save overload ends in the private Save,
 * which gets a version-specific WorkbookWriter and hands it a stream that is opened lazily.
 * Validate uses the same kind of writer to decide whether any error still counts, and disposing
 * releases the workbook and its packaged files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Workbook.Validation;
using Seldavex.PowerTools.Xml;

namespace Seldavex.PowerTools.Workbook.Physical
{
	public sealed class XTableauFile : IDisposable
	{
		/// <summary>
		/// Set by the first Dispose call, so any later call, including the one from the finalizer,
		/// does nothing.
		/// </summary>
		private bool _disposed;

		/// <summary>
		/// A file name in the load options wins over the fileName argument. SourcePlatform falls
		/// back to the enum default when the workbook's value does not parse.
		/// </summary>
		internal XTableauFile(Workbook workbook, PackagedFileCollection packagedFiles, FileVersionInfo versionInfo, TableauFileLoadOptions loadOptions, string fileName)
		{
			Workbook = Guard.AgainstNull(workbook, "workbook");
			PackagedFiles = Guard.AgainstNull(packagedFiles, "packagedFiles");
			Version = WorkbookVersion.FromFileVersionInfo(versionInfo, Workbook.DocumentFormatChangeManifest.FirstOrDefault());
			LoadOptions = loadOptions;
			FileName = loadOptions.FileName ?? fileName;
			SourcePlatform = workbook.SourcePlatform.DefaultParsableValue<SourcePlatform>().GetValueOrDefault();
		}

		[Obfuscation(Exclude = true)] internal TableauFileLoadOptions LoadOptions { get; }

		public string FileName { get; }

		public SourcePlatform SourcePlatform { get; }

		public ITableauFileVersion Version { get; }

		public Workbook Workbook { get; }

		public PackagedFileCollection PackagedFiles { get; }

		/// <summary>
		/// Any packaged file forces Twbx. Otherwise the format used at load time is kept, or Twb if
		/// none was set. For example, a file loaded as Twb with zero packaged files saves as Twb,
		/// but the same file with one packaged file added saves as Twbx.
		/// </summary>
		public TableauFileFormat PreferredSaveFormat => (PackagedFiles.Count <= 0) ? LoadOptions.FileFormat.GetValueOrDefault(TableauFileFormat.Twb) : TableauFileFormat.Twbx;

		public static XTableauFile Create()
		{
			return Create(WorkbookVersion.Latest);
		}

		/// <summary>
		/// Unknown product versions are allowed here so that an empty workbook for any requested
		/// version can be parsed. Missing manifest elements for that version are then added to it.
		/// </summary>
		public static XTableauFile Create(ITableauFileVersion version)
		{
			var workbook = EmptyWorkbookHelper.ForVersion(version);
			var file = XTableauFile.Parse(workbook, new TableauFileLoadOptions() { AllowUnknownProductVersions = true });
			file.Workbook.AddMissingDocumentFormatChangeManifestElements(version.DocumentManifest);
			return file;
		}

		public static XTableauFile Load(string fileName)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");

			// The version is inferred but the type is not. The format found by this check is
			// passed on to the format-specific overload.
			var fileInfo = new TableauFileInfo(fileName, inferType: false, inferVersion: true);
			if (!fileInfo.IsValid)
			{
				throw new ApplicationException("File is not a valid Tableau file. File: " + fileName);
			}
			return Load(fileName, fileInfo.FileFormat);
		}

		public static XTableauFile Load(string fileName, TableauFileFormat format)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");

			var options = new TableauFileLoadOptions { FileFormat = format };
			return Load(fileName, options);
		}

		public static XTableauFile Load(string fileName, TableauFileLoadOptions options)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");

			// Ensure we have an absolute path here, as this might be relative to the current
			// assembly/directory, but we want to allow users to refer to the original
			// file passed in.
			if (!Path.IsPathRooted(fileName))
			{
				fileName = new FileInfo(fileName).FullName;
			}

			var packagedFiles = new List<PackagedFile>();
			var eventName = $"XTableauFile.Load(String). File: {fileName}, Format: {options.FileFormat.ToString().ToUpper()}, AllowUnknown: {options.AllowUnknownProductVersions}";

			Logger.Start(eventName);
			try
			{
				// When no format is given it is guessed from the file extension only. If the guess
				// fails, loading stops with an ArgumentException.
				if (!options.FileFormat.HasValue)
				{
					options.FileFormat = TableauFileFormatHelper.TryGuessByFileExtension(fileName);
					if (!options.FileFormat.HasValue)
					{
						throw new ArgumentException("Unable to determine the workbook format to save as. Please specify the format.", "options");
					}
				}

				string workbookXml = null;
				using (var fileReader = new WorkbookFileReader(fileName, options.FileFormat.Value, options.PackagedFileMode))
				{
					using (var workbookReader = fileReader.ReadWorkbookFile())
					{
						workbookXml = workbookReader.ReadToEnd();
					}

					// Only Twbx carries packaged files, so every other format keeps the empty
					// list.
					if (options.FileFormat == TableauFileFormat.Twbx)
					{
						packagedFiles = fileReader.ReadPackagedFiles();
					}
				}

				return Parse(workbookXml, packagedFiles, options, fileName);
			}
			finally
			{
				Logger.Stop(eventName);
			}
		}

		public static XTableauFile Load(Stream stream, TableauFileLoadOptions options)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			var packagedFiles = new List<PackagedFile>();
			var eventName = $"XTableauFile.Load(Stream). Format: {options.FileFormat.ToString().ToUpper()}, AllowUnknown: {options.AllowUnknownProductVersions}, PackagedFileMode: {options.PackagedFileMode}";

			Logger.Start(eventName);
			try
			{
				// A stream has no extension to guess from, so the caller must set the format.
				if (!options.FileFormat.HasValue)
				{
					throw new ArgumentException("Unable to determine the workbook format to Load as. Please specify the format.", "options");
				}

				string workbookXml = null;
				using (var workbookStreamReader = new WorkbookStreamReader(stream, options.FileFormat.Value, options.PackagedFileMode))
				{
					using (var workbookReader = workbookStreamReader.ReadWorkbookFile())
					{
						workbookXml = workbookReader.ReadToEnd();
					}

					if (options.FileFormat == TableauFileFormat.Twbx)
					{
						packagedFiles = workbookStreamReader.ReadPackagedFiles();
					}
				}

				// No file name is passed, so FileName comes only from options.FileName and is null
				// when that is unset.
				return Parse(workbookXml, packagedFiles, options, null);
			}
			finally
			{
				Logger.Stop(eventName);
			}
		}

		public static XTableauFile Load(TableauFile file)
		{
			if (file == null) throw new ArgumentNullException("file");

			// Pending changes are flushed first so the copy reflects them. Copy clones the
			// workbook and the packaged files, so the result does not share them with the
			// TableauFile.
			file.FlushChanges();
			return file.XFile.Copy();
		}

		private static XTableauFile Parse(string workbookXml, List<PackagedFile> packagedFiles, TableauFileLoadOptions options, string fileName)
		{
			FileVersionInfo versionInfo = null;
			// The XML is read twice. This first pass reads only the version info, so an
			// unsupported version is rejected before the full tree is built.
			using (var reader = workbookXml.OpenXmlReader())
			{
				versionInfo = reader.ParseWorkbookVersionInfo();
			}

			var productVersion = versionInfo.ProductVersion;

			if (!SeldavexXmlSchemaFactory.IsSupportedProductVersion(productVersion) && !options.AllowUnknownProductVersions)
			{
				throw new FeatureNotSupportedException(productVersion.GetProductVersionString(), versionInfo.BuildVersion);
			}

			Workbook wb;
			using (var reader = workbookXml.OpenXmlReader())
			{
				wb = (Workbook)XDocument.Load(reader).Root;
			}
			return new XTableauFile(wb, new PackagedFileCollection(packagedFiles), versionInfo, options, fileName);
		}

		public static XTableauFile Parse(string workbookXml, TableauFileLoadOptions options = default)
		{
			return Parse(workbookXml, new List<PackagedFile>(), options, null);
		}

		internal static XTableauFile Parse(byte[] workbookXmlBytes, Encoding encoding = null, TableauFileLoadOptions options = default(TableauFileLoadOptions))
		{
			if (workbookXmlBytes == null) throw new ArgumentNullException("workbookXmlBytes");
			// A null encoding falls back to UTF-8.
			encoding = encoding ?? Encoding.UTF8;
			return Parse(encoding.GetString(workbookXmlBytes), options);
		}

		public void Save(string fileName)
		{
			Save(fileName, options: default);
		}

		public void Save(string fileName, TableauFileSaveOptions options)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");

			// The format is taken from the options first, then from the extension, and finally
			// from PreferredSaveFormat.
			options.FileName = fileName;
			options.FileFormat = options.FileFormat ?? TableauFileFormatHelper.GuessByFileExtension(fileName, this.PreferredSaveFormat);

			using (var atomicWrite = new AtomicFileWriter(fileName))
			{
				Save(() => atomicWrite.File, options, false);
				// Commit is reached only if Save returns without throwing.
				atomicWrite.Commit();
			}
		}

		public void Save(Stream stream, TableauFileSaveOptions options)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			Save(() => stream, options, false);
		}

		public void Save(Func<Stream> streamFunc, TableauFileSaveOptions options)
		{
			if (streamFunc == null) throw new ArgumentNullException("streamFunc");

			Save(streamFunc, options, false);
		}

		private void Save(Func<Stream> streamFunc, TableauFileSaveOptions options, bool closeStream)
		{
			if (streamFunc == null) throw new ArgumentNullException("streamFunc");

			// Stream and factory callers who leave the format unset get PreferredSaveFormat.
			options.FileFormat = options.FileFormat ?? this.PreferredSaveFormat;

			var eventName = $"XTableauFile.Save(). File: {options.FileName ?? "(Stream)"}, Format: {options.FileFormat.ToString().ToUpper()}, SkipValidation: {options.SkipValidation}";
			Logger.Start(eventName);
			try
			{
				// The writer is chosen from the loaded product and build version. The load-time
				// AllowUnknownProductVersions flag is reused here.
				var writer = WorkbookWriter.Get(this.Version.ProductVersion, this.Version.BuildVersion, this.LoadOptions.AllowUnknownProductVersions);
				writer.ValidationError += e => options.TriggerValidationError(e);

				Stream stream = null;
				try
				{
					writer.Save(this.Workbook, this.PackagedFiles.ToList(),
						() =>
						{
							// The stream is cached, so the factory runs at most once per save even
							// if the writer asks for it several times. A null result throws.
							stream = stream ?? streamFunc();
							if (stream == null)
							{
								throw new ArgumentException("Stream cannot be null.", "streamFunc");
							}
							return stream;
						},
						options);
				}
				finally
				{
					// Every overload in this class passes false, so the stream is never disposed
					// here and stays owned by the caller or the atomic writer.
					if (closeStream && stream != null) stream.Dispose();
				}
			}
			finally
			{
				Logger.Stop(eventName);
			}
		}

		public XTableauFile Copy()
		{
			var workbook = (Workbook)Workbook.Clone();
			var packagedFiles = PackagedFiles.Copy();
			var versionInfo = new FileVersionInfo(this.Version.TableauBuildVersionString(), this.Version.DocumentVersion, this.Workbook.Locale.DefaultNonEmptyValue());
			return new XTableauFile(workbook, packagedFiles, versionInfo, this.LoadOptions, this.FileName);
		}

		public bool Validate(ValidationEventHandler validationHandler = null)
		{
			var writer = WorkbookWriter.Get(this.Version.ProductVersion, this.Version.BuildVersion, this.LoadOptions.AllowUnknownProductVersions);

			bool hasErrors = false;
			// The caller's handler runs before the error is counted. If the handler sets Ignore,
			// that error is left out of the result.
			writer.ValidationError += x =>
			{
				// Call the validation handler
				validationHandler?.Invoke(x);

				// Record errors of severity "error" that were not ignored
				if (x.Result.Severity == TableauValidationSeverity.Error && !x.Ignore)
				{
					// From v2020_2 on, errors whose message contains "_.fcp." do not make the
					// workbook invalid.
					if (this.Version?.ProductVersion >= TableauProductVersion.v2020_2 && x.Result?.Message?.Contains("_.fcp.", StringComparison.Ordinal) == true)
					{
						// Errors on "_.fcp." elements do not count.
					}
					else
					{
						hasErrors = true;
					}
				}
				// Every event, whether warning or error, counted or not, is marked ignored after
				// it has been recorded.
				x.Ignore = true;
			};

			writer.Validate(this);

			// True when no unignored error outside the "_.fcp." exception was reported.
			return !hasErrors;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When called from the finalizer (disposing false), the Workbook is skipped but
		/// PackagedFiles is still disposed.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					Workbook.Dispose();
				}
				PackagedFiles?.Dispose();
				_disposed = true;
			}
		}

		~XTableauFile()
		{
			Dispose(false);
		}

		internal bool IsCompatible(TableauProductVersion version)
		{
			// Either version below the supported minimum makes the file incompatible.
			if (version < SeldavexProductVersionHelper.Minimum || this.Version.ProductVersion < SeldavexProductVersionHelper.Minimum)
				return false;

			// The file must be at least as new as the requested version. For example, a file at
			// v2020_2 checked against any later version returns false.
			if (this.Version.ProductVersion < version)
				return false;

			return true;
		}
	}
}
