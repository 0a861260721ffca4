namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Provides access to an annotation's formatting. Annotations are text boxes
    /// in Tableau that allow formatting. Easiest way to see them is to focus on the "Annotation" property.
    /// </summary>
    public sealed class AnnotationInstanceFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatColorOption _boxBackground;
        private readonly StyleFormatEnumOption<Box> _box;
        private readonly StyleFormatEnumOption<Rounding> _corners;
        private readonly StyleFormatEnumOption<LineEnd> _lineEnd;
        private readonly StyleFormatEnumOption<LineEndSize> _lineEndSize;

        /// <summary>
        /// Settings for one annotation: every option is keyed by formatId, so options with the same
        /// attribute do not collide across annotations.
        /// </summary>
        public AnnotationInstanceFormatting(string formatId)
        {
            // This type has no text font or alignment, so only the box and line settings can be
            // set per annotation.
            _boxBackground = new StyleFormatColorOption(StyleRuleElement.Annotation, formatId, StyleRuleFormatAttr.FillColor);
            this.BoxBorder = new Border(StyleRuleElement.Annotation, formatId);
            _box = new StyleFormatEnumOption<Box>(StyleRuleElement.Annotation, formatId, StyleRuleFormatAttr.BodyType);
            _corners = new StyleFormatEnumOption<Rounding>(StyleRuleElement.Annotation, formatId, StyleRuleFormatAttr.Rounding);
            this.Line = new Line(StyleRuleElement.Annotation, formatId);
            _lineEnd = new StyleFormatEnumOption<LineEnd>(StyleRuleElement.Annotation, formatId, StyleRuleFormatAttr.LineEnd);
            _lineEndSize = new StyleFormatEnumOption<LineEndSize>(StyleRuleElement.Annotation, formatId, StyleRuleFormatAttr.LineEndSize);
        }

        /// <summary>
        /// Gets or sets the color of the box background.
        /// </summary>
        public System.Drawing.Color? BoxBackground { get { return _boxBackground.Value; } set { _boxBackground.Value = value; } }

        /// <summary>
        /// The box border.
        /// </summary>
        public Border BoxBorder { get; }

        /// <summary>
        /// Gets or sets the box style.
        /// </summary>
        public Box? Box { get { return _box.Value; } set { _box.Value = value; } }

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
        /// Seven providers, the same ones the constructor builds.
        /// </summary>
        System.Collections.Generic.IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return _boxBackground;
            yield return BoxBorder;
            yield return _box;
            yield return _corners;
            yield return Line;
            yield return _lineEnd;
            yield return _lineEndSize;
        }
    }
}
