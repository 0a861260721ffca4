/*
 * Adds the files a workbook refers to into the workbook package. PackageFiles stores the workbook
 * and search paths for the length of one call. It caches the existing packaged files by name and
 * adds the workbook's own folder to the search paths. It then runs three passes: data source
 * files, dashboard images and background images. Each pass sends every file reference it finds to
 * PackageFile. That method looks for the file in the search paths, registers a new PackagedFile
 * under Data or Image, and returns the new relative name, which the pass writes back into the
 * reference. All state is cleared in finally, so the instance can be used again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Collects data about used data sources and packages their files with the workbook.
    /// </summary>
    internal class WorkbookPackager
    {
        private const string DATA_DIR = "Data";
        private const string IMAGE_DIR = "Image";

        /// <summary>
        /// The keys are either existing packaged names or the original references of files added
        /// during this call. They are compared with PathComparer.Default.
        /// </summary>
        private readonly Dictionary<string, PackagedFile> _packagedFiles;
        private TableauFile _tableauFile = null!;
        private IList<string> _searchPaths = null!;

        public WorkbookPackager()
        {
            _packagedFiles = new Dictionary<string, PackagedFile>(PathComparer.Default);
        }

        public void PackageFiles(TableauFile tableauFile, IList<string>? searchPaths = null)
        {
            if (tableauFile == null)
            {
                throw new ArgumentNullException(nameof(tableauFile));
            }

            Logger.Information("Workbook packaging start");
            try
            {
                _tableauFile = tableauFile;
                // When a list is passed in, that same list receives the paths added below.
                _searchPaths = searchPaths ?? new List<string>();

                // Cache paths to the packaged files for quick lookup
                foreach (PackagedFile packagedFile in tableauFile.PackagedFiles)
                {
                    // If two packaged files have names that compare as equal, Dictionary.Add
                    // throws here.
                    _packagedFiles.Add(packagedFile.Name, packagedFile);
                }

                // For example, "C:\Reports\Sales.twbx" gives "C:\Reports". The FileName check
                // below keeps this from running for a workbook that has no file name.
                string pathToPackagedFiles = Path.GetDirectoryName(_tableauFile.FileName)!;
                if (_tableauFile.FileName != null && !_searchPaths.Contains(pathToPackagedFiles, PathComparer.Default))
                {
                    _searchPaths.Add(pathToPackagedFiles);
                }

                PackageDataSourceFiles();
                PackageImageFiles();
                PackageBackgroundFiles();
            }
            finally
            {
                _tableauFile = null!;
                _searchPaths = null!;
                // Without this clear, the next call would throw when it adds the same names again
                // at the caching step.
                _packagedFiles.Clear();
                Logger.Information("Workbook packaging end");
            }
        }

        private void PackageDataSourceFiles()
        {
            Logger.Information("Packaging data sources");
            foreach (DataSource dataSource in _tableauFile.DataSources)
            {
                // An extract takes priority over the connection's own file; only one of the two is
                // packaged.
                if (dataSource.UsesDataExtract)
                {
                    // Skips empty names and files already listed in XFile.PackagedFiles.
                    if (!string.IsNullOrEmpty(dataSource.Extract!.FileName) && !_tableauFile.XFile.PackagedFiles.Contains(dataSource.Extract.FileName))
                    {
                        string newFileName = PackageFile(dataSource.Extract.FileName, DATA_DIR);
                        dataSource.Extract.FileName = newFileName;
                    }
                }
                else if (dataSource.Connection is IFileBasedConnection fileConnection)
                {
                    if (!string.IsNullOrEmpty(fileConnection.FileName) && !_tableauFile.XFile.PackagedFiles.Contains(fileConnection.FileName))
                    {
                        string newFileName = PackageFile(fileConnection.FileName, DATA_DIR);
                        fileConnection.FileName = newFileName;
                    }
                }
                else if (dataSource.Connection is IDirectoryBasedConnection directoryConnection)
                {
                    for (int i = 0; i < directoryConnection.FileNames.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(directoryConnection.FileNames[i]) &&
                            !_tableauFile.XFile.PackagedFiles.Contains(directoryConnection.FileNames[i]))
                        {
                            string newFileName = PackageFile(directoryConnection.FileNames[i], DATA_DIR);

                            // Passes only the last name part of the original path and of the
                            // returned path to ReplaceFileName.
                            directoryConnection.ReplaceFileName(Path.GetFileName(directoryConnection.FileNames[i]), Path.GetFileName(newFileName));
                        }
                    }
                }
            }
        }

        private void PackageImageFiles()
        {
            Logger.Information("Packaging image files");
            foreach (var image in _tableauFile.Dashboards.SelectMany(db =>
                db.Items.EnumerateAll().OfType<ImageItem>().Where(img => img.SourcePath is not null)))
            {
                // Skips an image whose SourcePath exactly matches the name of a packaged file,
                // using an ordinal string comparison.
                if (_tableauFile.PackagedFiles.All(pf => pf.Name != image.SourcePath))
                {
                    string newFileName = PackageFile(image.SourcePath!, IMAGE_DIR);
                    image.SourcePath = newFileName;
                }
            }
        }

        private void PackageBackgroundFiles()
        {
            Logger.Information("Packaging background files");
            if (_tableauFile.XFile.Workbook.DataSources != null)
            {
                foreach (var wbDatasource in _tableauFile.XFile.Workbook.DataSources)
                {
                    if (wbDatasource.DataSource != null)
                    {
                        // Only mapped images that have at least one non-empty expression value
                        // starting with "file:" are handled.
                        foreach (var img in wbDatasource.DataSource.SelectMany(ds => ds.GetMappedImages()).Where(img => img.Expression != null && img.Expression.NonEmptyAttributeValues().Any(expr => expr.StartsWith("file:", StringComparison.Ordinal))))
                        {
                            foreach (var expr in img.Expression)
                            {
                                string value = expr.Value;
                                if (!string.IsNullOrEmpty(value) && value.StartsWith("file:", StringComparison.Ordinal))
                                {
                                    string fileName = value.Remove(0, "file:".Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Replace("%20", " ", StringComparison.Ordinal);
                                    string newFileName = PackageFile(fileName, IMAGE_DIR);
                                    if (Path.IsPathRooted(newFileName))
                                    {
                                        expr.Value = "file:///" + newFileName;
                                    }
                                    else
                                    {
                                        expr.Value = "file:" + newFileName;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private string PackageFile(string fileName, string directoryStart)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (directoryStart == null)
            {
                throw new ArgumentNullException(nameof(directoryStart));
            }

            // Check the cache of packaged files
            if (_packagedFiles.TryGetValue(fileName, out PackagedFile? packagedFile))
            {
                return packagedFile.Name;
            }

            try
            {
                // Each file gets its own random subfolder, for example Data\<random>\sales.csv.
                // Two files named sales.csv from different folders therefore get different package
                // paths.
                string packageAt = Path.Combine(directoryStart, Path.GetRandomFileName(), Path.GetFileName(fileName));
                string fileNameOnly = "";
                if (Path.IsPathRooted(fileName))
                {
                    fileNameOnly = Path.GetFileName(fileName);
                    // The file's own folder goes to the front of the search paths, so it is tried
                    // first. For "C:\Img\logo.png", "C:\Img\" is inserted and "logo.png" is
                    // searched for. The inserted path stays for the rest of this call.
                    _searchPaths.Insert(0, fileName.Substring(0, fileName.Length - fileNameOnly.Length));
                }
                else
                {
                    // A relative name is joined to each search path as it is, so its subfolders
                    // are kept.
                    fileNameOnly = fileName;
                }

                // The first search path that holds the file wins. Empty entries are skipped.
                foreach (string searchPath in _searchPaths)
                {
                    if (!string.IsNullOrEmpty(searchPath))
                    {
                        string fullPath = Path.Combine(searchPath, fileNameOnly);
                        if (File.Exists(fullPath))
                        {
                            Logger.Information("Packaging file: {0}. Packing at {1}", fullPath, packageAt);
                            // The content is read later from fullPath on disk.
                            packagedFile = new PackagedFile(packageAt, new PhysicalFileContentSource(fullPath));
                            // The new file is cached under its original reference and added to the
                            // workbook's packaged files.
                            _packagedFiles.Add(fileName, packagedFile);
                            _tableauFile.XFile.PackagedFiles.Add(packagedFile);
                            return packageAt;
                        }
                        else
                        {
                            Logger.Information("Packaging file: {0} failed. File not found", fullPath);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so packaging goes on with the next
                // reference.
                Logger.Error(e, "Packaging file: {0} failed.", fileName);
            }

            // This is reached when the file is not found or an error occurs. The original name is
            // returned, so the caller writes back an unchanged reference.
            return fileName;
        }
    }
}
