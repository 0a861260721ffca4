using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Mark attribute for text.
    /// </summary>
    public sealed class MarkText : IMarkAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkText"/> class.
        /// </summary>
        /// <param name="textBlock">The text block.</param>
        /// <param name="alignment">The alignment for the text within its cell.</param>
        /// <param name="encodings">The encodings.</param>
        internal MarkText(FormattedTextBlock textBlock, TextAlignment alignment, IEnumerable<PaneSpecificationMarkEncoding> encodings)
        {
            // Text and alignment are required and are checked before the encodings are read.
            Text = Guard.AgainstNull(textBlock,"textBlock");
            Alignment = Guard.AgainstNull(alignment, "alignment");

            // Invalid column references are filtered out; null or empty encodings leave an empty,
            // non-null list.
            if (!encodings.IsNullOrEmpty())
            {
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>(encodings
                    .Select(x => new ColumnReferenceString(x.Column.DefaultNonEmptyValue()))
                    .Where(x => x.IsValid)
                    .ToList());
            }
            else
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>();
        }

        /// <summary>
        /// Gets the alignment.
        /// </summary>
        /// <value>The alignment.</value>
        public TextAlignment Alignment { get; }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>The text.</value>
        public FormattedTextBlock Text { get; }

        /// <summary>
        /// Gets the column references used for encoding this mark attribute.
        /// </summary>
        /// <returns>The column references turned onto the mark attribute.</returns>
        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    }
}
