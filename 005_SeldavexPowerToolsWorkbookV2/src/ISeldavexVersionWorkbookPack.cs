using System.Collections.Generic;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// One workbook saved for several product versions.
    /// </summary>
    public interface ISeldavexVersionWorkbookPack
    {
        string BaseFileName { get; }

        IWorkbookFile? this[TableauProductVersion version] { get; }

        void Add(IWorkbookFile workbook);

        IWorkbookFile? ForLatestSupportedVersion(TableauProductVersion preferredVersion);

        bool HasVersion(TableauProductVersion version);

        void Remove(TableauProductVersion version);

        void Remove(IWorkbookFile workbook);

        IEnumerable<SeldavexVersionWorkbookFileName> GeneratePackFileNames();
    }
}
