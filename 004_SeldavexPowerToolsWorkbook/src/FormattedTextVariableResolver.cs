/*
 * Replaces variable tags in formatted text with values for one sheet. Built-in tags map to fixed
 * strings, to the sheet name, or to lazily computed values: the workbook file name, the Windows
 * user name and the caption of the worksheet's data connection. Any other tag is parsed as a field
 * or parameter reference and rewritten into a `<Caption.Caption>` form. Tags that match nothing
 * are left as they are. The lazy values are computed at most once per resolver and reused by every
 * Resolve call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook
{
    internal class FormattedTextVariableResolver
    {
        private readonly Sheet _sheet;
        /// <summary>
        /// Built on first use only. A value factory that throws leaves the Lazy holding that
        /// exception, and Resolve catches it each time the value is read.
        /// </summary>
        private readonly Lazy<string> _workbookName;
        private readonly Lazy<string> _userName;
        private readonly Lazy<string> _dataConnectionName;

        public FormattedTextVariableResolver(Sheet sheet)
        {
            _sheet = sheet;
            // The workbook name is the file name without directory or extension, so "Sales.twb"
            // gives "Sales". It is null when there is no sheet.
            _workbookName = new Lazy<string>(() =>
            {
                if (_sheet != null)
                    return Path.GetFileNameWithoutExtension(_sheet.Workbook.FileName);

                return null;
            });
            // Only Windows yields a user name. Elsewhere this is null, which Resolve turns into an
            // empty string for both `<Full Name>` and `<User Name>`.
            _userName = new Lazy<string>(() =>
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    var identity = WindowsIdentity.GetCurrent();
                    if (identity != null)
                        return identity.Name;
                }
                return null;
            });
            // Only a Worksheet has a data connection. For each worksheet XML, the name of its
            // first data source is looked up among the workbook's data sources, and the caption of
            // the first match wins. With no match the value is null.
            _dataConnectionName = new Lazy<string>(() =>
            {
                if (_sheet is Worksheet)
                {
                    foreach (var worksheetXml in ((IFfsXmlWrapper<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>)_sheet).FfsXmlSet)
                    {
                        var dsName = worksheetXml.GetDataSources().Select(x => x.Name).FirstOrDefault()?.DefaultNonEmptyValue();
                        var ds = _sheet.Workbook.DataSources.FindByName(dsName);
                        if (ds != null)
                        {
                            return ds.Caption;
                        }
                    }
                }

                return null;
            });
        }

        public string Resolve(string text)
        {
            // A null, empty or whitespace-only text is returned unchanged, with no parsing.
            if (string.IsNullOrWhiteSpace(text))
                return text;

            // Each value is a string, a Lazy<string> or null. Keys are matched with
            // SeldavexConstants.CaseInsensitiveStringComparer. The entries that depend on the
            // sheet are null when no sheet was given.
            var attributes = new Dictionary<string, object>(SeldavexConstants.CaseInsensitiveStringComparer)
            {
                { "<Sheet Name>", _sheet?.Name },
                { "<Workbook Name>", _workbookName },
                { "<Full Name>", _userName },
                { "<User Name>", _userName },
                { "<Data Update Time>", "Unknown Update Time" },
                { "<Default Title>", _sheet?.Name },
                { "<Default Caption>", null },
                { "<Page Count>", "1" },
                { "<Page Name>", null },
                { "<Page Number>", "1" },
                { "<Data Connection Name>", _dataConnectionName },
            };

            // Temporary StringBuilder to make needed removals/replacements easier
            var textStringBuilder = new StringBuilder(text);

            // Have to process replacements in reverse, lest indexes get screwed up
            foreach (var item in FormattedTextVariableParser.EnumerateVariables(text).Reverse())
            {
                // Null means leave the tag untouched, while an empty string removes the tag from
                // the text.
                string replacement = null;

                if (attributes.ContainsKey(item.FullVariableTag))
                {
                    // Known attribute, "replaced" as directed (including as empty string), whether valid or not
                    var attr = attributes[item.FullVariableTag];
                    // Lazily computed variables are accessed here; on exception the variable gets no value
                    if (attr is Lazy<string> lazy)
                    {
                        try
                        {
                            replacement = lazy.Value ?? string.Empty;
                        }
                        catch
                        {
                            replacement = string.Empty;
                        }
                    }
                    else if (attr is string str)
                    {
                        replacement = str ?? string.Empty;
                    }
                    else if (attr == null)
                    {
                        // Tags mapped to null, such as `<Default Caption>` and `<Page Name>`, are
                        // removed entirely.
                        replacement = string.Empty;
                    }
                }
                else if (_sheet != null)
                {
                    // The tag's inner name is parsed as a column reference, with caption
                    // references not allowed. An invalid parse leaves the tag untouched.
                    var potentialFieldIdentifier =
                        new ColumnReferenceString(item.Name, allowCaptionReference: false);

                    if (potentialFieldIdentifier.IsValid)
                    {
                        // A known parameter becomes `<Parameters.Caption>`. An unknown one keeps
                        // its original tag.
                        if (potentialFieldIdentifier.IsParameter)
                        {
                            var param = _sheet.Workbook.Parameters.FindByName(potentialFieldIdentifier.ColumnName);
                            if (param != null)
                                replacement = $"<Parameters.{param.Caption}>";
                        }
                        else
                        {
                            // Workbook-level data source columns are tried first. Worksheet fields
                            // are the fallback, and only when the sheet is a Worksheet.
                            var ds = _sheet.Workbook.DataSources.FindColumn(potentialFieldIdentifier);
                            if (ds != null)
                                replacement = $"<{ds.DataSource.Caption}.{ds.Caption}>";
                            else
                            {
                                if (_sheet is Worksheet worksheet)
                                {
                                    var wsField = worksheet.Fields[potentialFieldIdentifier];
                                    if (wsField != null)
                                        replacement =
                                            $"<{wsField.DataSource.Caption}.{wsField.Caption}>"; // Always uses data source caption
                                }
                            }
                        }
                    }
                }

                if (replacement != null)
                {
                    // Remove and then Insert at the same start index swap the tag in place. For
                    // example, a 12-character `<Sheet Name>` at index 5 replaced by "Sheet 1"
                    // changes only the characters from index 5 on, so earlier tags keep their
                    // indexes.
                    textStringBuilder.Remove(item.StartIndex, item.Length);
                    textStringBuilder.Insert(item.StartIndex, replacement);
                }
            }

            return textStringBuilder.ToString();
        }
    }
}
