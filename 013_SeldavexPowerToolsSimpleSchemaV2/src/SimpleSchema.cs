using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// A simple schema document: a root element and the fragments its elements point at.
    /// </summary>
    public class SimpleSchema : ISimpleSchema
    {
        private const string SCHEMA_EL = "SimpleSchema";
        private const string FRAGMENT_EL = "Fragment";
        private const string ELEMENT_EL = "Element";
        private const string ATTRIBUTE_EL = "Attribute";
        private const string VALUE_EL = "Value";

        public SimpleSchema()
        {
        }

        public SimpleSchema(SSElement root)
        {
            Root = root;
        }

        public IList<SSFragment> Fragments { get; } = new List<SSFragment>();

        public SSElement Root { get; set; }

        /// <summary>
        /// Applies hints: first fragment hints (elements of the root tree whose path has a fragment
        /// hint are moved into that fragment and point at it), then node hints by path, then the
        /// aliasing rule for nodes still without an alias.
        /// </summary>
        public void ApplyHints(IHints hints, RefinementOptions options = null)
        {
            if (hints == null) throw new ArgumentNullException(nameof(hints));

            this.RebuildPaths();

            if (Root != null)
            {
                foreach (var element in Root.DescendantElementsAndSelf().ToList())
                {
                    if (element.UsesFragment() || String.IsNullOrEmpty(element.Path))
                        continue;

                    var fragmentHint = hints.FindFragment(element.Path);
                    if (fragmentHint == null || String.IsNullOrEmpty(fragmentHint.Name))
                        continue;

                    var fragment = new SSFragment(fragmentHint.Name, element);
                    var existing = this.Fragment(fragmentHint.Name);
                    if (existing != null)
                        existing.Refine(fragment, options);
                    else
                        Fragments.Add(fragment);
                    element.FragmentName = fragmentHint.Name;
                }
                this.RebuildPaths();
            }

            foreach (var node in this.DescendantNodes().ToList())
            {
                if (!String.IsNullOrEmpty(node.Path))
                {
                    var nodeHint = hints.GetNodeHint(node.Path);
                    if (nodeHint != null)
                        node.Refine(nodeHint, options);
                }

                if (hints.Aliasing == AliasingHints.PascalCase && String.IsNullOrEmpty(node.Alias) && !String.IsNullOrEmpty(node.LocalName))
                    node.Alias = ToPascalCase(node.LocalName);
            }
        }

        private static string ToPascalCase(string name)
        {
            var builder = new StringBuilder(name.Length);
            bool upper = true;
            foreach (var c in name)
            {
                if (!Char.IsLetterOrDigit(c))
                {
                    upper = true;
                    continue;
                }
                builder.Append(upper ? Char.ToUpperInvariant(c) : c);
                upper = false;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Merges another schema (for example one inferred from another sample) into this one.
        /// Nodes found in one schema only become optional; fragments missing here are copied.
        /// </summary>
        public void Refine(ISimpleSchema otherSchema, RefinementOptions options = null)
        {
            if (otherSchema == null) throw new ArgumentNullException(nameof(otherSchema));

            if (Root == null)
                Root = otherSchema.Root?.Clone();
            else if (otherSchema.Root != null)
            {
                if (!Root.MatchesName(otherSchema.Root.LocalName, otherSchema.Root.NamespaceUri))
                    throw new SimpleSchemaException($"Schemas with different root elements cannot be merged. Root: \"{Root.QualifiedNameString()}\", Other root: \"{otherSchema.Root.QualifiedNameString()}\"");
                Root.Refine(otherSchema.Root, options);
            }

            foreach (var pair in Fragments.JoinByName(otherSchema.Fragments).ToList())
            {
                if (pair.A != null && pair.B != null)
                    pair.A.Refine(pair.B, options);
                else if (pair.B != null)
                    Fragments.Add(pair.B.Clone());
            }
        }

        public void Refine(IEnumerable<ISimpleSchema> otherSchemas, RefinementOptions options = null)
        {
            if (otherSchemas == null) throw new ArgumentNullException(nameof(otherSchemas));

            foreach (var otherSchema in otherSchemas)
                Refine(otherSchema, options);
        }

        public void SaveFile(string fileName, SimpleSchemaSaveOptions options = default(SimpleSchemaSaveOptions))
        {
            if (String.IsNullOrEmpty(fileName)) throw new ArgumentException("Must not be null or empty.", nameof(fileName));

            using (var stream = File.Create(fileName))
                Save(stream, options);
        }

        /// <summary>
        /// Writes the schema as XML (UTF-8), after validating it unless the options skip that.
        /// </summary>
        public void Save(Stream stream, SimpleSchemaSaveOptions options = default(SimpleSchemaSaveOptions))
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));

            if (!options.SkipValidation)
                this.ValidateSchema();

            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(SCHEMA_EL);
                foreach (var fragment in Fragments.ExceptNulls())
                {
                    writer.WriteStartElement(FRAGMENT_EL);
                    writer.WriteAttributeString("Name", fragment.Name ?? String.Empty);
                    WriteContent(writer, fragment);
                    writer.WriteEndElement();
                }
                if (Root != null)
                    WriteElement(writer, Root);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private static void WriteElement(XmlWriter writer, SSElement element)
        {
            writer.WriteStartElement(ELEMENT_EL);
            WriteNodeAttributes(writer, element);
            if (element.IsMultiple) writer.WriteAttributeString("Multiple", XmlConvert.ToString(true));
            if (element.Order.HasValue) writer.WriteAttributeString("Order", XmlConvert.ToString(element.Order.Value));
            if (!String.IsNullOrEmpty(element.FragmentName)) writer.WriteAttributeString("Fragment", element.FragmentName);
            WriteContent(writer, element);
            writer.WriteEndElement();
        }

        private static void WriteNodeAttributes(XmlWriter writer, ISimpleSchemaNode node)
        {
            writer.WriteAttributeString("LocalName", node.LocalName ?? String.Empty);
            if (!String.IsNullOrEmpty(node.NamespaceUri)) writer.WriteAttributeString("NamespaceUri", node.NamespaceUri);
            if (!String.IsNullOrEmpty(node.Alias)) writer.WriteAttributeString("Alias", node.Alias);
            if (!String.IsNullOrEmpty(node.Path)) writer.WriteAttributeString("Path", node.Path);
            if (node.IsOptional) writer.WriteAttributeString("Optional", XmlConvert.ToString(true));
        }

        /// <summary>
        /// Value, attributes and child elements (in their fixed order where the element has one).
        /// </summary>
        private static void WriteContent(XmlWriter writer, ISimpleSchemaElement element)
        {
            if (element.AnyElements) writer.WriteAttributeString("AnyElements", XmlConvert.ToString(true));
            if (element.AnyAttributes) writer.WriteAttributeString("AnyAttributes", XmlConvert.ToString(true));
            WriteValue(writer, element.Value);

            foreach (var attribute in element.Attributes.ExceptNulls())
            {
                writer.WriteStartElement(ATTRIBUTE_EL);
                WriteNodeAttributes(writer, attribute);
                WriteValue(writer, attribute.Value);
                writer.WriteEndElement();
            }

            var children = element.Elements.ExceptNulls();
            if (element.RequiresElementSorting)
                children = children.OrderBy(x => x.Order ?? Int32.MaxValue);
            foreach (var child in children)
                WriteElement(writer, child);
        }

        private static void WriteValue(XmlWriter writer, SSValue value)
        {
            if (value == null)
                return;

            writer.WriteStartElement(VALUE_EL);
            value.Serialize(writer);
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            return Root?.ToString() ?? SCHEMA_EL;
        }
    }
}
