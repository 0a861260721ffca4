/*
 * Warns about dashboard and worksheet windows whose name matches no dashboard or worksheet in the
 * workbook. Names from both sheet kinds are gathered into one set, then each window whose class is
 * Dashboard or Worksheet is checked against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{
    internal sealed class WindowMissingDashboardOrWorksheetRule : TableauValidationRule
    {
        public override bool ShouldRun(TableauProductVersion version, TableauFileFormat saveFormat)
        {
            return true;
        }

        public override IEnumerable<TableauValidationResult> Validate(
            TableauProductVersion version,
            Seldavex.PowerTools.Workbook.Physical.Workbook workbook,
            List<PackagedFile> packagedFiles)
        {
            var windows = workbook.GetWindows().ToList();
            // Sheet names are compared case-sensitively, while window classes below are matched
            // ignoring case.
            var sheets = new HashSet<string>(
                workbook.GetDashboards()
                    .SelectMany(x => x.Name.NonEmptyAttributeValues().Distinct()),
                SeldavexConstants.CaseSensitiveStringComparer);
            // UnionWith uses the set's case-sensitive comparer for the worksheet names too.
            sheets.UnionWith(workbook.GetWorksheets().SelectMany(w => w.Name.NonEmptyAttributeValues()).Distinct());

            foreach (Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType window in windows)
            {
                // check only window classes that "require" sheet existance
                if (window.Class.NonEmptyAttributeValues().Any(cls => SHEET_WINDOW_CLASSES.Contains(cls, SeldavexConstants.CaseInsensitiveStringComparer)))
                {
                    // A window passes if any one of its non-empty names is a sheet; a window with
                    // no non-empty name always gets the warning.
                    if (!window.Name.NonEmptyAttributeValues().Any(name => sheets.Contains(name)))
                    {
                        yield return Warning("No dashboard or worksheet found for " + window.Name.DefaultNonEmptyValue() + ". Tableau v9.1 and above expects windows to have corresponding sheets.");
                    }
                }
            }
        }

        private static readonly string[] SHEET_WINDOW_CLASSES = {
            WindowClass.Dashboard.GetSeldavexValue(),
            WindowClass.Worksheet.GetSeldavexValue()
        };
    }
}
