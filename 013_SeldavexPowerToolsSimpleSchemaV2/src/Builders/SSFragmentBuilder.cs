/*
 * Builds one SSFragment through chained calls that all return the builder. The constructor hands a
 * fresh SSFragment to the base builder and keeps it in _f. The Element and Attribute overloads all
 * funnel into their fullest forms, which set flags on a child builder, run the caller's callback
 * and append the result to the fragment. Methods marked new re-expose base setters so a chain
 * keeps the SSFragmentBuilder type, and ToSSFragment hands back that same fragment.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2.Builders
{
    public class SSFragmentBuilder : SimpleSchemaElementBuilder
    {
        /// <summary>
        /// Stored from the constructor argument, which must not be null.
        /// </summary>
        private readonly SimpleSchemaBuilder _ss;
        private readonly SSFragment _f;

        public SSFragmentBuilder(SimpleSchemaBuilder schemaBuilder) : base(new SSFragment())
        {
            if (schemaBuilder == null)
            {
                throw new ArgumentNullException(nameof(schemaBuilder));
            }

            _ss = schemaBuilder;
            // Reads the base element back as an SSFragment so its Elements, Attributes and Value
            // can be reached directly; the cast throws if the base holds another type.
            _f = (SSFragment)base.Element;
        }

        public SSFragmentBuilder Name(string name)
        {
            _f.Name = name;

            return this;
        }

        /// <summary>
        /// Appends to the existing list rather than replacing it, and null is ignored. The added
        /// elements keep whatever Order they already have, but they raise the count that the next
        /// Element call uses as its order.
        /// </summary>
        public SSFragmentBuilder Elements(IEnumerable<SSElement> elements)
        {
            if (elements != null)
            {
                _f.Elements.AddRange(elements);
            }

            return this;
        }

        public SSFragmentBuilder Attributes(IEnumerable<SSAttribute> attributes)
        {
            if (attributes != null)
            {
                _f.Attributes.AddRange(attributes);
            }

            return this;
        }

        /// <summary>
        /// Shorthand with no data type, flags or fragment name, so only the callback configures the
        /// element.
        /// </summary>
        public SSFragmentBuilder Element(string localName, Action<SSElementBuilder> builder)
        {
            return Element(localName, SSDataType.None, false, false, false, false, false, null, builder);
        }

        public SSFragmentBuilder Element(string localName, string namespaceUri, Action<SSElementBuilder> builder)
        {
            return Element(localName, namespaceUri, SSDataType.None, false, false, false, false, false, null, builder);
        }

        /// <summary>
        /// Passes a null namespace on to the fullest overload.
        /// </summary>
        public SSFragmentBuilder Element(string localName, SSDataType dataType = SSDataType.None,
            bool optional = false, bool multiple = false, bool nillable = false, bool anyElements = false,
            bool anyAttributes = false, string fragmentName = null, Action<SSElementBuilder> builder = null)
        {
            return Element(localName, null, dataType, optional, multiple, nillable, anyElements, anyAttributes,
                fragmentName, builder);
        }

        public SSFragmentBuilder Element(string localName, string namespaceUri, SSDataType dataType = SSDataType.None,
            bool optional = false, bool multiple = false, bool nillable = false, bool anyElements = false,
            bool anyAttributes = false, string fragmentName = null, Action<SSElementBuilder> builder = null)
        {
            // A false flag makes no call, leaving the child builder as created.
            SSElementBuilder eleBuilder =
                new SSElementBuilder().LocalName(localName).NamespaceUri(namespaceUri).DataType(dataType);

            if (optional)
            {
                eleBuilder.Optional();
            }

            if (multiple)
            {
                eleBuilder.Multiple();
            }

            if (nillable)
            {
                eleBuilder.Nillable();
            }

            if (anyElements)
            {
                eleBuilder.AnyElements();
            }

            if (anyAttributes)
            {
                eleBuilder.AnyAttributes();
            }

            if (fragmentName != null)
            {
                eleBuilder.Fragment(fragmentName);
            }

            // The order is the element's position when it is inserted. With two elements already
            // in the fragment, this one gets order 2.
            eleBuilder.Order(_f.Elements.Count);

            // The callback runs after the flags and order are set, so anything it sets wins, and
            // it runs before ToSSElement, so its changes are part of the added element.
            if (builder != null)
            {
                builder(eleBuilder);
            }

            _f.Elements.Add(eleBuilder.ToSSElement());

            return this;
        }

        public SSFragmentBuilder Attribute(string localName, Action<SSAttributeBuilder> builder)
        {
            return Attribute(localName, SSDataType.None, false, false, builder);
        }


        public SSFragmentBuilder Attribute(string localName, string namespaceUri, Action<SSAttributeBuilder> builder)
        {
            return Attribute(localName, namespaceUri, SSDataType.None, false, false, builder);
        }

        public SSFragmentBuilder Attribute(string localName, SSDataType dataType = SSDataType.None,
            bool optional = false, bool nillable = false, Action<SSAttributeBuilder> builder = null)
        {
            return Attribute(localName, null, dataType, optional, nillable, builder);
        }

        /// <summary>
        /// Follows the same pattern as Element, but attributes get no order value and have no
        /// multiple or any-content flags.
        /// </summary>
        public SSFragmentBuilder Attribute(string localName, string namespaceUri,
            SSDataType dataType = SSDataType.None, bool optional = false, bool nillable = false,
            Action<SSAttributeBuilder> builder = null)
        {
            SSAttributeBuilder attrBuilder =
                new SSAttributeBuilder().LocalName(localName).NamespaceUri(namespaceUri).DataType(dataType);

            if (optional)
            {
                attrBuilder.Optional();
            }

            if (nillable)
            {
                attrBuilder.Nillable();
            }

            if (builder != null)
            {
                builder(attrBuilder);
            }

            _f.Attributes.Add(attrBuilder.ToSSAttribute());

            return this;
        }

        /// <summary>
        /// Hides the base method only to return this builder type, and the base call does the work.
        /// </summary>
        public new SSFragmentBuilder DataType(SSDataType dataType)
        {
            base.DataType(dataType);

            return this;
        }

        public new SSFragmentBuilder Boolean(string trueValue, string falseValue)
        {
            base.Boolean(trueValue, falseValue);

            return this;
        }

        /// <summary>
        /// Calls EnsureValue before touching _f.Value, then sets IsOptional on that value rather
        /// than on the fragment itself.
        /// </summary>
        public SSFragmentBuilder Nillable()
        {
            EnsureValue();

            _f.Value.IsOptional = true;

            return this;
        }

        public new SSFragmentBuilder Enum(params string[] enumValues)
        {
            base.Enum(enumValues);

            return this;
        }

        public new SSFragmentBuilder AnyElements()
        {
            base.AnyElements();

            return this;
        }

        public new SSFragmentBuilder AnyAttributes()
        {
            base.AnyAttributes();

            return this;
        }

        /// <summary>
        /// Returns the live fragment, not a copy, so later builder calls keep changing it.
        /// </summary>
        public SSFragment ToSSFragment()
        {
            return _f;
        }

        public override string ToString()
        {
            return _f.ToString();
        }
    }
}
