using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>Two text blocks are equal when they save to the same formatted-text XML (text and styles).</summary>
    internal sealed class FormattedTextComparer : IEqualityComparer<FormattedTextBlock>
    {
        public static readonly FormattedTextComparer Instance = new FormattedTextComparer();

        private FormattedTextComparer()
        {
        }

        public bool Equals(FormattedTextBlock x, FormattedTextBlock y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            if (x.HasValue != y.HasValue) return false;
            if (!x.HasValue) return true;
            return XNode.DeepEquals(x.Save()?.Untyped, y.Save()?.Untyped);
        }

        public int GetHashCode(FormattedTextBlock obj)
        {
            if (obj == null || !obj.HasValue) return 0;
            return StringComparer.Ordinal.GetHashCode(obj.ToString());
        }
    }
}
