using System.Collections.Generic;
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A worksheet, dashboard or storyboard of a workbook.
    /// </summary>
    public interface ISheet
    {
        IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType> RawWindows { get; }

        string Name { get; }

        Color TabColor { get; set; }

        SheetType SheetType { get; }

        bool IsHidden { get; set; }

        bool CanHideOrShow { get; }

        IWorkbookFile ParentWorkbookFile { get; }

        IFormattedText Title { get; }

        IThumbnail GetThumbnail();
    }
}
