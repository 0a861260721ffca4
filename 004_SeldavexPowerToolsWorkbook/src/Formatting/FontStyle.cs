/*
 * Extends the font family and color style with font size, bold, italic and underline, each
 * nullable so that null means unset. Every override except ToString calls the base version first
 * and then handles its own four attributes. OnLoad maps the FontWeight, FontStyle and
 * TextDecoration strings onto booleans by ordinal comparison with "bold", "italic" and
 * "underline". GetFormatAttrValues adds to the dictionary the base builds. ToString does not call
 * the base; it rebuilds the whole summary, including family and color, in its own order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    public class FontStyle : FontFamilyAndColorStyle
    {
        /// <summary>
        /// Each constructor only forwards to FontFamilyAndColorStyle; the four added properties
        /// start as null.
        /// </summary>
        internal FontStyle(StyleRuleElement styleRuleElement) : base(styleRuleElement)
        {

        }

        internal FontStyle(StyleRuleElement styleRuleElement, string formatId)
            : base(styleRuleElement, formatId)
        {

        }

        internal FontStyle(StyleRuleElement styleRuleElement, ColumnReferenceString formatField)
            : base(styleRuleElement, formatField)
        {

        }

        internal FontStyle(StyleRuleElement styleRuleElement, ColumnReferenceString formatField,
            StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatField, formatDataClass)
        {

        }

        internal FontStyle(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope)
            : base(styleRuleElement, formatScope)
        {

        }

        internal FontStyle(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatDataClass)
        {

        }

        internal FontStyle(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope,
            StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatScope, formatDataClass)
        {

        }

        public int? FontSize { get; set; }

        public bool? Bold { get; set; }

        public bool? Italic { get; set; }

        public bool? Underline { get; set; }

        public override string ToString()
        {
            // The capacity of 6 matches the six possible parts. The order is family, size, bold,
            // italic, underline, color. For example, "Arial" with size 12, Bold true and Italic
            // false gives "Arial, 12pt, Bold".
            List<string> style = new List<string>(6);

            if (!string.IsNullOrWhiteSpace(FontFamily))
            {
                style.Add(FontFamily);
            }

            if (FontSize.HasValue)
            {
                style.Add(FontSize.Value + "pt");
            }

            // False and null both leave the word out, so the summary cannot tell an explicit "off"
            // from an unset value, unlike GetFormatAttrValues.
            if (Bold == true)
            {
                style.Add("Bold");
            }

            if (Italic == true)
            {
                style.Add("Italic");
            }

            if (Underline == true)
            {
                style.Add("Underline");
            }

            if (Color.HasValue)
            {
                style.Add(SeldavexColorTranslator.ToSeldavex(Color));
            }

            return string.Join(", ", style.ToArray());
        }

        internal override void Clear()
        {
            // The base call resets FontFamily and Color, so after Clear all six values are null.
            base.Clear();

            FontSize = null;
            Bold = null;
            Italic = null;
            Underline = null;
        }

        internal override void OnLoad(IEnumerable<StylesheetStyle.StyleRuleLocalType> ruleFfsXmlSet)
        {
            // Runs first so that family and color load before the font-specific attributes.
            base.OnLoad(ruleFfsXmlSet);

            SetIntFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.FontSize, i =>
            {
                FontSize = i;
            });

            // The comparison is ordinal and so case-sensitive: a rule value of "Bold" does not
            // equal "bold".
            SetMatchingStringFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.FontWeight, "bold", b => {
                Bold = b;
            }, StringComparison.Ordinal);

            SetMatchingStringFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.FontStyle, "italic", b => {
                Italic = b;
            }, StringComparison.Ordinal);

            SetMatchingStringFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.TextDecoration, "underline", b => {
                Underline = b;
            }, StringComparison.Ordinal);
        }

        internal override bool IsFormatAttrSupported(StyleRuleFormatAttr attr)
        {
            // The base accepts Color and FontFamily, so six attributes are accepted in total.
            if (base.IsFormatAttrSupported(attr))
            {
                return true;
            }

            switch (attr)
            {
                case StyleRuleFormatAttr.FontSize:
                case StyleRuleFormatAttr.FontStyle:
                case StyleRuleFormatAttr.FontWeight:
                case StyleRuleFormatAttr.TextDecoration:
                    return true;

                default:
                    return false;
            }
        }

        internal override IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues()
        {
            // The keys added below differ from the two the base may add, so Add cannot hit a
            // duplicate key.
            var formatAttrValues = base.GetFormatAttrValues();

            // Only a positive size is written. A zero or negative size is left out here, although
            // ToString would still print it, for example "0pt".
            if (FontSize.HasValue && FontSize > 0)
            {
                // For a nullable int that has a value, ToString gives just the number's text, for
                // example "12".
                formatAttrValues.Add(StyleRuleFormatAttr.FontSize, FontSize.ToString());
            }
            if (Bold.HasValue)
            {
                // An explicit false is written as "normal", so a value turned off stays distinct
                // from an unset one, which gets no entry at all.
                formatAttrValues.Add(StyleRuleFormatAttr.FontWeight, Bold.Value ? "bold" : "normal");
            }
            if (Italic.HasValue)
            {
                formatAttrValues.Add(StyleRuleFormatAttr.FontStyle, Italic.Value ? "italic" : "normal");
            }
            if (Underline.HasValue)
            {
                // A false underline is written as "none" rather than "normal", the neutral value
                // used for the other two flags.
                formatAttrValues.Add(StyleRuleFormatAttr.TextDecoration, Underline.Value ? "underline" : "none");
            }

            return formatAttrValues;
        }
    }
}
