/*
 * Replaces variable tags in sheet or workbook text with values from the workbook, the sheet, the
 * current user or fixed placeholders. The constructor sets up lazy values that are computed at
 * most once, and only when a tag needs them. Render builds a case-insensitive tag map on each call
 * and substitutes tags from last to first. When a sheet is given, tags that are not in the map are
 * read as column references and rewritten in caption form, using workbook parameters, workbook
 * data sources or, for worksheets, the worksheet's own data sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using Seldavex.PowerTools.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class FormattedTextStringRenderer : IFormattedTextStringRenderer
    {
        /// <summary>
        /// Null for workbook-level text. In that case sheet name, default title and workbook name
        /// render empty, and column references are left as written.
        /// </summary>
        private readonly ISheet _sheet;
        private readonly IWorkbookFile _workbook;

        // Lazy to stop eval of these strings
        private readonly Lazy<string> _workbookName;

        private readonly Lazy<string> _userName;

        private readonly Lazy<string> _dataConnectionName;

        public FormattedTextStringRenderer(IWorkbookFile workbook, ISheet sheet = null)
        {
            _sheet = sheet;
            _workbook = workbook;
            _workbookName = new Lazy<string>(() =>
            {
                // The file name without its extension is given only when a sheet was passed; a
                // name "Sales.ext" gives "Sales".
                if (_sheet != null)
                {
                    return Path.GetFileNameWithoutExtension(workbook.FileName);
                }

                return null;
            });

            _userName = new Lazy<string>(
                () =>
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        var id = WindowsIdentity.GetCurrent();
                        if (id != null)
                        {
                            return id.Name;
                        }
                    }
                    return null;
                });


            _dataConnectionName = new Lazy<string>(
                () =>
                {
                    // Only a Worksheet gets a value. The first name left after
                    // DefaultNonEmptyValue and ExceptNulls among the first raw worksheet's data
                    // sources is looked up in the workbook's stored data sources, and the first
                    // caption that survives DefaultNonEmptyValue is returned.
                    if (_sheet is Worksheet worksheet)
                    {
                        // assuming that the worksheet data source names are sorted in order of importance
                        var raw = worksheet.RawWorksheets.First();
                        var primaryDataSourceName = raw.GetDataSources()
                            .Select(x => x.Name.DefaultNonEmptyValue())
                            .ExceptNulls()
                            .FirstOrDefault();

                        // The query is deferred, so it runs once for the IsNullOrEmpty check and
                        // again for the foreach.
                        var storedDataSources = from o in workbook.Raw.DataSources
                                                from xdss in o.FindAllByName(primaryDataSourceName)
                                                select xdss;
                        if (storedDataSources.IsNullOrEmpty() == false)
                        {
                            foreach (var xdss in storedDataSources)
                            {
                                var caption = xdss.Caption.DefaultNonEmptyValue();
                                if (caption != null)
                                {
                                    return caption;
                                }
                            }
                        }
                    }

                    // A sheet that is not a worksheet, or no usable caption, renders as an empty
                    // string.
                    return null;
                });


        }

        public string Render(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // The map is rebuilt on each call, but its Lazy entries are shared fields, so their
            // values are computed once per renderer.
            var variableMap = new Dictionary<string, object>(Seldavex.PowerTools.SeldavexConstants.CaseInsensitiveStringComparer)
            {
                { @"<Sheet Name>", _sheet?.Name },
                { @"<Workbook Name>", _workbookName},
                { @"<Full Name>", _userName },
                { @"<User Name>", _userName},
                { @"<Data Update Time>", @"Unknown Update Time"},
                { @"<Default Title>", _sheet?.Name},
                { @"<Default Caption>", null}, // This should be set to what was determined by Tableau
                { @"<Page Count>", @"1"},
                { @"<Page Name>", null}, // This should be set as the current worksheet name - requires Tabfacts changes
                { @"<Page Number>", @"1"},
                { @"<Data Connection Name>", _dataConnectionName},
            };

            var builder = new StringBuilder(text);
            // Replacing from the last tag to the first keeps each earlier StartIndex valid after
            // lengths change.
            foreach (var test in FormattedTextVariableParser.EnumerateVariables(text).Reverse())
            {
                string value = null;
                if (variableMap.ContainsKey(test.FullVariableTag))
                {
                    var result = variableMap[test.FullVariableTag];
                    if (result is Lazy<string> lazy)
                    {
                        try
                        {
                            // A lazy value that throws or yields null renders as an empty string
                            // instead of stopping the render.
                            value = lazy.Value ?? string.Empty;
                        }
                        catch
                        {
                            value = string.Empty;
                        }
                    }
                    else if (result is string resultString)
                    {
                        value = resultString ?? string.Empty;
                    }
                    else if (result == null) value = string.Empty;
                }
                else if (_sheet != null)
                {
                    var columnReference = new ColumnReferenceString(test.Name, false);
                    if (columnReference.IsValid)
                    {
                        // A parameter reference is looked up by name and becomes
                        // "<Parameters.Caption>" using the parameter's caption.
                        if (columnReference.IsParameter)
                        {
                            var match = _workbook.Parameters.ByName(columnReference.ColumnName);
                            if (match != null)
                            {
                                value = $"<Parameters.{match.Caption}>";
                            }
                        }
                        else
                        {
                            // Workbook data sources are searched first. The worksheet's own data
                            // sources are the fallback for fields the workbook does not resolve.
                            var result = _workbook.DataSources.FindFieldByColumnReference(columnReference);
                            if (result != null)
                            {
                                // A field captioned Profit in a data source captioned Orders gives
                                // "<Orders.Profit>".
                                value = $"<{result.DataSource.Caption}.{result.Caption}>";
                            }
                            else if (_sheet is Worksheet worksheet && worksheet != default)
                            {
                                var localResult = worksheet.DataSources.FindFieldByColumnReference(columnReference);
                                if (localResult != null)
                                {
                                    value = $"<{localResult.DataSource.Caption}.{localResult.GetCaption()}>"; // instead of unique name 
                                }
                            }
                        }
                    }
                }

                if (value != null)
                {
                    // The tag's span is replaced in place; its position is still correct because
                    // the tags after it were handled first.
                    builder.Remove(test.StartIndex, test.Length);
                    builder.Insert(test.StartIndex, value);
                }
            }
            return builder.ToString();
        }
    }
}
