/*
 * Validation rule for workbook data sources: each non-empty name of each column must be wrapped in
 * square brackets. The rule walks datasources sections, data sources and columns, skipping null
 * collections, and lazily yields one error per failing name with the data source and column named
 * in the message.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{
    internal class ColumnNameFormat : TableauValidationRule
    {
        public override IEnumerable<TableauValidationResult> Validate(TableauProductVersion version, Physical.Workbook workbook, List<PackagedFile> packagedFiles)
        {
            if (workbook.DataSources != null)
            {
                foreach (WorkbookDataSources datasourcesSection in workbook.DataSources)
                {
                    if (datasourcesSection.DataSource != null)
                    {
                        foreach (WorkbookDataSources.DataSourceLocalType datasourceItem in datasourcesSection.DataSource)
                        {
                            if (datasourceItem.Column != null)
                            {
                                foreach (Physical.Column column in datasourceItem.Column)
                                {
                                    // Only non-empty name values are checked, so a missing name
                                    // produces no error.
                                    foreach (string columnName in column.Name.NonEmptyAttributeValues())
                                    {
                                        // Both ends are checked with ordinal comparison: "[Sales]"
                                        // passes, while "Sales", "[Sales" and "Sales]" each fail.
                                        if (!(columnName.StartsWith("[", StringComparison.Ordinal) && columnName.EndsWith("]", StringComparison.Ordinal)))
                                        {
                                                yield return Error(string.Format("/workbook/datasources/datasource/column/@name is invalid. Data Source: {0}, Column: {1}", datasourceItem.Name.DefaultNonEmptyValue(), columnName)); ;
                                            }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
