using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    public partial struct ColumnReferenceString
    {
        /// <summary>
        /// Builds a reference from its parts: an empty data source name gives a one-part (column only)
        /// reference. Quoted references are written in square brackets and may carry a suffix.
        /// </summary>
        internal ColumnReferenceString(string dataSourceName, string columnName, bool quoted, string suffix, bool hasSuffix, bool allowCaptionReference)
        {
            this = default;
            AllowCaptionReference = allowCaptionReference;
            DataSourceName = dataSourceName ?? string.Empty;
            ColumnName = columnName ?? string.Empty;
            IsQuoted = quoted;
            HasSuffix = hasSuffix;
            Suffix = hasSuffix ? (suffix ?? string.Empty) : string.Empty;

            var parts = new List<MultipartIdentifier.Part>(2);
            if (DataSourceName.Length > 0)
            {
                parts.Add(new MultipartIdentifier.Part(DataSourceName, null));
            }

            parts.Add(new MultipartIdentifier.Part(ColumnName, null));
            _id = new MultipartIdentifier(quoted, hasSuffix ? Suffix : null, parts.ToArray());
        }
    }
}
