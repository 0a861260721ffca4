/*
 * Flags workbook windows whose class is obsolete for the target product version. A static table
 * pairs each obsolete class with the version it became obsolete in and a recommendation; ShouldRun
 * skips the rule below the earliest of those versions. Validate checks every window whose class
 * parses against each table entry and yields errors, while ValidateWindowClass checks a single
 * class without a window name and returns the first match or null.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{
    internal sealed class ObsoleteWindowClassRule : TableauValidationRule
    {
        public override bool ShouldRun(TableauProductVersion version, TableauFileFormat saveFormat)
        {
            // MIN_OBSOLETE_VERSION is the lowest version in the table, so versions older than
            // every entry skip the rule.
            return version >= MIN_OBSOLETE_VERSION;
        }

        public override IEnumerable<TableauValidationResult> Validate(
            TableauProductVersion version,
            Seldavex.PowerTools.Workbook.Physical.Workbook workbook,
            List<PackagedFile> packagedFiles)
        {
            foreach (Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType window in workbook.GetWindows())
            {
                // Windows that give no WindowClass value are skipped.
                WindowClass? windowClass = window.Class.DefaultParsableValue<WindowClass>();
                if (windowClass.HasValue)
                {
                    // The table's classes are all different, so each window yields at most one
                    // result.
                    foreach (ObsoleteWindowClassInfo c in OBSOLETE_CLASSES)
                    {
                        TableauValidationResult tvr = c.Validate(version, windowClass.Value, window.Name.DefaultNonEmptyValue());
                        if (tvr != null)
                            yield return tvr;
                    }
                }
            }
        }

        /// <summary>
        /// Used for a bare class outside a workbook; returns null when the class is not obsolete at
        /// that version.
        /// </summary>
        internal static TableauValidationResult ValidateWindowClass(TableauProductVersion version, WindowClass @class)
        {
            foreach (ObsoleteWindowClassInfo c in OBSOLETE_CLASSES)
            {
                TableauValidationResult tvr = c.Validate(version, @class);
                if (tvr != null)
                    return tvr;
            }

            return null;
        }

        /// <summary>
        /// This field must stay above MIN_OBSOLETE_VERSION: static initializers run in textual
        /// order, and Min would otherwise read a null array.
        /// </summary>
        private static readonly ObsoleteWindowClassInfo[] OBSOLETE_CLASSES = {
            new ObsoleteWindowClassInfo(
                WindowClass.DashboardPane,
                TableauProductVersion.v9_0,
                "Use the " + WindowClass.Schema.GetSeldavexValue() + " window class instead."),
            new ObsoleteWindowClassInfo(
                WindowClass.HiddenWorksheet,
                TableauProductVersion.v9_0,
                "Use the " + WindowClass.Worksheet.GetSeldavexValue() + " window class instead."),
            new ObsoleteWindowClassInfo(
                WindowClass.Schema,
                TableauProductVersion.v9_1,
                "Remove the window.")
        };

        /// <summary>
        /// With entries at v9_0, v9_0 and v9_1 this is v9_0.
        /// </summary>
        private static readonly TableauProductVersion MIN_OBSOLETE_VERSION = OBSOLETE_CLASSES.Min(x => x.ObsoleteVersion);

        private sealed class ObsoleteWindowClassInfo
        {
            public ObsoleteWindowClassInfo(
                WindowClass @class,
                TableauProductVersion obsoleteVersion,
                string recommendation)
            {
                this.Class = @class;
                this.ObsoleteVersion = obsoleteVersion;
                this.Recommendation = recommendation;
            }

            public WindowClass Class { get; }
            public TableauProductVersion ObsoleteVersion { get; }
            public string Recommendation { get; }

            public TableauValidationResult Validate(TableauProductVersion version, WindowClass @class, string windowName = null)
            {
                // Example: Schema checked at v9_0 returns null because its entry starts at v9_1;
                // at v9_1 or later it produces an error.
                if (version < this.ObsoleteVersion)
                    return null;

                if (@class != this.Class)
                    return null;

                // The message names the version being checked, not the version the class became
                // obsolete in.
                string msg = @class.GetSeldavexValue() + " windows are obsolete starting in Tableau " + version.GetDisplayName() + ".";
                if (!string.IsNullOrEmpty(this.Recommendation))
                    msg += " " + this.Recommendation;

                // Without a window name Error is given a null exception, so it builds one from the
                // message; with a name, the message is prefixed with the window name and class.
                return string.IsNullOrEmpty(windowName)
                    ? Error(msg, null)
                    : Error("Window \"" + windowName + "\" uses the " + @class.GetSeldavexValue() + " window class. " + msg);
            }
        }
    }
}
