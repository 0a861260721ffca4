namespace Seldavex.PowerTools.Workbook.Formatting
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Physical;
    using static Physical.StylesheetStyle;

    /// <summary>
    /// A style provider for one format attribute of one style rule element, holding its value as T.
    /// An unset value (null) is not written.
    /// </summary>
    public abstract class StyleFormatOption<T> : StyleFormatProvider
    {
        internal StyleFormatOption(StyleRuleElement styleRuleElement, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement)
        {
            FormatAttr = formatAttr;
        }

        internal StyleFormatOption(StyleRuleElement styleRuleElement, string formatId, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatId)
        {
            FormatAttr = formatAttr;
        }

        internal StyleFormatOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField)
        {
            FormatAttr = formatAttr;
        }

        internal StyleFormatOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatDataClass)
        {
            FormatAttr = formatAttr;
        }

        internal StyleFormatOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope)
        {
            FormatAttr = formatAttr;
        }

        internal StyleFormatOption(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatDataClass)
        {
            FormatAttr = formatAttr;
        }

        internal StyleFormatOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatDataClass)
        {
            FormatAttr = formatAttr;
        }

        internal StyleRuleFormatAttr FormatAttr { get; }

        public T Value { get; set; }

        protected abstract void LoadValue(IEnumerable<StyleRuleLocalType.FormatLocalType> ffsXmlSet);

        protected abstract string GetValueString();

        internal override void Clear()
        {
            Value = default(T);
        }

        internal override void OnLoad(IEnumerable<StyleRuleLocalType> ruleFfsXmlSet)
        {
            LoadValue(FindFormatRuleAttrs(ruleFfsXmlSet, FormatAttr).ToList());
        }

        internal override bool IsFormatAttrSupported(StyleRuleFormatAttr attr)
        {
            return attr == FormatAttr;
        }

        internal override IDictionary<StyleRuleFormatAttr, string> GetFormatAttrValues()
        {
            var values = new Dictionary<StyleRuleFormatAttr, string>();
            var value = GetValueString();
            if (value != null)
            {
                values.Add(FormatAttr, value);
            }

            return values;
        }

        public override string ToString()
        {
            return GetValueString() ?? string.Empty;
        }
    }

    /// <summary>A colour format attribute, written as "#rrggbb" (with alpha when not opaque).</summary>
    internal sealed class StyleFormatColorOption : StyleFormatOption<Color?>
    {
        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatAttr)
        {
        }

        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, string formatId, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatId, formatAttr)
        {
        }

        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatAttr)
        {
        }

        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatDataClass, formatAttr)
        {
        }

        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatAttr)
        {
        }

        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatDataClass, formatAttr)
        {
        }

        internal StyleFormatColorOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatDataClass, formatAttr)
        {
        }

        protected override void LoadValue(IEnumerable<StyleRuleLocalType.FormatLocalType> ffsXmlSet)
        {
            var value = ffsXmlSet.FirstOrDefault()?.Value?.DefaultNonEmptyValue();
            Value = value == null ? null : SeldavexColorTranslator.FromSeldavex(value);
        }

        protected override string GetValueString()
        {
            return Value.HasValue ? Value.ToSeldavex() : null;
        }
    }

    /// <summary>A format attribute whose values are the file values of an enum.</summary>
    internal sealed class StyleFormatEnumOption<T> : StyleFormatOption<T?>
        where T : struct, IConvertible
    {
        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatAttr)
        {
        }

        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, string formatId, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatId, formatAttr)
        {
        }

        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatAttr)
        {
        }

        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, ColumnReferenceString formatField, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatField, formatDataClass, formatAttr)
        {
        }

        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatAttr)
        {
        }

        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatDataClass, formatAttr)
        {
        }

        internal StyleFormatEnumOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatDataClass, formatAttr)
        {
        }

        protected override void LoadValue(IEnumerable<StyleRuleLocalType.FormatLocalType> ffsXmlSet)
        {
            Value = ffsXmlSet.FirstOrDefault()?.Value?.DefaultParsableValue<T>();
        }

        protected override string GetValueString()
        {
            return Value.HasValue ? Value.Value.GetSeldavexValue() : null;
        }
    }

    /// <summary>A true/false format attribute.</summary>
    internal sealed class StyleFormatBooleanOption : StyleFormatOption<bool?>
    {
        internal StyleFormatBooleanOption(StyleRuleElement styleRuleElement, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatAttr)
        {
        }

        internal StyleFormatBooleanOption(StyleRuleElement styleRuleElement, string formatId, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatId, formatAttr)
        {
        }

        internal StyleFormatBooleanOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatAttr)
        {
        }

        internal StyleFormatBooleanOption(StyleRuleElement styleRuleElement, StyleRuleFormatScope formatScope, StyleRuleFormatDataClass formatDataClass, StyleRuleFormatAttr formatAttr)
            : base(styleRuleElement, formatScope, formatDataClass, formatAttr)
        {
        }

        protected override void LoadValue(IEnumerable<StyleRuleLocalType.FormatLocalType> ffsXmlSet)
        {
            var value = ffsXmlSet.FirstOrDefault()?.Value?.DefaultNonEmptyValue();
            Value = value == null ? null : System.Xml.XmlConvert.ToBoolean(value);
        }

        protected override string GetValueString()
        {
            return Value.HasValue ? (Value.Value ? "true" : "false") : null;
        }
    }
}

namespace Seldavex.PowerTools.Workbook.Physical
{
    using static Physical.StylesheetStyle;

    /// <summary>
    /// Identifies one format of a style rule: the rule's element and the format's attr, scope, data class,
    /// field and id. Two descriptors with the same parts are equal.
    /// </summary>
    internal sealed record StyleRuleFormatDescriptor
    {
        public StyleRuleFormatDescriptor()
        {
        }

        public StyleRuleFormatDescriptor(string element, StyleRuleLocalType.FormatLocalType format)
        {
            Element = element;
            Attr = format.Attr.DefaultNonEmptyValue();
            Field = format.Field.DefaultNonEmptyValue();
            Id = format.Id.DefaultNonEmptyValue();
            DataClass = format.DataClass.DefaultNonEmptyValue();
            Scope = format.Scope.DefaultNonEmptyValue();
        }

        public string Element { get; init; }

        public string Attr { get; init; }

        public string Field { get; init; }

        public string Id { get; init; }

        public string DataClass { get; init; }

        public string Scope { get; init; }

        /// <summary>A new format element carrying the descriptor's attr, scope, data class, field and id.</summary>
        public StyleRuleLocalType.FormatLocalType CreateFormat()
        {
            var format = new StyleRuleLocalType.FormatLocalType();
            format.Attr.SetSingleValue(Attr);
            format.Scope.SetSingleValue(Scope);
            format.DataClass.SetSingleValue(DataClass);
            format.Field.SetSingleValue(Field);
            format.Id.SetSingleValue(Id);
            return format;
        }
    }
}
