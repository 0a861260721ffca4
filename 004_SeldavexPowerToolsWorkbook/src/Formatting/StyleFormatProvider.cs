/*
 * Reads the format settings of one style-rule element out of a set of style XML objects and hands
 * them to a subclass. Load checks the style set, calls the subclass's Clear, gathers the rules
 * whose element name matches from every style, and passes them to OnLoad. The subclass then reads
 * values through FindFormatRuleAttrs or the Set helpers. These filter each rule's formats by
 * attribute and by the scope, data class, field and id fixed at construction, convert the first
 * match and pass it to a setter callback.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Globalization;

    using Physical;
    using static Physical.StylesheetStyle;

    using TextStyles;

    /// <summary>
    /// A class that processes style rule format elements
    /// </summary>
    public abstract class StyleFormatProvider
    {
        /// <summary>
        /// Load calls this just before OnLoad, so a subclass can reset whatever an earlier Load
        /// set.
        /// </summary>
        internal abstract void Clear();

        /// <summary>
        /// The matching rules arrive as a deferred LINQ query, so every enumeration, including each
        /// Set helper call, runs the element search over the style set again.
        /// </summary>
        internal abstract void OnLoad(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet);

        internal abstract bool IsFormatAttrSupported(StyleRuleFormatAttr attr);

        internal abstract IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues();

        /// <summary>
        /// Each constructor fixes one combination of lookup filters; a filter it doesn't take stays
        /// at None, ColumnReferenceString.Empty or a null id.
        /// </summary>
        internal StyleFormatProvider(StyleRuleElement styleRuleElement)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = StyleRuleFormatScope.None;
            FormatDataClass = StyleRuleFormatDataClass.None;
            FormatField = ColumnReferenceString.Empty;
            FormatId = null;
        }

        internal StyleFormatProvider(StyleRuleElement styleRuleElement, string formatId)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = StyleRuleFormatScope.None;
            FormatDataClass = StyleRuleFormatDataClass.None;
            FormatField = ColumnReferenceString.Empty;
            FormatId = formatId;
        }

        internal StyleFormatProvider(StyleRuleElement styleRuleElement, ColumnReferenceString formatField)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = StyleRuleFormatScope.None;
            FormatDataClass = StyleRuleFormatDataClass.None;
            FormatField = formatField;
            FormatId = null;
        }

        internal StyleFormatProvider(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = StyleRuleFormatScope.None;
            FormatDataClass = formatDataClass;
            FormatField = formatField;
            FormatId = null;
        }

        internal StyleFormatProvider(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = formatScope;
            FormatDataClass = StyleRuleFormatDataClass.None;
            FormatField = ColumnReferenceString.Empty;
            FormatId = null;
        }

        internal StyleFormatProvider(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = StyleRuleFormatScope.None;
            FormatDataClass = formatDataClass;
            FormatField = ColumnReferenceString.Empty;
            FormatId = null;
        }

        internal StyleFormatProvider(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass)
        {
            this.StyleRuleElement = styleRuleElement;
            FormatScope = formatScope;
            FormatDataClass = formatDataClass;
            FormatField = ColumnReferenceString.Empty;
            FormatId = null;
        }

        internal StyleRuleElement StyleRuleElement { get; }

        internal StyleRuleFormatScope FormatScope { get; }

        internal StyleRuleFormatDataClass FormatDataClass { get; }

        /// <summary>
        /// Unlike the other filters this one can be changed after construction, and
        /// FindFormatRuleAttrs reads it on each call, so a change affects later lookups.
        /// </summary>
        internal ColumnReferenceString FormatField { get; set; }

        internal string FormatId { get; }

        internal void Load(IEnumerable<IStyleLocalType> styleFfsXmlSet)
        {
            // A null or empty style set is rejected here, before Clear or OnLoad are reached.
            Guard.AgainstNullOrEmpty(styleFfsXmlSet, nameof(styleFfsXmlSet));

            Clear();

            var elName = this.StyleRuleElement.GetSeldavexValue();

            // Each style contributes every rule it finds for this element's name, flattened in
            // style order.
            var ruleFfsXmlSet = styleFfsXmlSet.SelectMany(s => s.FindRulesByElement(elName));

            OnLoad(ruleFfsXmlSet);
        }

        internal bool IsFormatAttrSupported(string attr)
        {
            // An unrecognized name yields null and is reported as unsupported instead of reaching
            // the abstract overload.
            var attrEnum = attr.TryParseSeldavexValue<StyleRuleFormatAttr>();
            if (attrEnum == null)
            {
                return false;
            }

            return IsFormatAttrSupported(attrEnum.Value);
        }

        /// <summary>
        /// This default returns null for every attribute unless a subclass overrides it.
        /// </summary>
        internal virtual FormattedText GetFormattedText(StyleRuleFormatAttr attr) => null;

        internal IEnumerable<StyleRuleLocalType.FormatLocalType> FindFormatRuleAttrs(IEnumerable<StyleRuleLocalType> ffsXmlSet, StyleRuleFormatAttr attr)
        {
            var attrValue = attr.GetSeldavexValue();
            var scopeValue = FormatScope.GetSeldavexValue();
            var dcValue = FormatDataClass.GetSeldavexValue();
            // An invalid field reference is passed as a null field filter rather than as its
            // string form.
            var fieldValue = FormatField.IsValid ? FormatField.ToString() : null;

            return ffsXmlSet.SelectMany(r => r.FindFormats(attrValue, scopeValue, dcValue, fieldValue, FormatId));
        }

        internal string FindFormatRuleAttrValue(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet, StyleRuleFormatAttr attr)
        {
            // Only the first matching format is used: the earliest matching style wins, then the
            // earliest rule within it. No match gives null.
            var xml = FindFormatRuleAttrs(ruleFfsXmlSet, attr).FirstOrDefault();
            return xml?.Value.DefaultNonEmptyValue();
        }

        internal void SetNonNullFormatRuleAttr(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet, StyleRuleFormatAttr attr, Action<string> setValue)
        {
            var value = FindFormatRuleAttrValue(ruleFfsXmlSet, attr);
            if (value != null)
            {
                setValue(value);
            }
        }

        internal void SetMatchingStringFormatRuleAttr(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet, StyleRuleFormatAttr attr, string matchString, Action<bool> setValue, StringComparison comparison = StringComparison.Ordinal)
        {
            var value = FindFormatRuleAttrValue(ruleFfsXmlSet, attr);
            if (value != null)
            {
                // For example, with the default ordinal comparison a stored "True" against
                // matchString "true" sets false, while a missing value calls nothing.
                var matched = string.Equals(value, matchString, comparison);
                setValue(matched);
            }
        }

        internal void SetIntFormatRuleAttr(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet, StyleRuleFormatAttr attr, Action<int> setValue)
        {
            var value = FindFormatRuleAttrValue(ruleFfsXmlSet, attr);
            if (value != null)
            {
                // With the XML culture, int.Parse throws on text that isn't an integer or is out
                // of Int32 range, such as "12.5" or "3000000000".
                setValue(int.Parse(value, TableauCulture.XmlCulture));
            }
        }

        internal void SetColorFormatRuleAttr(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet, StyleRuleFormatAttr attr, Action<Color> setValue)
        {
            var value = FindFormatRuleAttrValue(ruleFfsXmlSet, attr);
            if (value != null)
            {
                var color = SeldavexColorTranslator.FromSeldavex(value);
                // If the translator returns null, the setter is not called, the same as for a
                // missing value.
                if (color != null)
                {
                    setValue(color.Value);
                }
            }
        }

        internal void SetEnumFormatRuleAttr<T>(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet, StyleRuleFormatAttr attr, Action<T?> setValue) where T : struct, IConvertible
        {
            var xmls = FindFormatRuleAttrs(ruleFfsXmlSet, attr);
            T? value = null;
            var first = xmls.FirstOrDefault();
            if (first != null)
            {
                value = first.Value.DefaultParsableValue<T>();
            }

            // Unlike the other helpers this always calls the setter, passing null when no format
            // matched.
            setValue(value);
        }
    }
}
