/*
 * Assembles a SimpleSchema from one root element and any number of fragments, each shaped through
 * its own builder and an optional callback. Root replaces any earlier root, while Fragment appends
 * to the schema's fragment list. ToSimpleSchema validates the accumulated schema and returns that
 * same instance, so calls made afterwards change the returned schema without being validated.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2.Builders
{
    public class SimpleSchemaBuilder
    {
        private readonly SimpleSchema _ss;

        public SimpleSchemaBuilder()
        {
            _ss = new SimpleSchema();
        }

        public SimpleSchemaBuilder Root(string localName, Action<SSElementBuilder> builder)
        {
            // Both short overloads pass enough positional arguments to reach the full overloads,
            // giving an element with no value and no flags.
            return this.Root(localName, SSDataType.None, false, false, false, null, null, null, builder);
        }

        public SimpleSchemaBuilder Root(string localName, string namespaceUri, Action<SSElementBuilder> builder)
        {
            return this.Root(localName, namespaceUri, SSDataType.None, false, false, false, null, null, null, builder);
        }

        public SimpleSchemaBuilder Root(string localName, SSDataType dataType = SSDataType.None, bool nillable = false, bool anyElements = false, bool anyAttributes = false, string fragmentName = null, IEnumerable<SSElement> elements = null, IEnumerable<SSAttribute> attributes = null, Action<SSElementBuilder> builder = null)
        {
            return this.Root(localName, null, dataType, nillable, anyElements, anyAttributes, fragmentName, elements, attributes, builder);
        }

        public SimpleSchemaBuilder Root(string localName, string namespaceUri, SSDataType dataType = SSDataType.None, bool nillable = false, bool anyElements = false, bool anyAttributes = false, string fragmentName = null, IEnumerable<SSElement> elements = null, IEnumerable<SSAttribute> attributes = null, Action<SSElementBuilder> builder = null)
        {
            // Pre-built elements and attributes are added before the callback runs, so anything
            // the callback adds comes after them; unlike SSElementBuilder.Element, no Order is set
            // on the root.
            var rootBuilder = new SSElementBuilder()
                .LocalName(localName)
                .NamespaceUri(namespaceUri)
                .DataType(dataType)
                .Elements(elements)
                .Attributes(attributes);

            if (nillable) { rootBuilder.Nillable(); }
            if (anyElements) { rootBuilder.AnyElements(); }
            if (anyAttributes) { rootBuilder.AnyAttributes(); }
            // Applied after Nillable because that call clears the fragment name through
            // EnsureValue.
            if (fragmentName != null) { rootBuilder.Fragment(fragmentName); }
            if (builder != null) { builder(rootBuilder); }

            _ss.Root = rootBuilder.ToSSElement();

            return this;
        }

        public SimpleSchemaBuilder Fragment(string name, Action<SSFragmentBuilder> builder)
        {
            return this.Fragment(name, SSDataType.None, false, false, false, null, null, builder);
        }

        public SimpleSchemaBuilder Fragment(string name, SSDataType dataType = SSDataType.None, bool nillable = false, bool anyElements = false, bool anyAttributes = false, IEnumerable<SSElement> elements = null, IEnumerable<SSAttribute> attributes = null, Action<SSFragmentBuilder> builder = null)
        {
            // The fragment builder receives this schema builder, and the fragment is added to the
            // list only after the callback has run.
            var fragmentBuilder = new SSFragmentBuilder(this)
                .Name(name)
                .DataType(dataType)
                .Elements(elements)
                .Attributes(attributes);

            if (nillable) { fragmentBuilder.Nillable(); }
            if (anyElements) { fragmentBuilder.AnyElements(); }
            if (anyAttributes) { fragmentBuilder.AnyAttributes(); }
            if (builder != null) { builder(fragmentBuilder); }

            _ss.Fragments.Add(fragmentBuilder.ToSSFragment());

            return this;
        }

        /// <summary>
        /// Validation runs on each call before the instance is returned; the builder keeps the same
        /// schema, so a second call validates and returns it again.
        /// </summary>
        public SimpleSchema ToSimpleSchema()
        {
            SimpleSchemaValidationHelper.ValidateSchema(_ss);
            return _ss;
        }
    }

}
