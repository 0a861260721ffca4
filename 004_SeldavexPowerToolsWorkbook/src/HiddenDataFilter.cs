/*
 * Builds the hidden-data filter for one field of a worksheet. It asks GetFilterXml for the field's
 * hidden-data XML and its encoding, returns null when no XML exists, and otherwise passes the XML,
 * the encoding and the workbook's load options to BaseFilter.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.StylesheetStyle;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class HiddenDataFilter : BaseFilter
    {
        private HiddenDataFilter(TableauFileLoadOptions options, IEnumerable<FilterOrHideDataFilter> filterFfsXmlSet, StyleRuleLocalType.EncodingLocalType encoding) : base(options, filterFfsXmlSet, encoding)
        {
        }

        internal static HiddenDataFilter GetInstance(ColumnReferenceString fieldId, Worksheet worksheet)
        {
            // First get the XML as is.
            var (filterRuleFfsXml, encoding) = GetFilterXml(fieldId, worksheet, hiddenData: true);
            if (filterRuleFfsXml.IsNullOrEmpty())
                return null;

            return new HiddenDataFilter(worksheet.Workbook.XFile.LoadOptions, filterRuleFfsXml, encoding);
        }
    }
}
