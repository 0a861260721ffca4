using System.Linq;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// The column formatting.
    /// </summary>
    public sealed class ColumnFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// Axis Tick Color.
        /// </summary>
        private readonly StyleFormatColorOption _axisTickColor;

        /// <summary>
        /// Initializes an instance of the <see cref="ColumnFormatting"/> class.
        /// </summary>
        internal ColumnFormatting()
        {
            // Each sub-group builds its own providers with the column scope, so none of them
            // shares state with the matching row groups.
            Header = new HeaderFormatting();

            TotalHeader = new TotalHeaderFormatting();

            TotalPane = new TotalPaneFormatting();

            GrandTotalHeader = new GrandTotalHeaderFormatting();

            GrandTotalPane = new GrandTotalPaneFormatting();

            // Reference lines, drop lines and banding take the scope as an argument, so passing
            // the column scope here keeps their rules apart from the row versions.
            ReferenceLines = new ReferenceLineFormatting(StyleRuleFormatScope.Cols);

            DropLines = new DropLineFormatting(StyleRuleFormatScope.Cols);

            Banding = new BandingFormatting(StyleRuleFormatScope.Cols);

            // The cell border and the pane border use different elements under the same column
            // scope, so setting one leaves the other unchanged.
            DefaultCellBorder = new Border(StyleRuleElement.Cell, StyleRuleFormatScope.Cols);

            DefaultPaneBorder = new Border(StyleRuleElement.Pane, StyleRuleFormatScope.Cols);

            GridLines = new Line(StyleRuleElement.GridLine, StyleRuleFormatScope.Cols);

            ZeroLines = new Line(StyleRuleElement.ZeroLine, StyleRuleFormatScope.Cols);

            AxisRulers = new Line(StyleRuleElement.Axis, StyleRuleFormatScope.Cols);

            // The tick color shares the axis element with the axis rulers but is a separate
            // attribute, so each can be set on its own.
            _axisTickColor = new StyleFormatColorOption(
                StyleRuleElement.Axis,
                StyleRuleFormatScope.Cols,
                StyleRuleFormatAttr.TickColor);

            // The divider type is nested in the sheet formatting class and is given the column
            // scope like the other shared groups.
            Divider = new SheetFormatting.RowAndColumnDividerFormatting(StyleRuleFormatScope.Cols);
        }

        /// <summary>
        /// Gets the general header formatting.
        /// </summary>
        public HeaderFormatting Header { get; }

        /// <summary>
        /// Gets the total header formatting.
        /// </summary>
        public TotalHeaderFormatting TotalHeader { get; }

        /// <summary>
        /// Gets the total pane formatting.
        /// </summary>
        public TotalPaneFormatting TotalPane { get; }

        /// <summary>
        /// Gets the grand total header formatting.
        /// </summary>
        public GrandTotalHeaderFormatting GrandTotalHeader { get; }

        /// <summary>
        /// Gets the grand total pane formatting.
        /// </summary>
        public GrandTotalPaneFormatting GrandTotalPane { get; }

        /// <summary>
        /// Gets the banding formatting.
        /// </summary>
        public BandingFormatting Banding { get; }

        /// <summary>
        /// Gets the row and column divider formatting.
        /// </summary>
        public SheetFormatting.RowAndColumnDividerFormatting Divider { get; }

        /// <summary>
        /// Gets the reference line formatting.
        /// </summary>
        public ReferenceLineFormatting ReferenceLines { get; }

        /// <summary>
        /// Gets the drop line formatting.
        /// </summary>
        public DropLineFormatting DropLines { get; }

        /// <summary>
        /// Gets the default cell border.
        /// </summary>
        public Border DefaultCellBorder { get; }

        /// <summary>
        /// Gets the default pane border.
        /// </summary>
        public Border DefaultPaneBorder { get; }

        /// <summary>
        /// Gets the border of the grid lines.
        /// </summary>
        public Line GridLines { get; }

        /// <summary>
        /// Gets the zero lines.
        /// </summary>
        public Line ZeroLines { get; }

        /// <summary>
        /// Gets the axis rulers.
        /// </summary>
        public Line AxisRulers { get; }

        /// <summary>
        /// Gets or sets the axis tick color.
        /// </summary>
        public System.Drawing.Color? AxisTickColor
        {
            get { return _axisTickColor.Value; }
            set { _axisTickColor.Value = value; }
        }

        /// <summary>
        /// Returns the direct providers first, then every provider of each nested group, flattened
        /// in array order.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            // Every provider that should load or save must appear here or in a group below;
            // anything left out is silently skipped.
            StyleFormatProvider[] providers =
            {
                DefaultCellBorder,
                DefaultPaneBorder,
                GridLines,
                ZeroLines,
                AxisRulers,
                _axisTickColor
            };
            // The groups are flattened lazily by the query, so their providers are enumerated only
            // when the caller iterates.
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

            // Concat and SelectMany defer the work, so each enumeration walks the groups again and
            // yields the same provider objects.
            return providers.Concat(groups.SelectMany(x => x.GetStyleFormatProviders()));
        }
        
        /// <summary>
        /// The sheet header formatting.
        /// </summary>
        public sealed class HeaderFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// The background format provider.
            /// </summary>
            private readonly StyleFormatColorOption _background;

            /// <summary>
            /// Initializes an instance of the <see cref="HeaderFormatting"/> class.
            /// </summary>
            internal HeaderFormatting()
            {
                // Font and alignment target the label element while background and border target
                // the header element, so the header text and the header box come from different
                // rules.
                Font = new FontStyle(StyleRuleElement.Label, StyleRuleFormatScope.Cols);

                _background = new StyleFormatColorOption(StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols, StyleRuleFormatAttr.BackgroundColor);

                Alignment = new TextAlignment(StyleRuleElement.Label, StyleRuleFormatScope.Cols);

                Border = new Border(StyleRuleElement.Header, StyleRuleFormatScope.Cols);
            }

            /// <summary>
            /// Gets the font style.
            /// </summary>
            public FontStyle Font { get; }

            /// <summary>
            /// Gets the text alignment.
            /// </summary>
            public TextAlignment Alignment { get; }

            /// <summary>
            /// Gets the border.
            /// </summary>
            public Border Border { get; }

            /// <summary>
            /// Gets or sets the background color.
            /// </summary>
            public System.Drawing.Color? Background
            {
                get { return _background.Value; }
                set { _background.Value = value; }
            }

            /// <summary>
            /// The yield order is font, background, alignment, border; callers should not rely on
            /// any other order.
            /// </summary>
            System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
                GetStyleFormatProviders()
            {
                yield return Font;
                yield return _background;
                yield return Alignment;
                yield return Border;
            }
        }

        /// <summary>
        /// The total header formatting.
        /// </summary>
        public sealed class TotalHeaderFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// The background format provider.
            /// </summary>
            private readonly StyleFormatColorOption _background;

            /// <summary>
            /// Initializes an instance of the <see cref="TotalHeaderFormatting"/> class.
            /// </summary>
            internal TotalHeaderFormatting()
            {
                // Every option here carries the subtotal data class, so these rules affect only
                // subtotal headers and not ordinary ones.
                Font = new FontStyle(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal);

                _background = new StyleFormatColorOption(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal,
                    StyleRuleFormatAttr.BackgroundColor);

                Alignment = new TextAlignment(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal);

                Border = new Border(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal);
            }

            /// <summary>
            /// Gets the font style.
            /// </summary>
            public FontStyle Font { get; }

            /// <summary>
            /// Gets the text alignment.
            /// </summary>
            public TextAlignment Alignment { get; }

            /// <summary>
            /// Gets the border.
            /// </summary>
            public Border Border { get; }

            /// <summary>
            /// Gets the background color.
            /// </summary>
            public System.Drawing.Color? Background
            {
                get { return _background.Value; }
                set { _background.Value = value; }
            }

            System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
                GetStyleFormatProviders()
            {
                yield return Font;
                yield return _background;
                yield return Alignment;
                yield return Border;
            }
        }

        /// <summary>
        /// The total pane formatting.
        /// </summary>
        public sealed class TotalPaneFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// The background format provider.
            /// </summary>
            private readonly StyleFormatColorOption _background;

            /// <summary>
            /// Initializes an instance of the <see cref="TotalPaneFormatting"/> class.
            /// </summary>
            internal TotalPaneFormatting()
            {
                // Font and alignment target the cell element while background and border target
                // the pane element, all limited to the subtotal data class.
                Font = new FontStyle(
                    StyleRuleElement.Cell,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal);

                _background = new StyleFormatColorOption(
                    StyleRuleElement.Pane,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal,
                    StyleRuleFormatAttr.BackgroundColor);

                Alignment = new TextAlignment(
                    StyleRuleElement.Cell,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal);

                Border = new Border(
                    StyleRuleElement.Pane,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.SubTotal);
            }

            /// <summary>
            /// Gets the font style.
            /// </summary>
            public FontStyle Font { get; }

            /// <summary>
            /// Gets the text alignment.
            /// </summary>
            public TextAlignment Alignment { get; }

            /// <summary>
            /// Gets the border.
            /// </summary>
            public Border Border { get; }

            /// <summary>
            /// Gets the background color.
            /// </summary>
            public System.Drawing.Color? Background
            {
                get { return _background.Value; }
                set { _background.Value = value; }
            }

            System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
                GetStyleFormatProviders()
            {
                yield return Font;
                yield return _background;
                yield return Alignment;
                yield return Border;
            }
        }

        /// <summary>
        /// The grand total header formatting.
        /// </summary>
        public sealed class GrandTotalHeaderFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// The background format provider.
            /// </summary>
            private readonly StyleFormatColorOption _background;

            /// <summary>
            /// Initializes an instance of the <see cref="GrandTotalHeaderFormatting"/> class.
            /// </summary>
            internal GrandTotalHeaderFormatting()
            {
                // The total data class separates grand totals from subtotals, which use the
                // subtotal class on the same elements.
                Font = new FontStyle(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total);

                _background = new StyleFormatColorOption(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total,
                    StyleRuleFormatAttr.BackgroundColor);

                Alignment = new TextAlignment(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total);

                Border = new Border(
                    StyleRuleElement.Header,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total);
            }

            /// <summary>
            /// Gets the font style.
            /// </summary>
            public FontStyle Font { get; }

            /// <summary>
            /// Gets the text alignment.
            /// </summary>
            public TextAlignment Alignment { get; }

            /// <summary>
            /// Gets the border.
            /// </summary>
            public Border Border { get; }

            /// <summary>
            /// Gets the background color.
            /// </summary>
            public System.Drawing.Color? Background
            {
                get { return _background.Value; }
                set { _background.Value = value; }
            }

            System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
                GetStyleFormatProviders()
            {
                yield return Font;
                yield return _background;
                yield return Alignment;
                yield return Border;
            }
        }

        /// <summary>
        /// The grand total pane formatting.
        /// </summary>
        public sealed class GrandTotalPaneFormatting : IStyleFormatProviderGroup
        {
            /// <summary>
            /// The background format provider.
            /// </summary>
            private readonly StyleFormatColorOption _background;

            /// <summary>
            /// Initializes an instance of the <see cref="GrandTotalPaneFormatting"/> class.
            /// </summary>
            internal GrandTotalPaneFormatting()
            {
                // Like the total pane, text options use the cell element and box options use the
                // pane element, here limited to the total data class.
                Font = new FontStyle(
                    StyleRuleElement.Cell,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total);

                _background = new StyleFormatColorOption(
                    StyleRuleElement.Pane,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total,
                    StyleRuleFormatAttr.BackgroundColor);

                Alignment = new TextAlignment(
                    StyleRuleElement.Cell,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total);

                Border = new Border(
                    StyleRuleElement.Pane,
                    StyleRuleFormatScope.Cols,
                    StyleRuleFormatDataClass.Total);
            }

            /// <summary>
            /// Gets the font style.
            /// </summary>
            public FontStyle Font { get; }

            /// <summary>
            /// Gets the text alignment.
            /// </summary>
            public TextAlignment Alignment { get; }

            /// <summary>
            /// Gets the border.
            /// </summary>
            public Border Border { get; }

            /// <summary>
            /// Gets the background color.
            /// </summary>
            public System.Drawing.Color? Background
            {
                get { return _background.Value; }
                set { _background.Value = value; }
            }

            System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
                GetStyleFormatProviders()
            {
                yield return Font;
                yield return _background;
                yield return Alignment;
                yield return Border;
            }
        }
    }
}
