using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;
using LocalType1 = Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.CustomizedTooltipLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Mark attribute to set the tooltip shown for a mark.
    /// </summary>
    public sealed class MarkTooltip : IMarkAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkTooltip"/> class.
        /// </summary>
        /// <param name="ffsXmlSet">The FFS XML set.</param>
        /// <param name="textStyleResolver">The text style resolver.</param>
        /// <param name="encodings">The encodings.</param>
        /// <param name="sheet">The sheet.</param>
        internal MarkTooltip(
            IEnumerable<LocalType1> ffsXmlSet,
            IFormattedTextStyleResolver textStyleResolver,
            IEnumerable<PaneSpecificationMarkEncoding> encodings,
            Worksheet sheet)
        {
            // The resolver is checked up front because the formatted text block built below
            // depends on it.
            Guard.AgainstNull(textStyleResolver, nameof(textStyleResolver));

            if (ffsXmlSet.IsNullOrEmpty())
            {
                // With no tooltip XML, a single blank record stands in so the content and button
                // settings below fall back to their defaults.
                ffsXmlSet = new[] { new LocalType1() };
            }

            // Formatted text from every record is joined in order into one block.
            this.Content = new FormattedTextBlock(
                ffsXmlSet.SelectMany(t => t.FormattedText), 
                textStyleResolver,
                sheet);

            // The first record that states a button setting wins; if none does, buttons are
            // included by default.
            this.IncludeCommandButtons = ffsXmlSet.Select(t => t.ShowButtons.DefaultNonEmptyValue()).Where(nb => nb.HasValue).FirstOrDefault() ?? true;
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
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        public FormattedTextBlock Content { get; }

        /// <summary>
        /// Gets or sets a value indicating whether workbook command buttons (revert, edit and undo) are included in the tooltip.
        /// </summary>
        /// <value><c>true</c> if workbook command buttons are included in the tooltip; otherwise, <c>false</c>.</value>
        public bool IncludeCommandButtons { get; set; }

        /// <summary>
        /// Returns a value indicating whether the tooltip is empty.
        /// </summary>
        /// <value><c>true</c> if there is no text in the markup and no charts referenced by the tooltip; otherwise, <c>false</c>.</value>
        public bool IsEmpty => this.Content.IsEmpty;

        /// <summary>
        /// Gets the column references used for encoding this mark attribute.
        /// </summary>
        /// <returns>The column references turned onto the mark attribute.</returns>
        public IList<ColumnReferenceString> EncodedColumnReferences { get; }

        /// <summary>
        /// Saves the tooltip and returns the generated XML.
        /// </summary>
        /// <returns>The XML that represents the tooltip.</returns>
        internal LocalType1 Save()
        {
            var generatedXml = new LocalType1();
            // Save always writes a fresh single record, whatever number of records were loaded.
            generatedXml.FormattedText = new[] { this.Content.Save() };
            
            if (this.IncludeCommandButtons)
                generatedXml.ShowButtons.Clear();
            else
            {
                // Only the non-default false value is written out.
                generatedXml.ShowButtons.SetAllOrCreateSingle(false);
            }

            return generatedXml;
        }

        /// <summary>
        /// Copies all of the content from the specified tooltip into this instance.
        /// </summary>
        /// <param name="other">The <see cref="MarkTooltip"/> to copy content from.</param>
        internal void CopyFrom(MarkTooltip other)
        {
            // Copying from null does nothing.
            if (other == null)
                return;

            this.IncludeCommandButtons = other.IncludeCommandButtons;
            // Content is copied into the existing block instead of being replaced, because Content
            // is get-only.
            this.Content.CopyFrom(other.Content);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString() => this.Content.ToString();
    }
}
