/*
 * Builds an SSElement tree. The element's own value settings come from the shared base builder,
 * while Element and Attribute create a child builder, apply the flags, run the optional callback
 * on it and append the finished child to this element. Every Element overload and every Attribute
 * overload ends in its namespace-aware overload that takes all parameters. Members hidden with new
 * only call the base and return this, so calls can be chained. Any call that creates or reuses the
 * value runs the overridden EnsureValue, which also clears a fragment reference.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2.Builders
{
    public class SSElementBuilder : SimpleSchemaElementBuilder
    {
        /// <summary>
        /// Same object as base.Element, held under its concrete type so element-only members such
        /// as Elements, Order and FragmentName can be set.
        /// </summary>
        private readonly SSElement _el;

        public SSElementBuilder() : base(new SSElement())
        {
            _el = (SSElement)base.Element;
        }

        public SSElementBuilder LocalName(string name)
        {
            _el.LocalName = name;
            return this;
        }

        public SSElementBuilder NamespaceUri(string uri)
        {
            _el.NamespaceUri = uri;
            return this;
        }

        /// <summary>
        /// Appends the given elements unchanged and without assigning Order; null is ignored.
        /// </summary>
        public SSElementBuilder Elements(IEnumerable<SSElement> elements)
        {
            if(elements != null) { _el.Elements.AddRange(elements); }
            return this;
        }

        public SSElementBuilder Attributes(IEnumerable<SSAttribute> attributes)
        {
            if(attributes != null) { _el.Attributes.AddRange(attributes); }
            return this;
        }

        public SSElementBuilder Element(string localName, Action<SSElementBuilder> builder)
        {
            // With nine arguments this resolves to the overload with defaulted parameters, giving
            // a child with no value and no flags.
            return this.Element(localName, SSDataType.None, false, false, false, false, false, null, builder);
        }

        public SSElementBuilder Element(string localName, string namespaceUri, Action<SSElementBuilder> builder)
        {
            return this.Element(localName, namespaceUri, SSDataType.None, false, false, false, false, false, null, builder);
        }

        public SSElementBuilder Element(string localName, 
            SSDataType dataType = SSDataType.None, 
            bool optional = false, 
            bool multiple = false, 
            bool nillable = false, 
            bool anyElements = false, 
            bool anyAttributes = false, 
            string fragmentName = null, 
            Action<SSElementBuilder> builder = null)
        {
            return Element(localName, null, dataType, optional, multiple, nillable, anyElements, anyAttributes, fragmentName, builder);
        }

        public SSElementBuilder Element(string localName, string namespaceUri, SSDataType dataType = SSDataType.None, bool optional = false, bool multiple = false, bool nillable = false, bool anyElements = false, bool anyAttributes = false, string fragmentName = null, Action<SSElementBuilder> builder = null)
        {
            var chil = new SSElementBuilder()
                .LocalName(localName)
                .NamespaceUri(namespaceUri)
                .DataType(dataType);

            // Fragment is applied after DataType and Nillable because both can run EnsureValue,
            // which would clear the fragment name again.
            if (optional) { chil.Optional(); }
            if (multiple) { chil.Multiple(); }
            if (nillable) { chil.Nillable(); }
            if (anyElements) { chil.AnyElements(); }
            if (anyAttributes) { chil.AnyAttributes(); }
            if (fragmentName != null) { chil.Fragment(fragmentName); }

            // Order is the child's index among this element's children at the time it is added:
            // with two children already present, the new one gets 2.
            chil.Order(_el.Elements.Count);

            // The callback runs after the flags, so anything it sets wins; calling DataType with a
            // real type, Boolean, Enum or Nillable in it drops a fragment set through
            // fragmentName.
            if (builder != null) { builder(chil); }

            _el.Elements.Add(chil.ToSSElement());

            return this;
        }

        public SSElementBuilder Attribute(string localName, Action<SSAttributeBuilder> builder)
        {
            return this.Attribute(localName, SSDataType.None, false, false, builder);
        }
        public SSElementBuilder Attribute(string localName, string namespaceUri, Action<SSAttributeBuilder> builder)
        {
            return this.Attribute(localName, namespaceUri, SSDataType.None, false, false, builder);
        }

        public SSElementBuilder Attribute(string localName, SSDataType dataType = SSDataType.None, bool optional = false, bool nillable = false, Action<SSAttributeBuilder> builder = null)
        {
            return this.Attribute(localName, null, dataType, optional, nillable, builder);
        }

        public SSElementBuilder Attribute(string localName, string namespaceUri, SSDataType dataType = SSDataType.None, bool optional = false, bool nillable = false, Action<SSAttributeBuilder> builder = null)
        {
            // Built in the same order as a child element: type, flags, then the callback, which
            // can override any of them.
            var attr = new SSAttributeBuilder()
                .LocalName(localName)
                .NamespaceUri(namespaceUri)
                .DataType(dataType);

            if (optional) { attr.Optional(); }
            if (nillable) { attr.Nillable(); }
            if (builder != null) { builder(attr); }

            _el.Attributes.Add(attr.ToSSAttribute());

            return this;
        }

        public new SSElementBuilder DataType(SSDataType dataType)
        {
            base.DataType(dataType);
            return this;
        }

        public new SSElementBuilder Boolean(string trueValue, string falseValue)
        {
            base.Boolean(trueValue, falseValue);
            return this;
        }

        /// <summary>
        /// Sets IsOptional on the value, not on the element, and through the overridden EnsureValue
        /// clears any fragment name.
        /// </summary>
        public SSElementBuilder Nillable()
        {
            EnsureValue();
            _el.Value.IsOptional = true;
            return this;
        }

        /// <summary>
        /// Returns the live instance, so later calls on this builder still change it.
        /// </summary>
        public SSElement ToSSElement()
        {
            return _el;
        }

        public SSElementBuilder Multiple()
        {
            _el.IsMultiple = true;
            return this;
        }

        public SSElementBuilder Optional()
        {
            _el.IsOptional = true;
            return this;
        }

        public new SSElementBuilder Enum(params string[] enumValues)
        {
            base.Enum(enumValues);
            return this;
        }

        public SSElementBuilder Fragment(string fragmentName)
        {
            _el.FragmentName = fragmentName;
            return this;
        }

        /// <summary>
        /// Every path that creates or reuses the value (DataType with a real type, Boolean, Enum,
        /// Nillable) also clears FragmentName, even when the value already existed; DataType(None)
        /// never calls this and so keeps the fragment.
        /// </summary>
        protected override void EnsureValue()
        {
            base.EnsureValue();
            _el.FragmentName = null;
        }

        public new SSElementBuilder AnyElements()
        {
            base.AnyElements();
            return this;
        }

        public new SSElementBuilder AnyAttributes()
        {
            base.AnyAttributes();
            return this;
        }
        public SSElementBuilder Order(int? order)
        {
            _el.Order = order;
            return this;
        }

        public override string ToString()
        {
            return _el.ToString();
        }
    }
}
