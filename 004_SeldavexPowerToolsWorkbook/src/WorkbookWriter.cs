/*
 * Prepares a workbook model for output and writes it either as a plain workbook file or as a
 * packaged zip. Save and the public Validate apply the same preparation to a clone rather than to
 * the caller's workbook. ProcessWorkbook stamps the document version and two header comments on
 * the clone and prunes empty entries. The clone is then checked by the schema validator and the
 * Rules array, and only after that is the output stream requested. Subclasses supply
 * ProductVersion, which drives the version stamp, which rules run and whether validation happens
 * at all; Get picks the subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using Seldavex.PowerTools.Workbook.Validation;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    internal abstract class WorkbookWriter
    {
        /// <summary>
        /// Build string used only when the workbook has no build comment yet.
        /// </summary>
        private readonly string _buildVersion;

        protected WorkbookWriter(string buildVersion)
        {
            _buildVersion = buildVersion;
        }

        protected string ProductVersionString => SeldavexProductVersionHelper.GetProductVersionString(ProductVersion);

        /// <summary>
        /// Unknown skips the version stamp in ProcessWorkbook, and values below Minimum skip
        /// validation entirely.
        /// </summary>
        protected abstract TableauProductVersion ProductVersion { get; }

        /// <summary>
        /// Raised once for each validation result that is not already ignored for ProductVersion; a
        /// handler can set Ignore on the args to keep an error from failing the save.
        /// </summary>
        public event ValidationEventHandler ValidationError;

        protected virtual void ProcessWorkbook(Physical.Workbook workbook)
        {
            // The version attribute is rewritten only when the product version is known and maps
            // to a known document version; otherwise the workbook keeps whatever it had.
            if (ProductVersion != TableauProductVersion.Unknown)
            {
                TableauDocumentVersion documentVersion = TableauDocumentVersionHelper.FromTableauProductVersion(ProductVersion);
                if (documentVersion != TableauDocumentVersion.Unknown)
                {
                    workbook.Version.SetAllOrCreateSingle(documentVersion.GetTableauDocumentVersion());
                }
            }

            // The API comment is inserted first and the build comment after it, so when both are
            // new the build comment ends up as the very first node.
            UpsertApiVersionComment(workbook);
            EnsureTableauBuildComment(workbook);

            if (workbook.Actions != null)
            {
                // ToList snapshots the entries so removing from the live collection does not break
                // the loop. An entry counts as empty only when it has no attributes and no child
                // elements; text content alone does not keep it.
                foreach (var item in workbook.Actions.ToList())
                {
                    if (!item.Untyped.Attributes().Any() && !item.Untyped.Elements().Any())
                    {
                        workbook.Actions.Remove(item);
                    }
                }
            }

            if (workbook.Dashboards != null)
            {
                foreach (var item in workbook.Dashboards.ToList())
                {
                    if (!item.Untyped.Attributes().Any() && !item.Untyped.Elements().Any())
                    {
                        workbook.Dashboards.Remove(item);
                    }
                }
            }

            if (workbook.MapSources != null)
            {
                foreach (var item in workbook.MapSources.ToList())
                {
                    if (!item.Untyped.Attributes().Any() && !item.Untyped.Elements().Any())
                    {
                        workbook.MapSources.Remove(item);
                    }
                }
            }

            if (workbook.External != null)
            {
                foreach (var item in workbook.External.ToList())
                {
                    // Shapes are pruned before the parent check, so an external entry whose only
                    // children were empty shapes is itself removed in the same pass.
                    if (item.Shapes != null)
                    {
                        foreach (var shape in item.Shapes.ToList())
                        {
                            if (!shape.Untyped.Attributes().Any() && !shape.Untyped.Elements().Any())
                            {
                                item.Shapes.Remove(shape);
                            }
                        }
                    }

                    if (!item.Untyped.Attributes().Any() && !item.Untyped.Elements().Any())
                    {
                        workbook.External.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Return true if the result is ignored for this version or the event args set ignore = true, else false
        /// </summary>
        private bool TriggerValidationErrorEvent(TableauValidationResult result)
        {
            // Results ignored for this version return before the event, so subscribers never see
            // them.
            if (TableauValidationResult.ShouldIgnore(result, ProductVersion))
            {
                return true;
            }

            if (ValidationError != null)
            {
                var eventArgs = new ValidationEventArgs(result);
                // Every handler gets the same args object, so whatever Ignore value the handlers
                // leave behind decides the outcome.
                ValidationError(eventArgs);
                return eventArgs.Ignore;
            }
                
            return false;
        }
        
        /// <summary>
        /// The leading space and prefix must stay in step with the StartsWith check in
        /// UpsertApiVersionComment, or each save would add another comment instead of updating the
        /// old one.
        /// </summary>
        public static string GetApiVersionComment() => $" Tableau.PowerTools.Workbook {typeof(WorkbookSdk).Assembly.GetName().Version.ToString()} ";

        private static void UpsertApiVersionComment(Physical.Workbook workbook)
        {
            // Only direct child nodes of the root are searched, and only the first matching
            // comment is updated.
            XComment comment = workbook.Untyped.Nodes().OfType<XComment>().FirstOrDefault(x => x.Value.StartsWith(" Tableau.PowerTools.Workbook", StringComparison.Ordinal));

            string commentValue = GetApiVersionComment();
            if (comment != null)
            {
                comment.Value = commentValue;
            }
            else
            {
                workbook.Untyped.AddFirst(new XComment(commentValue));
            }
        }

        private void EnsureTableauBuildComment(Physical.Workbook workbook)
        {
            // Any root-level comment containing lowercase build anywhere in its text counts as
            // present, so an existing build comment is never replaced with _buildVersion.
            if (workbook.Untyped.Nodes().OfType<XComment>().FirstOrDefault(x => x.Value.Contains("build", StringComparison.Ordinal)) == null)
            {
                workbook.Untyped.AddFirst(
                    new XComment($" build {_buildVersion} "));
            }
        }

        private void Write(Stream stream, Physical.Workbook wb)
        {
            using (var writer = SeldavexFileHelpers.OpenXmlWriter(stream, false))
            {                
                wb.Save(writer);
            }                
        }

        public void Save(Physical.Workbook wb, List<PackagedFile> packagedFiles, Func<Stream> stream, TableauFileSaveOptions options)
        {
            // FileFormat must be set; reading Value on an empty nullable throws before any work is
            // done.
            TableauFileFormat fileFormat = options.FileFormat.Value;

            var clone = (Physical.Workbook)wb.Clone();
            ProcessWorkbook(clone);

            if (!options.SkipValidation)
            {
                Validate(clone, packagedFiles, fileFormat);
            }

            // The output stream is requested only here, after validation, so a workbook that fails
            // validation never opens it. An unsupported format is rejected only after processing
            // and validation have run.
            switch (fileFormat)
            {
                case TableauFileFormat.Twb:
                    Write(stream(), clone);
                    return;

                case TableauFileFormat.Twbx:
                    using (var zip = ZipFileHelper.CreateZipFile())
                    {
                        // For example, a file name of Sales.twbx gives the entry Sales.twb, and a
                        // blank name gives Workbook.twb.
                        string twbName = string.IsNullOrWhiteSpace(options.FileName) ? "Workbook" : Path.GetFileNameWithoutExtension(options.FileName);
                        zip.AddEntry(twbName + ".twb", (_, entryStream) => Write(entryStream, clone));
                        zip.AddPackagedFiles(packagedFiles);
                        zip.Save(stream());
                    }
                    break;

                default:
                    throw new ArgumentException("Specified save format is not supported. Format: " + options.FileFormat);
            }
        }

        public void Validate(Physical.XTableauFile xfile)
        {
            // Runs the same processing as Save so that validation sees what would be written; the
            // file's preferred save format decides which rules run.
            var clone = (Physical.Workbook)xfile.Workbook.Clone();
            ProcessWorkbook(clone);
            Validate(clone, xfile.PackagedFiles.ToList(), xfile.PreferredSaveFormat);
        }

        /// <summary>
        /// The workbook rules joined to the schema check; each runs only where its ShouldRun
        /// allows.
        /// </summary>
        private static readonly TableauValidationRule[] Rules =
        {
            new ColumnNameFormat(),
            new WorksheetDataSourceHasCorrespondingWorkbookDataSource(),
            new DataSourceDependencyHasCorrespondingWorkbookDataSource(),
            new WindowMissingDashboardOrWorksheetRule(),
            new ObsoleteWindowClassRule(),
        };

        private void Validate(Physical.Workbook workbook, List<PackagedFile> packagedFiles, TableauFileFormat saveFormat)
        {
            if (ProductVersion < SeldavexProductVersionHelper.Minimum)
            {
                // The API only supports validating our corpus of versions and later
                return;
            }

            // Any time we find a validation error, if it doesn't match one we want to ignore, we want to save and rethrow.
            Exception firstNonIgnoreError = null;
            bool errorsOtherThanIgnore = false;

            // Schema results come first, then the results of each applicable rule in array order;
            // the sequence is lazy, so each rule runs when the loop reaches it.
            var results = global::Seldavex.PowerTools.Workbook.Validation.WorkbookValidator.Validate(workbook, ProductVersion)
                .Concat(Rules.Where(rule => rule.ShouldRun(ProductVersion, saveFormat))
                    .SelectMany(rule => rule.Validate(ProductVersion, workbook, packagedFiles)));
            foreach (var result in results)
            {
                // Ignore applies based on Error level. No need to handle differently for errors vs warnings for now.
                bool ignore = TriggerValidationErrorEvent(result);
                // Warnings never fail validation; they are only raised and logged. Every result is
                // logged, ignored ones included.
                if (result.Severity == TableauValidationSeverity.Error && !ignore)
                {
                    errorsOtherThanIgnore = true;
                    if (firstNonIgnoreError is null)
                    {
                        // Only the first unignored error is kept, and it becomes the inner
                        // exception; the loop still runs to the end so subscribers see every
                        // result.
                        firstNonIgnoreError = (result.Exception != null) 
                            ? result.Exception
                            : new TableauValidationException(result.Message);
                    }
                }

                Logger.Information("Validation error (custom). Severity: {0}, Ignored: {1}, Message: {2}", result.Severity, ignore, result.Message);
            }

            if (errorsOtherThanIgnore)
            {
                // Throw for legacy support and to have save cleanup on error.
                throw new TableauValidationException("Workbook failed validation. Handle the SaveOptions.ValidationError event for details on all errors that occurred.", firstNonIgnoreError);
            }
        }

        public static WorkbookWriter Get(TableauProductVersion productVersion, string buildVersion, bool allowUnknownProductVersions)
        {
            // Versions below Minimum are rejected unless the caller allows them, in which case the
            // legacy writer is used; versions at or above Minimum get the generic writer.
            if (!allowUnknownProductVersions && productVersion < SeldavexProductVersionHelper.Minimum)
                throw new FeatureNotSupportedException(SeldavexProductVersionHelper.GetProductVersionString(productVersion), buildVersion);

            if (productVersion < SeldavexProductVersionHelper.Minimum)
                return new SeldavexLegacyWorkbookWriter(buildVersion);

            return new GenericWorkbookWriter(productVersion, buildVersion);
        }
    }
}
