namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Provides access to an annotation's formatting. Annotations are text boxes
    /// in Tableau that allow formatting. Easiest way to see them is to focus on the "Annotation" property.
    /// </summary>
    public sealed class AnnotationFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatEnumOption<HorizontalTextAlignment> _textAlignment;
        private readonly StyleFormatEnumOption<Box> _box;
        private readonly StyleFormatColorOption _background;
        private readonly StyleFormatEnumOption<Rounding> _corners;
        private readonly StyleFormatEnumOption<LineEnd> _lineEnd;
        private readonly StyleFormatEnumOption<LineEndSize> _lineEndSize;

        /// <summary>
        /// Workbook-wide annotation settings: each option writes the Annotation element with no
        /// format id.
        /// </summary>
        internal AnnotationFormatting()
        {
            this.TextFont = new FontStyle(StyleRuleElement.Annotation);
            _textAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(StyleRuleElement.Annotation, StyleRuleFormatAttr.TextAlign);
            _box = new StyleFormatEnumOption<Box>(StyleRuleElement.Annotation, StyleRuleFormatAttr.BodyType);
            _background = new StyleFormatColorOption(StyleRuleElement.Annotation, StyleRuleFormatAttr.FillColor);
            this.BoxBorder = new Border(StyleRuleElement.Annotation);
            _corners = new StyleFormatEnumOption<Rounding>(StyleRuleElement.Annotation, StyleRuleFormatAttr.Rounding);
            // The line uses StyleRuleFormatScope.None, so it is not tied to a scope.
            this.Line = new Line(StyleRuleElement.Annotation, StyleRuleFormatScope.None);
            _lineEnd = new StyleFormatEnumOption<LineEnd>(StyleRuleElement.Annotation, StyleRuleFormatAttr.LineEnd);
            _lineEndSize = new StyleFormatEnumOption<LineEndSize>(StyleRuleElement.Annotation, StyleRuleFormatAttr.LineEndSize);
        }

        /// <summary>
        /// The text font style.
        /// </summary>
        public FontStyle TextFont { get; }

        /// <summary>
        /// Gets and sets the text alignment for annotations.
        /// </summary>
        public HorizontalTextAlignment? TextAlignment { get { return _textAlignment.Value; } set { _textAlignment.Value = value; } }

        /// <summary>
        /// Gets or sets the box style.
        /// </summary>
        public Box? Box { get { return _box.Value; } set { _box.Value = value; } }

        /// <summary>
        /// Gets or sets the color of the box background.
        /// </summary>
        public System.Drawing.Color? BoxBackground { get { return _background.Value; } set { _background.Value = value; } }

        /// <summary>
        /// The box border.
        /// </summary>
        public Border BoxBorder { get; }

        /// <summary>
        /// The corners of the box.
        /// </summary>
        public Rounding? BoxCorners { get { return _corners.Value; } set { _corners.Value = value; } }

        /// <summary>
        /// Gets the line.
        /// </summary>
        public Line Line { get; }

        /// <summary>
        /// Gets or sets the arrow type for the end of the line.
        /// </summary>
        public LineEnd? LineEnd { get { return _lineEnd.Value; } set { _lineEnd.Value = value; } }

        /// <summary>
        /// Gets or sets the size of the end of the line.
        /// </summary>
        public LineEndSize? LineEndSize { get { return _lineEndSize.Value; } set { _lineEndSize.Value = value; } }

        /// <summary>
        /// Returns every option, including the font, alignment and border, so a caller walking the
        /// group sees all nine.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return TextFont;
            yield return _textAlignment;
            yield return _box;
            yield return _background;
            yield return BoxBorder;
            yield return _corners;
            yield return Line;
            yield return _lineEnd;
            yield return _lineEndSize;
        }
    }
}
