/*
 * Holds the text alignment settings of one style rule as four nullable enums (horizontal,
 * vertical, direction and wrap), where null means the rule has no entry for that setting. OnLoad
 * fills the properties from the rule's format entries through the base class helper,
 * GetFormatAttrValues turns the set ones back into attribute-to-string pairs, and Clear resets
 * them all to null. IsFormatAttrSupported names the four format attributes this provider handles.
 * ToString builds a readable summary that leaves out unset and Automatic values.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    // Presentation model for Tableau's Text Alignment properties 
    public class TextAlignment : StyleFormatProvider
    {
        /// <summary>
        /// Each constructor only forwards its arguments to the base class and sets no alignment
        /// property, so a new instance starts with all four values null.
        /// </summary>
        internal TextAlignment(StyleRuleElement styleRuleElement) : base(styleRuleElement) { }

        internal TextAlignment(StyleRuleElement styleRuleElement, string formatId)
            : base(styleRuleElement, formatId)
        {
        }

        internal TextAlignment(StyleRuleElement styleRuleElement, ColumnReferenceString formatField)
            : base(styleRuleElement, formatField)
        {
        }

        internal TextAlignment(StyleRuleElement styleRuleElement, ColumnReferenceString formatField,
            StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatField, formatDataClass)
        {
        }

        internal TextAlignment(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope)
            : base(styleRuleElement, formatScope)
        {
        }

        internal TextAlignment(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatDataClass)
        {
        }

        internal TextAlignment(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope,
            StyleRuleFormatDataClass formatDataClass)
            : base(styleRuleElement, formatScope, formatDataClass)
        {
        }

        #region Presentation-specific properties

        /// <summary>
        /// Null means no horizontal alignment entry; GetFormatAttrValues then writes nothing for
        /// TextAlign.
        /// </summary>
        public HorizontalTextAlignment? Horizontal { get; set; }

        public VerticalTextAlignment? Vertical { get; set; }

        public TextDirection? Direction { get; set; }

        public TextWrap? Wrap { get; set; }

        #endregion

        /// <summary>
        /// Parts come in the order vertical, horizontal, direction, wrap, using enum names except
        /// for wrap; e.g. only Wrap set to On gives "Wrap", and all values null or Automatic give
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            var values = new List<string>(6);
            if (Vertical != null && Vertical != VerticalTextAlignment.Automatic)
                values.Add(Vertical.ToString());
            if (Horizontal != null && Horizontal != HorizontalTextAlignment.Automatic)
                values.Add(Horizontal.ToString());
            if (Direction != null && Direction != TextDirection.Automatic)
                values.Add(Direction.ToString());
            // The else-if belongs to the inner if, so a Wrap value other than On, Off or Automatic
            // adds nothing.
            if (Wrap != null && Wrap != TextWrap.Automatic)
                if (Wrap == TextWrap.On)
                    values.Add("Wrap");
                else if (Wrap == TextWrap.Off)
                    values.Add("No Wrap");
            return string.Join(", ", values.ToArray());
        }

        #region Implementation of base class

        internal override void Clear()
        {
            Vertical = null;
            Horizontal = null;
            Direction = null;
            Wrap = null;
        }

        /// <summary>
        /// Each call pairs one format attribute with the property its lambda assigns; the base
        /// helper reads the rule set and decides whether the lambda runs.
        /// </summary>
        internal override void OnLoad(IEnumerable<StylesheetStyle.StyleRuleLocalType> ruleFfsXmlSet)
        {

            SetEnumFormatRuleAttr<HorizontalTextAlignment>(ruleFfsXmlSet, StyleRuleFormatAttr.TextAlign,
                a => Horizontal = a);
            SetEnumFormatRuleAttr<VerticalTextAlignment>(ruleFfsXmlSet, StyleRuleFormatAttr.VerticalAlign,
                a => Vertical = a);
            SetEnumFormatRuleAttr<TextWrap>(ruleFfsXmlSet, StyleRuleFormatAttr.Wrap,
                w => Wrap = w);
            SetEnumFormatRuleAttr<TextDirection>(ruleFfsXmlSet, StyleRuleFormatAttr.TextOrientation,
                d => Direction = d);
        }

        /// <summary>
        /// The attributes listed here must be the ones read in OnLoad and written in
        /// GetFormatAttrValues.
        /// </summary>
        internal override bool IsFormatAttrSupported(StyleRuleFormatAttr attr)
        {
            switch (attr)
            {
                case StyleRuleFormatAttr.TextAlign:
                case StyleRuleFormatAttr.TextOrientation:
                case StyleRuleFormatAttr.Wrap:
                case StyleRuleFormatAttr.VerticalAlign:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlike ToString, Automatic is written out here; e.g. Horizontal set to Automatic with
        /// the rest null yields one TextAlign entry holding Automatic's stored string.
        /// </summary>
        internal override IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues()
        {
            var values = new Dictionary<StyleRuleFormatAttr, string>();
            if (Horizontal != null)
                values.Add(StyleRuleFormatAttr.TextAlign, ((HorizontalTextAlignment)Horizontal).GetSeldavexValue());
            if (Vertical != null)
                values.Add(StyleRuleFormatAttr.VerticalAlign, ((VerticalTextAlignment)Vertical).GetSeldavexValue());
            if (Wrap != null)
                values.Add(StyleRuleFormatAttr.Wrap, ((TextWrap)Wrap).GetSeldavexValue());
            if (Direction != null)
                values.Add(StyleRuleFormatAttr.TextOrientation, ((TextDirection)Direction).GetSeldavexValue());

            return values;
        }

        #endregion
    }
}
