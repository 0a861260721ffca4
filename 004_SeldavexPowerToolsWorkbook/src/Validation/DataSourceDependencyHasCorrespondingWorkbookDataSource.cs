/*
 * Validation rule that each worksheet's datasource-dependencies entry names a data source declared
 * in the workbook's datasources section. For each dependency it gathers the data sources whose
 * name matches any of its non-empty data source names, and yields an error naming the worksheet
 * and the missing data source when none match.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{

    internal class DataSourceDependencyHasCorrespondingWorkbookDataSource : TableauValidationRule
    {
        public override IEnumerable<TableauValidationResult> Validate(TableauProductVersion version, Physical.Workbook workbook, List<PackagedFile> packagedFiles)
        {
            foreach (Physical.Workbook.WorksheetsLocalType.WorksheetLocalType worksheet in workbook.GetWorksheets())
            {
                foreach (DataSourceDependencies datasourceDependency in worksheet.GetDataSourceDependencies())
                {
                    // Starts empty so that a workbook without a datasources section counts as
                    // having no match.
                    var foundDependency = Enumerable.Empty<WorkbookDataSources.DataSourceLocalType>();
                    if (workbook.DataSources != null)
                    {
                        foundDependency = datasourceDependency.DataSource.NonEmptyAttributeValues().SelectMany(dsName =>
                            workbook.DataSources.SelectMany(dses => dses.FindAllByName(dsName))
                        );
                    }

                    // An entry whose untyped content is empty is never reported, even when no data
                    // source matches it.
                    if (foundDependency.Count() < 1 && !datasourceDependency.Untyped.IsEmpty)
                    {
                        yield return Error(string.Format("/workbook/worksheets/worksheet/table/view/datasource-dependencies doesn't have a corresponding /workbook/datasources/datasource. Worksheet: {0}, Missing Data Source: {1}", worksheet.Name.DefaultNonEmptyValue(), datasourceDependency.DataSource.DefaultNonEmptyValue()));
                    }
                }
            }
        }
    }
}
