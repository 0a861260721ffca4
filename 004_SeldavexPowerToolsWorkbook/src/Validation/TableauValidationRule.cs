/*
 * Base for workbook validation rules: subclasses yield results from Validate, may override
 * ShouldRun to opt out by version or save format, which by default runs always, and build results
 * through Warning and Error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{
    internal abstract class TableauValidationRule
    {
        public abstract IEnumerable<TableauValidationResult> Validate(
            TableauProductVersion version,
            Seldavex.PowerTools.Workbook.Physical.Workbook workbook,
            List<PackagedFile> packagedFiles);

        [SuppressMessage("ReSharper", "UnusedParameter.Global", Justification = "Subclasses may choose to have version-sensitive checks.")]
        public virtual bool ShouldRun(TableauProductVersion version, TableauFileFormat saveFormat)
        {
            return true;
        }

        protected static TableauValidationResult Warning(string message, Exception exception = null)
        {
            // A warning keeps a null exception when none is given.
            return new TableauValidationResult(TableauValidationSeverity.Warning, message, exception);
        }

        protected static TableauValidationResult Error(string message, Exception exception = null)
        {
            // An error always carries an exception: when none is passed, a
            // TableauValidationException holding the message is made.
            if (exception == null)
            {
                exception = new TableauValidationException(message);
            }
            return new TableauValidationResult(TableauValidationSeverity.Error, message, exception);
        }
    }
}
