/*
 * Holds the border part of a style rule's format as an optional line style, width and color, where
 * null means the rule leaves that attribute unset. OnLoad fills the three properties from a rule's
 * attribute set using the base class helpers. GetFormatAttrValues turns the set properties back
 * into attribute strings, and Clear resets all three to null.
 */
using System.Collections.Generic;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.StylesheetStyle;


namespace Seldavex.PowerTools.Workbook.Formatting
{
    public class Border : StyleFormatProvider, IBorder
    {

        #region Constructors

        // Internal constructors only

        internal Border(StyleRuleElement styleRuleElement) : base(styleRuleElement)
        {
        }

        /// <summary>
        /// Each constructor passes its arguments straight to the matching base constructor and adds
        /// no state of its own.
        /// </summary>
        internal Border(StyleRuleElement styleRuleElement, string formatId) : base(styleRuleElement, formatId)
        {
        }

        internal Border(StyleRuleElement styleRuleElement, ColumnReferenceString formatField)
            : base(styleRuleElement, formatField)
        {
        }

        internal Border(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatField, formatDataClass)
        {
        }

        internal Border(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope)
            : base(styleRuleElement, formatScope)
        {
        }

        internal Border(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatDataClass)
        {
        }

        internal Border(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatScope, formatDataClass)
        {
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// A null value here is skipped by ToString and GetFormatAttrValues.
        /// </summary>
        public LineStyle? Style { get; set; }
        public LineWidth? Width { get; set; }
        public Color? Color { get; set; }

        #endregion Public Properties


        #region Overrides

        public override string ToString()
        {

            // Only style and width are listed, so color never appears in the text.
            List<string> formats = new List<string>(6);

            if (Style.HasValue)
                formats.Add(Style.ToString());

            if (Width.HasValue)
            {
                formats.Add(Width.Value.GetSeldavexValue().ToString());
            }

            // With only style set, the result is that single name with no separator; with neither
            // set, it is an empty string.
            return string.Join(", ", formats.ToArray());

        }

        internal override void Clear()
        {
            Style = null;
            Width = null;
            Color = null;
        }

        internal override void OnLoad(IEnumerable<StylesheetStyle.StyleRuleLocalType> ruleFfsXmlSet)
        {
            // Each helper is given the attribute to read and a lambda that stores the parsed value
            // in the matching property.
            SetEnumFormatRuleAttr<LineStyle>(ruleFfsXmlSet, StyleRuleFormatAttr.BorderStyle, s => Style = s);
            SetEnumFormatRuleAttr<LineWidth>(ruleFfsXmlSet, StyleRuleFormatAttr.BorderWidth, w => Width = w);
            SetColorFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.BorderColor, c => Color = c);
        }

        internal override bool IsFormatAttrSupported(StyleRuleFormatAttr attr)
        {
            // Only the three border attributes are accepted, and any other attribute returns
            // false.
            switch (attr)
            {
                case StyleRuleFormatAttr.BorderStyle:
                case StyleRuleFormatAttr.BorderWidth:
                case StyleRuleFormatAttr.BorderColor:
                    return true;
                default:
                    return false;
            }
        }

        internal override IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues()
        {

            // Each key is added at most once, so Add cannot throw, and the dictionary is empty
            // when all three properties are null.
            Dictionary<StyleRuleFormatAttr, string> attrs = new Dictionary<StyleRuleFormatAttr, string>();

            if (Style.HasValue)
                attrs.Add(StyleRuleFormatAttr.BorderStyle, Style.Value.GetSeldavexValue());

            if (Width.HasValue)
                attrs.Add(StyleRuleFormatAttr.BorderWidth, Width.Value.GetSeldavexValue());

            if (Color.HasValue)
                attrs.Add(StyleRuleFormatAttr.BorderColor, SeldavexColorTranslator.ToSeldavex(Color));

            return attrs;
        }

        #endregion Overrides

    }
}
