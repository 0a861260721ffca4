using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Row formatting for Tableau worksheet.
    /// </summary>
    public sealed class RowFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatColorOption _axisTickColor;

        /// <summary>
        /// All parts are created with the Rows scope so each rule applies only to rows.
        /// </summary>
        internal RowFormatting()
        {
            Header = new HeaderFormatting();
            TotalHeader = new TotalHeaderFormatting();
            TotalPane = new TotalPaneFormatting();
            GrandTotalHeader = new GrandTotalHeaderFormatting();
            GrandTotalPane = new GrandTotalPaneFormatting();

            // Reference lines here use the scope constructor, so Id stays null.
            ReferenceLines = new ReferenceLineFormatting(StyleRuleFormatScope.Rows);
            DropLines = new DropLineFormatting(StyleRuleFormatScope.Rows);
            Banding = new BandingFormatting(StyleRuleFormatScope.Rows);

            DefaultCellBorder = new Border(StyleRuleElement.Cell, StyleRuleFormatScope.Rows);
            DefaultPaneBorder = new Border(StyleRuleElement.Pane, StyleRuleFormatScope.Rows);

            GridLines = new Line(StyleRuleElement.GridLine, StyleRuleFormatScope.Rows);
            ZeroLines = new Line(StyleRuleElement.ZeroLine, StyleRuleFormatScope.Rows);
            AxisRulers = new Line(StyleRuleElement.Axis, StyleRuleFormatScope.Rows);

            _axisTickColor = new StyleFormatColorOption(StyleRuleElement.Axis, StyleRuleFormatScope.Rows,
                StyleRuleFormatAttr.TickColor);

            // The divider type is nested in SheetFormatting and receives the same Rows scope.
            Divider = new SheetFormatting.RowAndColumnDividerFormatting(StyleRuleFormatScope.Rows);
        }

        /// <summary>
        /// Formatting for row headers.
        /// </summary>
        public HeaderFormatting Header { get; }
        /// <summary>
        /// Formatting for total header in rows.
        /// </summary>
        public TotalHeaderFormatting TotalHeader { get; }
        /// <summary>
        /// Formatting for total pane in rows.
        /// </summary>
        public TotalPaneFormatting TotalPane { get; }
        /// <summary>
        /// Formatting for the grand total header of rows.
        /// </summary>
        public GrandTotalHeaderFormatting GrandTotalHeader { get; }
        /// <summary>
        /// Formatting for the grand total pane of rows.
        /// </summary>
        public GrandTotalPaneFormatting GrandTotalPane { get; }
        /// <summary>
        /// Formatting for banding lines in rows.
        /// </summary>
        public BandingFormatting Banding { get; }
        /// <summary>
        /// Row and column divider formatting.
        /// </summary>
        public SheetFormatting.RowAndColumnDividerFormatting Divider { get; }
        /// <summary>
        /// Formatting for reference lines and bands.
        /// </summary>
        public ReferenceLineFormatting ReferenceLines { get; }
        /// <summary>
        /// Format for drop lines.
        /// </summary>
        public DropLineFormatting DropLines { get; }
        /// <summary>
        /// Default format for pane cell borders.
        /// </summary>
        public Border DefaultCellBorder { get; }
        /// <summary>
        /// Default format for pane borders.
        /// </summary>
        public Border DefaultPaneBorder { get; }
        /// <summary>
        /// Format for grid lines.
        /// </summary>
        public Line GridLines { get; }
        /// <summary>
        /// Format for zero lines.
        /// </summary>
        public Line ZeroLines { get; }
        /// <summary>
        /// Format for axis rulers.
        /// </summary>
        public Line AxisRulers { get; }
        /// <summary>
        /// Color for axis tick marks.
        /// </summary>
        public Color? AxisTickColor
        {
            get
            {
                return _axisTickColor.Value;
            }
            set
            {
                _axisTickColor.Value = value;
            }
        }


        /// <summary>
        /// Direct options come first, then the providers of each nested group in the order listed.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            // These are single providers used as-is, not groups to be expanded.
            StyleFormatProvider[] others =
            {
                DefaultCellBorder,
                DefaultPaneBorder,
                GridLines,
                ZeroLines,
                AxisRulers,
                _axisTickColor
            };

            // Each group is expanded through its own provider list; a group omitted here has none
            // of its settings emitted.
            IStyleFormatProviderGroup[] groups =
            {
                Header,
                TotalHeader,
                TotalPane,
                GrandTotalHeader,
                GrandTotalPane,
                ReferenceLines,
                DropLines,
                Banding,
                Divider
            };

            return others.Concat(groups.SelectMany(x => x.GetStyleFormatProviders()));
        }


        /// <summary>
        /// Header formatting for rows.
        /// </summary>
        public sealed class HeaderFormatting : IStyleFormatProviderGroup
        {
            private readonly StyleFormatColorOption _background;

            /// <summary>
            /// Font and alignment use the Label element while background and border use Header, so
            /// header text and its box are styled separately.
            /// </summary>
            internal HeaderFormatting()
            {
                Font = new FontStyle(StyleRuleElement.Label, StyleRuleFormatScope.Rows);

                _background = new StyleFormatColorOption(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatAttr.BackgroundColor);

                Alignment = new TextAlignment(StyleRuleElement.Label, StyleRuleFormatScope.Rows);
                Border = new Border(StyleRuleElement.Header, StyleRuleFormatScope.Rows);
            }

            /// <summary>
            /// Font for row headers.
            /// </summary>
            public FontStyle Font { get; }
            /// <summary>
            /// Text alignment for row headers.
            /// </summary>
            public TextAlignment Alignment { get; }
            /// <summary>
            /// Gridline and border formatting group for row headers.
            /// </summary>
            public Border Border { get; }
            /// <summary>
            /// Background color for row headers.
            /// </summary>
            public Color? Background
            {
                get
                {
                    return _background.Value;
                }
                set
                {
                    _background.Value = value;
                }
            }


            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return Font;
                yield return _background;
                yield return Alignment;
                yield return Border;
            }
        }
        /// <summary>
        /// Header formatting for rows.
        /// </summary>
        public sealed class TotalHeaderFormatting : IStyleFormatProviderGroup
        {
            private readonly FontStyle _font;
            private readonly StyleFormatColorOption _background;
            private readonly TextAlignment _alignment;
            private readonly Border _border;

            /// <summary>
            /// Every option uses the SubTotal data class so it styles subtotal headers apart from
            /// ordinary row headers.
            /// </summary>
            internal TotalHeaderFormatting()
            {
                _font = new FontStyle(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal);

                // Background takes both a data class and an attribute, so both must be passed in
                // this order.
                _background = new StyleFormatColorOption(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal, StyleRuleFormatAttr.BackgroundColor);

                _alignment = new TextAlignment(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal);

                _border = new Border(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal);
            }

            /// <summary>
            /// Font for row headers.
            /// </summary>
            public FontStyle Font
            {
                get { return _font; }
            }
            /// <summary>
            /// Text alignment for row headers.
            /// </summary>
            public TextAlignment Alignment
            {
                get { return _alignment; }
            }
            /// <summary>
            /// Gridline and border formatting group for row headers.
            /// </summary>
            public Border Border
            {
                get { return _border; }
            }
            /// <summary>
            /// Background color for row headers.
            /// </summary>
            public Color? Background
            {
                get
                {
                    return _background.Value;
                }
                set
                {
                    _background.Value = value;
                }
            }

            /// <summary>
            /// All four options must be yielded for subtotal header settings to be emitted.
            /// </summary>
            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return _font;
                yield return _background;
                yield return _alignment;
                yield return _border;
            }
        }
        /// <summary>
        /// Format group for total pane in rows.
        /// </summary>
        public sealed class TotalPaneFormatting : IStyleFormatProviderGroup
        {
            private readonly FontStyle _font;
            private readonly StyleFormatColorOption _background;
            private readonly TextAlignment _alignment;
            private readonly Border _border;

            /// <summary>
            /// Font and alignment use Cell while background and border use Pane, all with the
            /// SubTotal data class, for subtotal cells in rows.
            /// </summary>
            internal TotalPaneFormatting()
            {
                _font = new FontStyle(StyleRuleElement.Cell, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal);

                _background = new StyleFormatColorOption(StyleRuleElement.Pane, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal, StyleRuleFormatAttr.BackgroundColor);

                _alignment = new TextAlignment(StyleRuleElement.Cell, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal);

                _border = new Border(StyleRuleElement.Pane, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.SubTotal);
            }

            /// <summary>
            /// Font for row headers.
            /// </summary>
            public FontStyle Font
            {
                get { return _font; }
            }
            /// <summary>
            /// Text alignment for row headers.
            /// </summary>
            public TextAlignment Alignment
            {
                get { return _alignment; }
            }
            /// <summary>
            /// Gridline and border formatting group for row headers.
            /// </summary>
            public Border Border
            {
                get { return _border; }
            }
            /// <summary>
            /// Background color for row headers.
            /// </summary>
            public Color? Background
            {
                get
                {
                    return _background.Value;
                }
                set
                {
                    _background.Value = value;
                }
            }


            /// <summary>
            /// All four options must be yielded for subtotal pane settings to be emitted.
            /// </summary>
            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return _font;
                yield return _background;
                yield return _alignment;
                yield return _border;
            }
        }
        /// <summary>
        /// Format group for grand total header in rows.
        /// </summary>
        public sealed class GrandTotalHeaderFormatting : IStyleFormatProviderGroup
        {
            private readonly FontStyle _font;
            private readonly StyleFormatColorOption _background;
            private readonly TextAlignment _alignment;
            private readonly Border _border;

            /// <summary>
            /// Same layout as the subtotal header but with the Total data class, which styles grand
            /// totals.
            /// </summary>
            internal GrandTotalHeaderFormatting()
            {
                _font = new FontStyle(StyleRuleElement.Header, StyleRuleFormatScope.Rows, StyleRuleFormatDataClass.Total);

                _background = new StyleFormatColorOption(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.Total, StyleRuleFormatAttr.BackgroundColor);

                _alignment = new TextAlignment(StyleRuleElement.Header, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.Total);

                _border = new Border(StyleRuleElement.Header, StyleRuleFormatScope.Rows, StyleRuleFormatDataClass.Total);
            }

            /// <summary>
            /// Font for row headers.
            /// </summary>
            public FontStyle Font
            {
                get { return _font; }
            }
            /// <summary>
            /// Text alignment for row headers.
            /// </summary>
            public TextAlignment Alignment
            {
                get { return _alignment; }
            }
            /// <summary>
            /// Gridline and border formatting group for row headers.
            /// </summary>
            public Border Border
            {
                get { return _border; }
            }
            /// <summary>
            /// Background color for row headers.
            /// </summary>
            public Color? Background
            {
                get
                {
                    return _background.Value;
                }
                set
                {
                    _background.Value = value;
                }
            }

            /// <summary>
            /// All four options must be yielded for grand total header settings to be emitted.
            /// </summary>
            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return _font;
                yield return _background;
                yield return _alignment;
                yield return _border;
            }
        }
        /// <summary>
        /// Format group for grand total pane in rows.
        /// </summary>
        public sealed class GrandTotalPaneFormatting : IStyleFormatProviderGroup
        {
            private readonly FontStyle _font;
            private readonly StyleFormatColorOption _background;
            private readonly TextAlignment _alignment;
            private readonly Border _border;

            /// <summary>
            /// Cell for text and Pane for background and border, with the Total data class, target
            /// the grand total pane in rows.
            /// </summary>
            internal GrandTotalPaneFormatting()
            {
                _font = new FontStyle(StyleRuleElement.Cell, StyleRuleFormatScope.Rows, StyleRuleFormatDataClass.Total);

                _background = new StyleFormatColorOption(StyleRuleElement.Pane, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.Total, StyleRuleFormatAttr.BackgroundColor);

                _alignment = new TextAlignment(StyleRuleElement.Cell, StyleRuleFormatScope.Rows,
                    StyleRuleFormatDataClass.Total);

                _border = new Border(StyleRuleElement.Pane, StyleRuleFormatScope.Rows, StyleRuleFormatDataClass.Total);
            }

            /// <summary>
            /// Font for row headers.
            /// </summary>
            public FontStyle Font
            {
                get { return _font; }
            }
            /// <summary>
            /// Text alignment for row headers.
            /// </summary>
            public TextAlignment Alignment
            {
                get { return _alignment; }
            }
            /// <summary>
            /// Gridline and border formatting group for row headers.
            /// </summary>
            public Border Border
            {
                get { return _border; }
            }
            /// <summary>
            /// Background color for row headers.
            /// </summary>
            public Color? Background
            {
                get
                {
                    return _background.Value;
                }
                set
                {
                    _background.Value = value;
                }
            }

            /// <summary>
            /// All four options must be yielded for grand total pane settings to be emitted.
            /// </summary>
            IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            {
                yield return _font;
                yield return _background;
                yield return _alignment;
                yield return _border;
            }
        }
    }
}
