using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Seldavex.PowerTools.SimpleSchemaV2.FeatureFlags;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// An element of the schema: either it holds its own value, attributes and child elements,
    /// or it points at a fragment (<see cref="FragmentName"/>) that holds them.
    /// </summary>
    public class SSElement : SSNode, ISimpleSchemaElement
    {
        public SSElement()
        {
        }

        public SSElement(string localName, string namespaceUri)
            : base(localName, namespaceUri)
        {
        }

        public SSElement(XmlQualifiedName qualifiedName)
            : base(qualifiedName.Name, qualifiedName.Namespace)
        {
        }

        /// <summary>
        /// Takes the name of the element the reader is on, without any feature-flag wrapper.
        /// </summary>
        public SSElement(XmlReader reader)
        {
            if (reader is null)
                throw new ArgumentNullException(nameof(reader));

            LocalName = reader.LocalName.CleanFeatureFlaggedName();
            NamespaceUri = reader.NamespaceURI;
        }

        private string _fragmentName = String.Empty;

        /// <summary>
        /// Name of the fragment this element points at; empty (never null) when it has none.
        /// </summary>
        public string FragmentName
        {
            get { return _fragmentName; }
            set { _fragmentName = value ?? String.Empty; }
        }

        public bool IsMultiple { get; set; }

        /// <summary>
        /// Position among the parent's child elements, where the schema fixes one.
        /// </summary>
        public int? Order { get; set; }

        public IList<SSElement> Elements { get; } = new List<SSElement>();

        public IList<SSAttribute> Attributes { get; } = new List<SSAttribute>();

        public bool AnyElements { get; set; }

        public bool AnyAttributes { get; set; }

        /// <summary>
        /// True when any child element has a fixed order.
        /// </summary>
        public bool RequiresElementSorting
        {
            get { return Elements.Any(x => x != null && x.Order.HasValue); }
        }

        /// <summary>
        /// Merges the other element in: alias, optionality, multiplicity, fragment name, value,
        /// attributes and child elements. Nodes found on one side only become optional.
        /// </summary>
        public void Refine(SSElement other, RefinementOptions options = null)
        {
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            if (String.IsNullOrEmpty(Alias))
                Alias = other.Alias;
            if (other.IsOptional) IsOptional = true;
            if (other.IsMultiple) IsMultiple = true;
            if (String.IsNullOrEmpty(FragmentName))
                FragmentName = other.FragmentName;

            RefineContent(this, other, options);
        }

        /// <summary>
        /// Merges value, any-node flags, attributes and child elements of <paramref name="other"/>
        /// into <paramref name="target"/>; used for elements and fragments alike.
        /// </summary>
        internal static void RefineContent(ISimpleSchemaElement target, ISimpleSchemaElement other, RefinementOptions options)
        {
            if (target.Value == null && other.Value != null)
                target.Value = other.Value.Clone();
            else if (other.Value != null)
                target.Value.Refine(other.Value, options);

            target.AnyElements |= other.AnyElements;
            target.AnyAttributes |= other.AnyAttributes;

            foreach (var pair in target.Attributes.JoinByName(other.Attributes).ToList())
            {
                if (pair.A != null && pair.B != null)
                    pair.A.Refine(pair.B, options);
                else if (pair.A != null)
                    pair.A.IsOptional = true;
                else if (pair.B != null)
                {
                    var attribute = pair.B.Clone();
                    attribute.IsOptional = true;
                    target.Attributes.Add(attribute);
                }
            }

            foreach (var pair in target.Elements.JoinByName(other.Elements).ToList())
            {
                if (pair.A != null && pair.B != null)
                    pair.A.Refine(pair.B, options);
                else if (pair.A != null)
                    pair.A.IsOptional = true;
                else if (pair.B != null)
                {
                    var element = pair.B.Clone();
                    element.IsOptional = true;
                    target.Elements.Add(element);
                }
            }
        }

        /// <summary>
        /// Deep copy of this element, its value, attributes and child elements.
        /// </summary>
        public virtual SSElement Clone()
        {
            var clone = new SSElement();
            CopyTo(clone);
            return clone;
        }

        protected void CopyTo(SSElement clone)
        {
            clone.LocalName = LocalName;
            clone.NamespaceUri = NamespaceUri;
            clone.Alias = Alias;
            clone.Path = Path;
            clone.IsOptional = IsOptional;
            clone.IsMultiple = IsMultiple;
            clone.Order = Order;
            clone.FragmentName = FragmentName;
            clone.AnyElements = AnyElements;
            clone.AnyAttributes = AnyAttributes;
            if (Value != null) clone.Value = Value.Clone();
            foreach (var attribute in Attributes.ExceptNulls())
                clone.Attributes.Add(attribute.Clone());
            foreach (var element in Elements.ExceptNulls())
                clone.Elements.Add(element.Clone());
        }

        /// <summary>
        /// Qualified name of this element.
        /// </summary>
        public override string ToString()
        {
            return SimpleSchemaNodeExtensions.QualifiedNameString(this);
        }
    }
}
