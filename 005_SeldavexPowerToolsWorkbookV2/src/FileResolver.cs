/*
 * Turns a file name into a path on disk for a packaged container. Packaged entries whose name
 * matches under PathComparer are checked in order. A temp-file or physical-file source returns its
 * path, and zip-entry and in-memory sources are skipped. If nothing resolves, the name is combined
 * with the container file's folder and accepted only if it stays inside that folder and exists;
 * otherwise null.
 */
using System;
using System.IO;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal sealed class FileResolver : IFileResolver
    {
        private readonly IPackagedFileContainer _container;

        public FileResolver(IPackagedFileContainer container)
        {
            _container = container;
        }

        public string Resolve(string fileName)
        {
            foreach (var packagedFile in _container.PackagedFiles)
            {
                if (PathComparer.Default.Equals(packagedFile.Name, fileName))
                {
                    if (packagedFile.Content is TempFileContentSource c1)
                    {
                        return c1.TempFile.FullName;
                    }
                    else if (packagedFile.Content is ZipStreamEntryContentSource
                        || packagedFile.Content is ZipFileEntryContentSource
                        || packagedFile.Content is MemoryFileContentSource)
                    {
                        // Skipping moves on to later entries with the same name, and past them to
                        // the folder-based lookup below.
                        continue;
                    }
                    else if (packagedFile.Content is PhysicalFileContentSource c2)
                    {
                        return c2.FileName;
                    }
                }
            }
            if (_container.FileName != null)
            {
                var baseFolder = Path.GetDirectoryName(_container.FileName);
                var newPath = Path.Combine(baseFolder, fileName);
                // For example, base /data with ../x.csv, or with an absolute name that
                // Path.Combine keeps as is, lands outside /data and is rejected even if the file
                // exists.
                if (IsInsideFolder(baseFolder, newPath) && File.Exists(newPath))
                {
                    return newPath;
                }
            }
            return null;
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // An empty directory name means the container file has no folder part, so the current
            // directory serves as the base.
            var fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            var relative = Path.GetRelativePath(fullBase, Path.GetFullPath(path));
            // "." is the folder itself and ".." its parent. A rooted result means a different
            // root, and a leading ".." segment with either separator means the path escapes the
            // base.
            return relative != "."
                && relative != ".."
                && !Path.IsPathRooted(relative)
                && !relative.StartsWith(".." + Path.DirectorySeparatorChar, StringComparison.Ordinal)
                && !relative.StartsWith(".." + Path.AltDirectorySeparatorChar, StringComparison.Ordinal);
        }
    }
}
