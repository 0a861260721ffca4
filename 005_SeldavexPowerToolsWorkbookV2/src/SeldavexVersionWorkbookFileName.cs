/*
 * Builds and parses versioned workbook file names of the form base-version.ext. Generate appends a
 * dash, the product version string with dots turned to underscores, and an extension.
 * ParseBaseFileName cuts at the last dash in the file-name part to recover the base. The two
 * round-trip when the base keeps its directory and the version string holds no dash.
 */
using System.IO;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.V2
{
    public struct SeldavexVersionWorkbookFileName
    {
        public string FileName { get; }
        public IWorkbookFile Workbook { get; }
        private SeldavexVersionWorkbookFileName(string filename, IWorkbookFile workbook)
        {
            this.FileName = filename;
            this.Workbook = workbook;
        }
        public string ParseBaseFileName()
        {
            if (string.IsNullOrWhiteSpace(this.FileName))
            {
                return this.FileName;
            }

            var dashIndex = this.FileName.LastIndexOf('-');
            // A dash inside a directory name is ignored. For out-1/report.twbx the dash at index 3
            // lies before the separator at index 5, so the name is treated as unversioned and
            // gives out-1/report.
            if (dashIndex < this.FileName.LastIndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }))
            {
                dashIndex = -1;
            }
            return dashIndex < 0
                ? Path.Combine(Path.GetDirectoryName(this.FileName)!, Path.GetFileNameWithoutExtension(this.FileName))
                : this.FileName[0..dashIndex];
        }
        public static SeldavexVersionWorkbookFileName RawFromWorkbook(IWorkbookFile workbook)
        {
            return new SeldavexVersionWorkbookFileName(workbook.FileName!, workbook);
        }
        public static SeldavexVersionWorkbookFileName Generate(
            IWorkbookFile workbook,
            string baseFileName
        )
        {
            string extension;
            if (!string.IsNullOrWhiteSpace(workbook.FileName))
            {
                extension = Path.GetExtension(workbook.FileName);
            }
            else
            {
                // With no existing file name, the extension comes from the workbook's preferred
                // format instead of being copied.
                extension = workbook.GetPreferredFormat().GetFileExtension();
            }
            var tabVersion = workbook.Version.ProductVersion;
            return new SeldavexVersionWorkbookFileName(baseFileName + "-" + SeldavexProductVersionHelper.GetProductVersionString(tabVersion).Replace('.', '_') + extension, workbook);
        }
    }
}
