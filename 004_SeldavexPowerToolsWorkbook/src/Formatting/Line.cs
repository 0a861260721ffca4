/*
 * Represents the line part of a style rule's format: pattern, stroke width, stroke color, plus a
 * pattern-only value and a visibility flag. Assigning Style through its setter also derives
 * StyleOnly and Visibility, so the three stay consistent when edited in code. OnLoad fills the
 * properties from a rule's attribute set, and GetFormatAttrValues turns the non-null ones back
 * into attribute strings. IsFormatAttrSupported accepts exactly the five attributes those two
 * methods read and write.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.StylesheetStyle;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    public class Line : StyleFormatProvider
    {
        internal Line(StyleRuleElement styleRuleElement) : base(styleRuleElement)
        {
        }

        internal Line(StyleRuleElement styleRuleElement, string? formatId) : base(styleRuleElement, formatId)
        {
        }

        internal Line(StyleRuleElement styleRuleElement, ColumnReferenceString formatField) : base(styleRuleElement, formatField)
        {
        }

        internal Line(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass) : base(styleRuleElement, formatField, formatDataClass)
        {
        }

        internal Line(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope) : base(styleRuleElement, formatScope)
        {
        }

        internal Line(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass) : base(styleRuleElement, formatDataClass)
        {
        }

        internal Line(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass) : base(styleRuleElement, formatScope, formatDataClass)
        {
        }

        private LineStyle? _style;
        /// <summary>
        /// Setting this property also resets StyleOnly and Visibility from the new value; writing
        /// _style directly skips that derivation.
        /// </summary>
        public LineStyle? Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
                UpdateVisibilityAndStyleOnly(value);
            }
        }

        /// <summary>
        /// Off when the style is LineStyle.None, On for any other style, and null when no style is
        /// set.
        /// </summary>
        protected LineVisibility? Visibility { get; set; }

        protected LineStyle? StyleOnly { get; set; }

        public LineWidth? Width { get; set; }
        public Color? Color { get; set; }

        /// <summary>
        /// Joins the style and width that are set with ", ", for example "style, width"; if neither
        /// is set the result is an empty string. Color, StyleOnly and Visibility are not included.
        /// </summary>
        public override string ToString()
        {
            var ffs = new List<string>(6);

            if (Style != null)
                ffs.Add(this.Style.ToString());

            if (Width != null)
                ffs.Add(this.Width.Value.GetSeldavexValue());

            return string.Join(", ", ffs.ToArray());
        }

        /// <summary>
        /// Example: None gives StyleOnly None and Visibility Off; null clears both properties.
        /// </summary>
        private void UpdateVisibilityAndStyleOnly(LineStyle? value)
        {
            StyleOnly = value;
            if (value == null)
            {
                Visibility = null;
                return;
            }
            Visibility = value == LineStyle.None ? LineVisibility.Off : LineVisibility.On;
        }

        /// <summary>
        /// Setting Style to null already clears StyleOnly and Visibility through the setter, and
        /// the later assignments clear them again.
        /// </summary>
        internal override void Clear()
        {
            Style = null;
            Width = null;
            Color = null;
            StyleOnly = null;
            Visibility = null;
        }

        /// <summary>
        /// Sets the pattern on _style, not on Style, so loading does not derive StyleOnly or
        /// Visibility. Those two take values only from their own attributes, read after the
        /// pattern.
        /// </summary>
        internal override void OnLoad(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet)
        {
            this.SetEnumFormatRuleAttr<LineStyle>(ruleFfsXmlSet, StyleRuleFormatAttr.LinePattern, e => _style = e);
            this.SetEnumFormatRuleAttr<LineWidth>(ruleFfsXmlSet, StyleRuleFormatAttr.StrokeSize, w => Width = w);
            this.SetColorFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.StrokeColor, c => Color = c);
            this.SetEnumFormatRuleAttr<LineStyle>(ruleFfsXmlSet, StyleRuleFormatAttr.LinePatternOnly, s => StyleOnly = s);
            this.SetEnumFormatRuleAttr<LineVisibility>(ruleFfsXmlSet, StyleRuleFormatAttr.LineVisibility, v => Visibility = v);
        }

        internal override bool IsFormatAttrSupported(StyleRuleFormatAttr attr)
        {
            if (attr == StyleRuleFormatAttr.LinePattern
                || attr == StyleRuleFormatAttr.StrokeSize
                || attr == StyleRuleFormatAttr.StrokeColor
                || attr == StyleRuleFormatAttr.LinePatternOnly
                || attr == StyleRuleFormatAttr.LineVisibility)
                return true;

            return false;
        }

        /// <summary>
        /// Each attribute is added at most once, so Add cannot hit a duplicate key. Properties that
        /// are null are left out, so a cleared Line gives an empty dictionary.
        /// </summary>
        internal override IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues()
        {
            Dictionary<StyleRuleFormatAttr, string> ffsAttrDictionary = new Dictionary<StyleRuleFormatAttr, string>();

            if (this.Style != null)
                ffsAttrDictionary.Add(StyleRuleFormatAttr.LinePattern, this.Style.Value.GetSeldavexValue());

            if (this.Width != null)
                ffsAttrDictionary.Add(StyleRuleFormatAttr.StrokeSize, this.Width.Value.GetSeldavexValue());

            // The color is written in the workbook's own format by SeldavexColorTranslator, not
            // through the GetSeldavexValue enum path used by the other attributes.
            if (this.Color != null)
                ffsAttrDictionary.Add(StyleRuleFormatAttr.StrokeColor, SeldavexColorTranslator.ToSeldavex(this.Color));

            if (StyleOnly != null)
                ffsAttrDictionary.Add(StyleRuleFormatAttr.LinePatternOnly, this.StyleOnly.Value.GetSeldavexValue());

            if (this.Visibility != null)
                ffsAttrDictionary.Add(StyleRuleFormatAttr.LineVisibility, this.Visibility.Value.GetSeldavexValue());

            return ffsAttrDictionary;

        }
    }
}
