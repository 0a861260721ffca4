using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Mark attribute for changing the path of a line mark.
    /// </summary>
    public sealed class MarkPath : IMarkAttribute
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkPath"/> class.
        /// </summary>
        /// <param name="encodings">The encodings.</param>
        internal MarkPath(IEnumerable<PaneSpecificationMarkEncoding> encodings)
        {
            // Invalid column references are filtered out; null or empty encodings leave an empty,
            // non-null list.
            if (!encodings.IsNullOrEmpty())
            {
                // Each encoding contributes at most one reference, in encoding order.
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>(encodings
                    .Select(x => new ColumnReferenceString(x.Column.DefaultNonEmptyValue()))
                    .Where(x => x.IsValid)
                    .ToList());
            }
            else
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>();
        }

        /// <summary>
        /// Gets the column references used for encoding this mark attribute.
        /// </summary>
        /// <returns>The column references turned onto the mark attribute.</returns>
        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    }
}
