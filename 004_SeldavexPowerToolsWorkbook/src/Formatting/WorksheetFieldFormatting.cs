/*
 * Holds the formatting of one worksheet field: its axis title font, its header (Label and Header
 * elements) and its pane (Cell elements). Every provider is keyed by the same field ID. Totals and
 * grand totals are told apart from the defaults by the SubTotal and Total data classes. Each level
 * exposes its providers through `IStyleFormatProviderGroup`, and the outer class concatenates
 * those of the nested header and pane, so one enumeration yields every provider for the field.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Represents the formatting of a worksheet field (column or row heading).
    /// </summary>
    public sealed class WorksheetFieldFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorksheetFieldFormatting"/> object.
        /// </summary>
        /// <param name="fieldId">The ID of the worksheet field.</param>
        public WorksheetFieldFormatting(ColumnReferenceString fieldId)
        {
            // The same field ID goes to every nested provider, so all formats for this field carry
            // it.
            Header = new HeaderFormatting(fieldId);

            Pane = new PaneFormatting(fieldId);

            AxisTitleFont = new FontStyle(StyleRuleElement.AxisTitle, fieldId);
        }

        /// <inheritdoc cref="IWorksheetFormatting.AxisTitleFont"/>
        public FontStyle AxisTitleFont { get; }

        /// <summary>
        /// Gets the formatting of the <see cref="WorksheetHeaderItem"/> object.
        /// </summary>
        public HeaderFormatting Header { get; }

        /// <summary>
        /// Gets the formatting of the pane for a <see cref="WorksheetHeaderItem"/> object.
        /// </summary>
        public PaneFormatting Pane { get; }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through the interface. It yields the
        /// axis title font, then the header providers, then the pane providers.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            => new StyleFormatProvider[]
                {
                    AxisTitleFont
                }.Concat( // Needed to format interface implementations
                    new IStyleFormatProviderGroup[]
                    {
                        Header,
                        Pane
                    }.SelectMany(x => x.GetStyleFormatProviders()));

        /// <inheritdoc cref="IHeaderFormatting"/>
        public sealed class HeaderFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// The three option fields stay private and are exposed as a nullable colour or string
            /// through the wrapper properties.
            /// </summary>
            private readonly StyleFormatColorOption _background;
            private readonly StyleFormatStringOption _totalsLabel;
            private readonly StyleFormatStringOption _grandTotalsLabel;

            /// <summary>
            /// Initializes a new instance of the <see cref="HeaderFormatting"/> object.
            /// </summary>
            /// <param name="fieldId">The ID of the worksheet field.</param>
            public HeaderFormatting(ColumnReferenceString fieldId)
            {
                // The default font and alignment target the Label element, while the background
                // and both totals levels target the Header element.
                DefaultFont = new FontStyle(StyleRuleElement.Label, fieldId);

                DefaultAlignment = new TextAlignment(StyleRuleElement.Label, fieldId);

                // The background has no data class, so it is separate from the SubTotal and Total
                // formats on the same Header element.
                _background = new(StyleRuleElement.Header, fieldId, StyleRuleFormatAttr.BackgroundColor);

                TotalsFont = new FontStyle(StyleRuleElement.Header, fieldId, StyleRuleFormatDataClass.SubTotal);

                TotalsAlignment = new TextAlignment(StyleRuleElement.Header, fieldId, StyleRuleFormatDataClass.SubTotal);

                // The totals label writes the TotalLabel attribute under the SubTotal data class;
                // the grand totals label at the end uses the Total class with the same attribute.
                _totalsLabel = new StyleFormatStringOption(StyleRuleElement.Header, fieldId, StyleRuleFormatDataClass.SubTotal, StyleRuleFormatAttr.TotalLabel);

                GrandTotalsFont = new FontStyle(StyleRuleElement.Header, fieldId, StyleRuleFormatDataClass.Total);

                GrandTotalsAlignment = new TextAlignment(StyleRuleElement.Header, fieldId, StyleRuleFormatDataClass.Total);

                _grandTotalsLabel = new StyleFormatStringOption(StyleRuleElement.Header, fieldId, StyleRuleFormatDataClass.Total, StyleRuleFormatAttr.TotalLabel);
            }

            /// <inheritdoc/>
            public FontStyle DefaultFont { get; }

            /// <inheritdoc/>
            public TextAlignment DefaultAlignment { get; }

            /// <inheritdoc/>
            public Color? Background
            {
                get => _background.Value;
                set => _background.Value = value;
            }

            /// <inheritdoc/>
            public FontStyle TotalsFont { get; }

            /// <inheritdoc/>
            public TextAlignment TotalsAlignment { get; }

            /// <inheritdoc/>
            public string? TotalsLabel { get => _totalsLabel.Value; set => _totalsLabel.Value = value; }

            /// <inheritdoc/>
            public FontStyle GrandTotalsFont { get; }

            /// <inheritdoc/>
            public TextAlignment GrandTotalsAlignment { get; }

            /// <inheritdoc/>
            public string? GrandTotalsLabel { get => _grandTotalsLabel.Value; set => _grandTotalsLabel.Value = value; }

            /// <summary>
            /// An iterator, so it is re-run on each enumeration and reads the current fields. It
            /// yields nine providers, three for each level: default, totals and grand totals.
            /// </summary>
            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return DefaultFont;
                yield return _background;
                yield return DefaultAlignment;

                yield return TotalsFont;
                yield return TotalsAlignment;
                yield return _totalsLabel;

                yield return GrandTotalsFont;
                yield return GrandTotalsAlignment;
                yield return _grandTotalsLabel;
            }
        }

        /// <inheritdoc cref="IHierarchicalPaneFormatting"/>
        public sealed class PaneFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="PaneFormatting"/> object.
            /// </summary>
            /// <param name="fieldId">The ID of the worksheet field.</param>
            public PaneFormatting(ColumnReferenceString fieldId)
            {
                // Pane formats target the Cell element; unlike the header, the pane has no
                // background or total label options.
                DefaultFont = new FontStyle(StyleRuleElement.Cell, fieldId);

                DefaultAlignment = new TextAlignment(StyleRuleElement.Cell, fieldId);

                TotalsFont = new FontStyle(StyleRuleElement.Cell, fieldId, StyleRuleFormatDataClass.SubTotal);

                TotalsAlignment = new TextAlignment(StyleRuleElement.Cell, fieldId, StyleRuleFormatDataClass.SubTotal);

                GrandTotalsFont = new FontStyle(StyleRuleElement.Cell, fieldId, StyleRuleFormatDataClass.Total);

                GrandTotalsAlignment = new TextAlignment(StyleRuleElement.Cell, fieldId, StyleRuleFormatDataClass.Total);
            }

            /// <inheritdoc/>
            public FontStyle DefaultFont { get; }

            /// <inheritdoc/>
            public TextAlignment DefaultAlignment { get; }

            /// <inheritdoc/>
            public FontStyle TotalsFont { get; }

            /// <inheritdoc/>
            public TextAlignment TotalsAlignment { get; }

            /// <inheritdoc/>
            public FontStyle GrandTotalsFont { get; }

            /// <inheritdoc/>
            public TextAlignment GrandTotalsAlignment { get; }

            /// <summary>
            /// Yields six providers, a font and an alignment for each of the default, totals and
            /// grand totals levels, re-read on each enumeration.
            /// </summary>
            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return DefaultFont;
                yield return DefaultAlignment;

                yield return TotalsFont;
                yield return TotalsAlignment;

                yield return GrandTotalsFont;
                yield return GrandTotalsAlignment;
            }
        }
    }
}
