using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Mark attribute for changing the shape of a mark.
    /// </summary>
    public sealed class MarkShape : IMarkAttribute, IStyleFormatProviderGroup
    {
        /// <summary>
        /// Option to set the shape of a mark.
        /// </summary>
        private readonly StyleFormatStringOption _shapeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkShape"/> class.
        /// </summary>
        /// <param name="encodings">The encodings.</param>
        internal MarkShape(IEnumerable<PaneSpecificationMarkEncoding> encodings)
        {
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
            // The shape name is a style rule on the mark element, so its value comes from the
            // pane's style rules once they are loaded, not from this constructor.
            _shapeName = new StyleFormatStringOption(StyleRuleElement.Mark, StyleRuleFormatAttr.Shape);
        }

        /// <summary>
        /// The name of shape.
        /// </summary>
        public string ShapeName
        {
            get { return _shapeName.Value; }
            // Only this assembly can set the shape; outside callers can only read it.
            internal set { _shapeName.Value = value; }
        }

        /// <summary>
        /// Returns the collection of <see cref="T:Tableau.PowerTools.Workbook.Formatting.StyleFormatProvider" /> items that comprise the group.
        /// </summary>
        /// <returns>Collection of style format providers in the group.</returns>
        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // Yielding the shape option is what lets the pane load and save it with its other
            // style rules.
            yield return _shapeName;
        }

        /// <summary>
        /// Gets the column references used for encoding this mark attribute.
        /// </summary>
        /// <returns>The column references turned onto the mark attribute.</returns>
        public IList<ColumnReferenceString> EncodedColumnReferences { get; }
    }
}
