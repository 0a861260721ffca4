using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Mark attribute to display a label on the View for a mark in the pane.
    /// </summary>
    public sealed class MarkLabel : IStyleFormatProviderGroup, IMarkAttribute
    {
        /// <summary>
        /// Option to set if the label should be shown.
        /// </summary>
        private readonly StyleFormatBooleanOption _showLabels;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkLabel"/> class.
        /// </summary>
        /// <param name="labelTextBlock">The label text.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="encodings">The encodings.</param>
        internal MarkLabel(FormattedTextBlock labelTextBlock, TextAlignment alignment, IEnumerable<PaneSpecificationMarkEncoding> encodings)
        {
            // Text and alignment are required; a null for either fails here instead of on first
            // use.
            Text = Guard.AgainstNull(labelTextBlock, "labelTextBlock");
            Alignment = Guard.AgainstNull(alignment, "alignment");
            this.Font = new FontStyle(StyleRuleElement.DataLabel);
            // Label visibility is stored as a style rule on the mark element, so it loads and
            // saves with the pane's style rules rather than as its own XML attribute.
            _showLabels = new StyleFormatBooleanOption(StyleRuleElement.Mark, StyleRuleFormatAttr.MarkLabelsShow);
            if (!encodings.IsNullOrEmpty())
            {
                // Encodings whose column reference does not parse are dropped, so the list may be
                // shorter than the encodings passed in.
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>(encodings
                    .Select(x => new ColumnReferenceString(x.Column.DefaultNonEmptyValue()))
                    .Where(x => x.IsValid)
                    .ToList());
            }
            else
                EncodedColumnReferences = new ReadOnlyInternalMutableCollection<ColumnReferenceString>();
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        /// <value>The font.</value>
        public FontStyle Font { get; }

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
        /// Gets or sets whether labels are shown for the pane.
        /// </summary>
        /// <value><c>true</c> if labels are displayed for marks in the pane; otherwise, <c>false</c>.</value>
        public bool? ShowLabels
        {
            get { return _showLabels.Value; }
            set { _showLabels.Value = value; }
        }

        /// <summary>
        /// Returns the collection of <see cref="T:Tableau.PowerTools.Workbook.Formatting.StyleFormatProvider" /> items that comprise the group.
        /// </summary>
        /// <returns>Collection of style format providers in the group.</returns>
        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // Both the visibility option and the font must be yielded; a provider left out here is
            // neither loaded from nor saved to the pane's style rules.
            yield return _showLabels;
            yield return this.Font;
        }

        /// <summary>
        /// Gets the column references used for encoding this mark attribute.
        /// </summary>
        /// <returns>The column references turned onto the mark attribute.</returns>
        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    }
}
