using System.Collections.Generic;
using Seldavex.PowerTools.Versioning;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// The analysis settings of a worksheet, over its worksheet markup.
    /// </summary>
    internal class WorksheetAnalysis : IWorksheetAnalysis
    {
        public WorksheetAnalysis(IEnumerable<WorksheetLocalType> worksheetFfsXmlSet, TableauProductVersion productVersion)
        {
            Raw = worksheetFfsXmlSet.AgainstNull(nameof(worksheetFfsXmlSet));
            ProductVersion = productVersion;
        }

        public IEnumerable<WorksheetLocalType> Raw { get; }

        public TableauProductVersion ProductVersion { get; }
    }
}
