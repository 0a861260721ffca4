/*
 * Holds an optional font family and color for a style rule and moves them between the rule's
 * format attributes and a short readable summary. OnLoad reads values from a set of rule XML
 * entries through base helpers, handing each one a callback that assigns the matching property.
 * GetFormatAttrValues turns the current values back into an attribute-to-text map, and
 * IsFormatAttrSupported names the two attributes this class handles. FontStyle overrides Clear,
 * OnLoad, IsFormatAttrSupported and GetFormatAttrValues and calls each base version first, so
 * changes here flow into it.
 */
using System.Collections.Generic;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    public class FontFamilyAndColorStyle : StyleFormatProvider
    {
        /// <summary>
        /// Each constructor only forwards its arguments to StyleFormatProvider; FontFamily and
        /// Color start as null, meaning unset.
        /// </summary>
        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement) : base(styleRuleElement)
        {

        }

        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement, string formatId)
            : base(styleRuleElement, formatId)
        {

        }

        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement, ColumnReferenceString formatField)
            : base(styleRuleElement, formatField)
        {

        }

        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement, ColumnReferenceString formatField,
            StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatField, formatDataClass)
        {

        }

        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope)
            : base(styleRuleElement, formatScope)
        {

        }

        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatDataClass)
        {

        }

        internal FontFamilyAndColorStyle(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope,
            StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatScope, formatDataClass)
        {

        }

        public string FontFamily { get; set; }

        public Color? Color { get; set; }

        /// <summary>
        /// Joins only the parts that are set, with ", " between them. For example, "Arial" plus a
        /// color gives "Arial, " followed by the color text, and with neither set the result is an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            List<string> style = new List<string>(2);

            // A family that is null, empty or only whitespace counts as unset, both here and in
            // GetFormatAttrValues.
            if (!string.IsNullOrWhiteSpace(FontFamily))
            {
                style.Add(FontFamily);
            }

            if (Color.HasValue)
            {
                style.Add(SeldavexColorTranslator.ToSeldavex(Color));
            }

            return string.Join(", ", style.ToArray());
        }

        internal override void Clear()
        {
            FontFamily = null;
            Color = null;
        }

        internal override void OnLoad(IEnumerable<StylesheetStyle.StyleRuleLocalType> ruleFfsXmlSet)
        {
            // The callback assigns the loaded text directly, so any value present in the rule
            // replaces the current FontFamily.
            SetNonNullFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.FontFamily, s =>
            {
                FontFamily = s;
            });

            SetColorFormatRuleAttr(ruleFfsXmlSet, StyleRuleFormatAttr.Color, c =>
            {
                Color = c;
            });
        }

        internal override bool IsFormatAttrSupported(StyleRuleFormatAttr attr)
        {
            return attr == StyleRuleFormatAttr.Color || attr == StyleRuleFormatAttr.FontFamily;
        }

        internal override IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues()
        {
            // Only values that are set get an entry, so a style with nothing set yields an empty
            // map. FontStyle adds its own keys to this same dictionary, and Dictionary.Add throws
            // on a duplicate key, so the two classes must never write the same attribute.
            var formatAttrValues = new Dictionary<StyleRuleFormatAttr, string>();

            if (!string.IsNullOrWhiteSpace(FontFamily))
            {
                formatAttrValues.Add(StyleRuleFormatAttr.FontFamily, FontFamily);
            }

            if (Color.HasValue)
            {
                formatAttrValues.Add(StyleRuleFormatAttr.Color, SeldavexColorTranslator.ToSeldavex(Color));
            }

            return formatAttrValues;
        }
    }
}
