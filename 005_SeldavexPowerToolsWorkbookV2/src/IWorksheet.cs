using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IWorksheet : ISheet
    {
        IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType> RawWorksheets { get; }

        IWorksheetDataSourceCollection DataSources { get; }

        IAnnotationCollection Annotations { get; }

        IFormattedText Caption { get; }

        IWorksheetAnalysis Analysis { get; }

        IWorksheetFieldInstanceCollection RowsShelf { get; }

        IWorksheetFieldInstanceCollection ColumnsShelf { get; }
    }
}
