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

        IWorkbookFile? this[SeldavexProductVersion version] { get; }

        void Add(IWorkbookFile workbook);

        IWorkbookFile? ForLatestSupportedVersion(SeldavexProductVersion preferredVersion);

        bool HasVersion(SeldavexProductVersion version);

        void Remove(SeldavexProductVersion version);

        void Remove(IWorkbookFile workbook);

        IEnumerable<SeldavexVersionWorkbookFileName> GeneratePackFileNames();
    }
}
