/*
 * Reports an error for each data source referenced by a worksheet whose names match no data source
 * declared at workbook level. Missing worksheet or data-source elements are skipped at each level.
 * The rule does not override ShouldRun, so it runs for every version and save format.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Versioning;

using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.Validation
{
    internal class WorksheetDataSourceHasCorrespondingWorkbookDataSource : TableauValidationRule
    {
        public override IEnumerable<TableauValidationResult> Validate(
            TableauProductVersion version,
            Seldavex.PowerTools.Workbook.Physical.Workbook workbook,
            List<PackagedFile> packagedFiles)
        {
            if (workbook.Worksheets != null)
            {
                foreach (Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType wsx in workbook.Worksheets)
                {
                    if (wsx.Worksheet != null)
                    {
                        foreach (Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType ws in wsx.Worksheet)
                        {
                            foreach (DataSourceLocalType dsLoc in ws.GetDataSources())
                            {
                                IEnumerable<string> dsNames = dsLoc.Name.NonEmptyAttributeValues();
                                // Starting empty means a workbook with no data-sources element
                                // reports every referenced data source as missing.
                                IEnumerable<DataSourceLocalType> dsMatches = Enumerable.Empty<DataSourceLocalType>();
                                
                                if (workbook.DataSources != null)
                                {
                                    // A match on any one of the reference's names counts; the
                                    // query is lazy and runs when it is counted.
                                    dsMatches = workbook.DataSources
                                        .SelectMany(dses => dsNames.SelectMany(dsName => dses.FindAllByName(dsName)));
                                }

                                // A reference with no non-empty name finds no matches and is
                                // reported as missing.
                                if (dsMatches.Count() < 1)
                                    yield return Error("/workbook/worksheets/worksheet/table/view/datasources/datasource doesn't have a corresponding /workbook/datasources/datasource. Worksheet: " + ws.Name.DefaultNonEmptyValue() + ", Missing Data Source: " + dsLoc.Name.DefaultNonEmptyValue());
                            }
                        }
                    }
                }
            }
        }
    }
}
