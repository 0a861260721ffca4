using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical.FeatureFlag
{
    /// <summary>
    /// One attribute (plain or feature-flagged) read and written as a typed value. Booleans use the
    /// given literals ("true"/"false" unless the schema names others, such as "1"/"0" or "yes"/"no").
    /// </summary>
    public class XFeatureFlagTypedAttribute<T>
    {
        private readonly XmlTypeCode _typeCode;
        private readonly string _trueLiteral;
        private readonly string _falseLiteral;

        public XFeatureFlagTypedAttribute(XAttribute attribute, XmlTypeCode typeCode, string trueLiteral = "true", string falseLiteral = "false")
        {
            Attribute = attribute ?? throw new ArgumentNullException(nameof(attribute));
            _typeCode = typeCode;
            _trueLiteral = trueLiteral;
            _falseLiteral = falseLiteral;
        }

        public XAttribute Attribute { get; }

        /// <summary>The name the attribute is written with, feature-flag prefix included.</summary>
        public XFeatureFlagName Name => new XFeatureFlagName(Attribute.Name);

        public T Value
        {
            get { return Parse(Attribute.Value); }
            set { Attribute.Value = Format(value) ?? string.Empty; }
        }

        internal T Parse(string text)
        {
            if (typeof(T) == typeof(string) || typeof(T) == typeof(object))
            {
                return (T)(object)text;
            }

            if (string.IsNullOrEmpty(text))
            {
                return default(T);
            }

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            object value;
            if (type == typeof(bool))
            {
                value = text == _trueLiteral || (text != _falseLiteral && XmlConvert.ToBoolean(text));
            }
            else if (type == typeof(int))
            {
                value = XmlConvert.ToInt32(text);
            }
            else if (type == typeof(long))
            {
                value = XmlConvert.ToInt64(text);
            }
            else if (type == typeof(decimal))
            {
                value = XmlConvert.ToDecimal(text);
            }
            else if (type == typeof(double))
            {
                value = XmlConvert.ToDouble(text);
            }
            else
            {
                value = Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
            }

            return (T)value;
        }

        internal string Format(T value)
        {
            switch (value)
            {
                case null:
                    return null;
                case bool b:
                    return b ? _trueLiteral : _falseLiteral;
                default:
                    return XTypedServices.GetXmlString(value, XmlSchemaType.GetBuiltInSimpleType(_typeCode)?.Datatype, Attribute.Parent);
            }
        }

        /// <summary>Writes this attribute, under its exact name, onto the target element.</summary>
        public void CopyToElement(XTypedElement target)
        {
            target.Untyped.SetAttributeValue(Attribute.Name, Attribute.Value);
        }

        public override string ToString()
        {
            return Attribute.Value;
        }
    }

    /// <summary>The name of a feature-flagged attribute: the full name as written in the file.</summary>
    public readonly struct XFeatureFlagName
    {
        public XFeatureFlagName(XName fullName)
        {
            FullName = fullName;
        }

        public XName FullName { get; }

        public override string ToString()
        {
            return FullName.ToString();
        }
    }

    /// <summary>
    /// Live view of the attributes of an element that carry one plain name or one of its feature-flagged
    /// variants, each read and written as a typed value.
    /// </summary>
    public class XFeatureFlagTypedAttributeList<TAttribute, TValue> : IList<TAttribute>
        where TAttribute : XFeatureFlagTypedAttribute<TValue>
    {
        private readonly XTypedElement _parent;
        private readonly XName _name;
        private readonly Func<XAttribute, TAttribute> _wrap;

        protected XFeatureFlagTypedAttributeList(XTypedElement parent, XName name, XmlTypeCode typeCode, Func<XAttribute, TAttribute> wrap)
        {
            _parent = parent ?? throw new ArgumentNullException(nameof(parent));
            _name = name;
            TypeCode = typeCode;
            _wrap = wrap;
        }

        public XmlTypeCode TypeCode { get; }

        public XName Name => _name;

        private IEnumerable<XAttribute> Attributes()
        {
            return _parent.Untyped.Attributes().Where(a => a.Name.MatchFeatureFlagName(_name));
        }

        private XAttribute PlainAttribute()
        {
            return _parent.Untyped.Attribute(_name);
        }

        private TAttribute CreatePlain(TValue value)
        {
            var attribute = new XAttribute(_name, string.Empty);
            _parent.Untyped.Add(attribute);
            var typed = _wrap(attribute);
            typed.Value = value;
            return typed;
        }

        public TAttribute this[int index]
        {
            get { return _wrap(Attributes().ElementAt(index)); }
            set { _wrap(Attributes().ElementAt(index)).Value = value.Value; }
        }

        public int Count => Attributes().Count();

        public bool IsReadOnly => false;

        /// <summary>Adds the item's attribute under its own name; an attribute of that exact name takes its value.</summary>
        public void Add(TAttribute item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            XName name = item.Name.FullName.MatchFeatureFlagName(_name) ? item.Name.FullName : _name;
            XAttribute existing = _parent.Untyped.Attribute(name);
            if (existing != null)
            {
                existing.Value = item.Attribute.Value;
            }
            else
            {
                _parent.Untyped.Add(new XAttribute(name, item.Attribute.Value));
            }
        }

        public void Insert(int index, TAttribute item)
        {
            // attributes carry no order that the format relies on
            Add(item);
        }

        public void Clear()
        {
            foreach (var attribute in Attributes().ToList())
            {
                attribute.Remove();
            }
        }

        public bool Contains(TAttribute item)
        {
            return item != null && Attributes().Contains(item.Attribute);
        }

        public int IndexOf(TAttribute item)
        {
            return item == null ? -1 : Attributes().ToList().IndexOf(item.Attribute);
        }

        public bool Remove(TAttribute item)
        {
            if (!Contains(item))
            {
                return false;
            }

            item.Attribute.Remove();
            return true;
        }

        public void RemoveAt(int index)
        {
            Attributes().ElementAt(index).Remove();
        }

        public void CopyTo(TAttribute[] array, int arrayIndex)
        {
            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        public IEnumerator<TAttribute> GetEnumerator()
        {
            return Attributes().ToList().Select(_wrap).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>The plain attribute first, then the flagged variants, skipping empty ones.</summary>
        private IEnumerable<TAttribute> NonEmptyAttributes()
        {
            return this.Where(a => !string.IsNullOrEmpty(a.Attribute.Value))
                .OrderBy(a => FeatureFlagNames.IsFeatureFlagged(a.Name.FullName) ? 1 : 0);
        }

        /// <summary>The value of the plain attribute, or of the first flagged variant, that is not empty.</summary>
        public TValue DefaultNonEmptyValue()
        {
            var attribute = NonEmptyAttributes().FirstOrDefault();
            return attribute == null ? default(TValue) : attribute.Value;
        }

        public IEnumerable<TValue> NonEmptyAttributeValues()
        {
            return NonEmptyAttributes().Select(a => a.Value).ToList();
        }

        /// <summary>The first non-empty value that names a member of the enum through its file value.</summary>
        public TEnum? DefaultParsableValue<TEnum>()
            where TEnum : struct, IConvertible
        {
            foreach (var attribute in NonEmptyAttributes())
            {
                TEnum? value = attribute.Attribute.Value.TryParseSeldavexValue<TEnum>();
                if (value.HasValue)
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>Sets every variant to the value, or creates the plain attribute when there is none; null removes them all.</summary>
        public void SetAllOrCreateSingle(TValue value)
        {
            if (value == null)
            {
                Clear();
                return;
            }

            var attributes = this.ToList();
            if (attributes.Count == 0)
            {
                CreatePlain(value);
                return;
            }

            foreach (var attribute in attributes)
            {
                attribute.Value = value;
            }
        }

        /// <summary>Leaves only the plain attribute, holding the value; null removes them all.</summary>
        public void SetSingleValue(TValue value)
        {
            foreach (var attribute in Attributes().Where(a => a.Name != _name).ToList())
            {
                attribute.Remove();
            }

            XAttribute plain = PlainAttribute();
            if (value == null)
            {
                plain?.Remove();
            }
            else if (plain == null)
            {
                CreatePlain(value);
            }
            else
            {
                _wrap(plain).Value = value;
            }
        }

        public bool ContainsValue(TValue value)
        {
            return ContainsValue(value, EqualityComparer<TValue>.Default);
        }

        /// <summary>
        /// True when a variant holds the value (a null comparer compares by default equality); a null value
        /// stands for "not set" and matches a list with no non-empty attribute.
        /// </summary>
        public bool ContainsValue(TValue value, IEqualityComparer<TValue> comparer)
        {
            if (value == null)
            {
                return !NonEmptyAttributes().Any();
            }

            comparer ??= EqualityComparer<TValue>.Default;
            return this.Any(a => !string.IsNullOrEmpty(a.Attribute.Value) && comparer.Equals(a.Value, value));
        }

        /// <summary>Sets every variant holding the old value to the new one.</summary>
        public void ReplaceValues(TValue oldValue, TValue newValue)
        {
            foreach (var attribute in this.Where(a => EqualityComparer<TValue>.Default.Equals(a.Value, oldValue)).ToList())
            {
                attribute.Value = newValue;
            }
        }

        /// <summary>True when there is no attribute, or one of them is empty or holds the default value.</summary>
        public bool ContainsAnyDefaultValueOrIsEmpty(TValue defaultValue)
        {
            var attributes = this.ToList();
            return attributes.Count == 0
                || attributes.Any(a => string.IsNullOrEmpty(a.Attribute.Value) || EqualityComparer<TValue>.Default.Equals(a.Value, defaultValue));
        }

        /// <summary>Replaces the target's attributes of this name with copies of these (plain and flagged).</summary>
        public void CopyAllToElement(XTypedElement target)
        {
            foreach (var attribute in target.Untyped.Attributes().Where(a => a.Name.MatchFeatureFlagName(_name)).ToList())
            {
                attribute.Remove();
            }

            foreach (var attribute in Attributes())
            {
                target.Untyped.SetAttributeValue(attribute.Name, attribute.Value);
            }
        }

        public bool IsNullOrEmpty()
        {
            return !Attributes().Any();
        }
    }

    public class XFeatureFlagTypedAttributeList<T> : XFeatureFlagTypedAttributeList<XFeatureFlagTypedAttribute<T>, T>
    {
        public XFeatureFlagTypedAttributeList(XTypedElement parent, XName name, XmlTypeCode typeCode)
            : base(parent, name, typeCode, a => new XFeatureFlagTypedAttribute<T>(a, typeCode))
        {
        }

        public static XFeatureFlagTypedAttributeList<T> Initialize(XTypedElement parent, IList<XFeatureFlagTypedAttribute<T>> values, XName name, XmlTypeCode typeCode)
        {
            var list = new XFeatureFlagTypedAttributeList<T>(parent, name, typeCode);
            XTypedServices.SetList(list, values);
            return list;
        }
    }

    public class XFeatureFlagNullableBooleanAttribute : XFeatureFlagTypedAttribute<bool?>
    {
        public XFeatureFlagNullableBooleanAttribute(XAttribute attribute, string trueLiteral, string falseLiteral)
            : base(attribute, XmlTypeCode.Boolean, trueLiteral, falseLiteral)
        {
        }
    }

    public class XFeatureFlagNullableBooleanAttributeList : XFeatureFlagTypedAttributeList<XFeatureFlagNullableBooleanAttribute, bool?>
    {
        public XFeatureFlagNullableBooleanAttributeList(XTypedElement parent, XName name, XmlTypeCode typeCode, string trueLiteral, string falseLiteral)
            : base(parent, name, typeCode, a => new XFeatureFlagNullableBooleanAttribute(a, trueLiteral, falseLiteral))
        {
        }

        public static XFeatureFlagNullableBooleanAttributeList Initialize(XTypedElement parent, IList<XFeatureFlagNullableBooleanAttribute> values, XName name, XmlTypeCode typeCode, string trueLiteral, string falseLiteral)
        {
            var list = new XFeatureFlagNullableBooleanAttributeList(parent, name, typeCode, trueLiteral, falseLiteral);
            XTypedServices.SetList(list, values);
            return list;
        }
    }

    public class XFeatureFlagBooleanAttribute : XFeatureFlagTypedAttribute<bool>
    {
        public XFeatureFlagBooleanAttribute(XAttribute attribute, string trueLiteral, string falseLiteral)
            : base(attribute, XmlTypeCode.Boolean, trueLiteral, falseLiteral)
        {
        }
    }

    public class XFeatureFlagBooleanAttributeList : XFeatureFlagTypedAttributeList<XFeatureFlagBooleanAttribute, bool>
    {
        public XFeatureFlagBooleanAttributeList(XTypedElement parent, XName name, XmlTypeCode typeCode, string trueLiteral, string falseLiteral)
            : base(parent, name, typeCode, a => new XFeatureFlagBooleanAttribute(a, trueLiteral, falseLiteral))
        {
        }

        public static XFeatureFlagBooleanAttributeList Initialize(XTypedElement parent, IList<XFeatureFlagBooleanAttribute> values, XName name, XmlTypeCode typeCode, string trueLiteral, string falseLiteral)
        {
            var list = new XFeatureFlagBooleanAttributeList(parent, name, typeCode, trueLiteral, falseLiteral);
            XTypedServices.SetList(list, values);
            return list;
        }
    }
}
