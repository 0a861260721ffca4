namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Represents field labels formatting.
    /// </summary>
    public sealed class FieldLabelFormatting : IStyleFormatProviderGroup
    {
        /// <summary>
        /// The default background.
        /// </summary>
        private readonly StyleFormatColorOption _defaultBackground;

        /// <summary>
        /// The corner background.
        /// </summary>
        private readonly StyleFormatColorOption _cornerBackground;

        /// <summary>
        /// The rows background.
        /// </summary>
        private readonly StyleFormatColorOption _rowsBackground;

        /// <summary>
        /// The columns background.
        /// </summary>
        private readonly StyleFormatColorOption _columnsBackground;

        /// <summary>
        /// The rows separator.
        /// </summary>
        private readonly StyleFormatStringOption _rowsSeparator;

        /// <summary>
        /// The columns separator.
        /// </summary>
        private readonly StyleFormatStringOption _columnsSeparator;

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldLabelFormatting"/> class.
        /// </summary>
        internal FieldLabelFormatting()
        {
            // The default, corner, row and column options use separate elements or scopes, so each
            // can be set without changing the others.
            DefaultFont = new FontStyle(StyleRuleElement.FieldLabels);

            CornerFont = new FontStyle(StyleRuleElement.FieldLabelsDecoration);

            // Row and column options share the spanner element and differ only by scope.
            RowFont = new FontStyle(StyleRuleElement.FieldLabelsSpanner, StyleRuleFormatScope.Rows);

            ColumnFont = new FontStyle(StyleRuleElement.FieldLabelsSpanner, StyleRuleFormatScope.Cols);

            _defaultBackground = new StyleFormatColorOption(
                StyleRuleElement.FieldLabels,
                StyleRuleFormatAttr.BackgroundColor);

            _cornerBackground = new StyleFormatColorOption(
                StyleRuleElement.FieldLabelsDecoration,
                StyleRuleFormatAttr.BackgroundColor);

            _rowsBackground = new StyleFormatColorOption(
                StyleRuleElement.FieldLabelsSpanner,
                StyleRuleFormatScope.Rows,
                StyleRuleFormatAttr.BackgroundColor);

            _columnsBackground = new StyleFormatColorOption(
                StyleRuleElement.FieldLabelsSpanner,
                StyleRuleFormatScope.Cols,
                StyleRuleFormatAttr.BackgroundColor);

            // Only the corner has an alignment option; row, column and default labels have none
            // here.
            CornerAlignment = new TextAlignment(StyleRuleElement.FieldLabelsDecoration);

            // The separators are plain strings rather than colors or enum values; a null value is
            // passed straight to the option.
            _rowsSeparator = new StyleFormatStringOption(
                StyleRuleElement.FieldLabelsSpanner,
                StyleRuleFormatScope.Rows,
                StyleRuleFormatAttr.Separator);

            _columnsSeparator = new StyleFormatStringOption(
                StyleRuleElement.FieldLabelsSpanner,
                StyleRuleFormatScope.Cols,
                StyleRuleFormatAttr.Separator);
        }

        /// <summary>
        /// Gets the default font style for both rows and columns.
        /// </summary>
        public FontStyle DefaultFont { get; }

        /// <summary>
        /// Gets the font style for corner.
        /// </summary>
        public FontStyle CornerFont { get; }

        /// <summary>
        /// Gets the font style for rows.
        /// </summary>
        public FontStyle RowFont { get; }

        /// <summary>
        /// Gets the font style for columns.
        /// </summary>
        public FontStyle ColumnFont { get; }

        /// <summary>
        /// Gets the corner alignment.
        /// </summary>
        public TextAlignment CornerAlignment { get; }

        /// <summary>
        /// Gets or sets the background color for both rows and columns.
        /// </summary>
        public System.Drawing.Color? DefaultBackground
        {
            get { return _defaultBackground.Value; }
            set { _defaultBackground.Value = value; }
        }

        /// <summary>
        /// Gets or sets the background color for corner.
        /// </summary>
        public System.Drawing.Color? CornerBackground
        {
            get { return _cornerBackground.Value; }
            set { _cornerBackground.Value = value; }
        }

        /// <summary>
        /// Gets or sets the background color for rows.
        /// </summary>
        public System.Drawing.Color? RowsBackground
        {
            get { return _rowsBackground.Value; }
            set { _rowsBackground.Value = value; }
        }

        /// <summary>
        /// Gets or sets the background color for columns.
        /// </summary>
        public System.Drawing.Color? ColumnsBackground
        {
            get { return _columnsBackground.Value; }
            set { _columnsBackground.Value = value; }
        }

        /// <summary>
        /// Gets or sets the separator for rows.
        /// </summary>
        public string RowsSeparator
        {
            get { return _rowsSeparator.Value; }
            set { _rowsSeparator.Value = value; }
        }

        /// <summary>
        /// Gets or sets the separator for columns.
        /// </summary>
        public string ColumnsSeparator
        {
            get { return _columnsSeparator.Value; }
            set { _columnsSeparator.Value = value; }
        }

        /// <summary>
        /// All eleven options are yielded, so each one takes part in loading and saving.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.
            GetStyleFormatProviders()
        {
            yield return DefaultFont;
            yield return CornerFont;
            yield return RowFont;
            yield return ColumnFont;
            yield return _defaultBackground;
            yield return _cornerBackground;
            yield return _rowsBackground;
            yield return _columnsBackground;
            yield return CornerAlignment;
            yield return _rowsSeparator;
            yield return _columnsSeparator;
        }
    }
}
