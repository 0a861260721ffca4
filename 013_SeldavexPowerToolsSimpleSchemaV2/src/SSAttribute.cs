namespace Seldavex.PowerTools.SimpleSchemaV2
{
    using System;
    using System.Xml;
    using Seldavex.PowerTools.SimpleSchemaV2.FeatureFlags;

    /// <summary>
    /// An attribute in a node. An attribute may contain flags in the <see cref="SSNode.LocalName"/> (e.g. "Caption<b>[Loc_My_Caption]</b>"),
    /// but not in the <see cref="Alias"/> (since it's meant to be external to the node)
    /// </summary>
    public class SSAttribute: SSNode
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public SSAttribute() 
            : base()
        {
        }

        /// <summary>
        /// Ctor with local name
        /// </summary>
        public SSAttribute(string localName) 
            : base(localName)
        { 
        }

        /// <summary>
        /// Ctor with LocalName and NamespaceUri
        /// </summary>
        public SSAttribute(string localName, string namespaceUri)
            : base(localName, namespaceUri)
        { 
        }

        /// <summary>
        /// Ctor with QName
        /// </summary>
        public SSAttribute(XmlQualifiedName qualifiedName)
            : base(qualifiedName.Name, qualifiedName.Namespace)
        {
        }

        /// <summary>
        /// Ctor with XML reader
        /// </summary>
        public SSAttribute(XmlReader reader)  
        {
            if (reader is null)
                throw new ArgumentNullException(nameof(reader));

            // Feature flags are stripped, so attributes read from a flagged name and from a plain
            // name get the same LocalName.
            LocalName = reader.LocalName.CleanFeatureFlaggedName();
            NamespaceUri = reader.NamespaceURI;
            Value = new SSValue(reader.Value);
        }

        /// <summary>
        /// Merges the other attribute in. The other's alias fills in a missing alias;
        /// if the other is optional, this one becomes optional too.
        /// </summary>
        public void Refine(SSAttribute other, RefinementOptions options = null)
        {
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            // An alias already set is kept; the other's alias is used only when this one has none,
            // even when the other's is also empty.
            if (String.IsNullOrEmpty(Alias))
                Alias = other.Alias;

            // Optional only ever spreads: a required attribute becomes optional, but an optional
            // one is never made required again.
            if (other.IsOptional) IsOptional = true;

            if (Value is null && other.Value != null)
            {
                // Copy the other's value rather than share it, so that later refinement of this
                // attribute cannot change the other.
                Value = other.Value.Clone();
            }
            else if (other.Value != null)
            {
                // Reached only when other.Value is non-null and Value is non-null, so Value is
                // refined in place and no copy is made.
                Value.Refine(other.Value, options);
            }
        }

        /// <summary>
        /// Clones this attribute
        /// </summary>
        public SSAttribute Clone()
        {
            var newAttribute = new SSAttribute();
            newAttribute.LocalName = this.LocalName;
            newAttribute.NamespaceUri = this.NamespaceUri;
            newAttribute.Alias = this.Alias;
            newAttribute.Path = this.Path;
            newAttribute.IsOptional = this.IsOptional;
            // A null Value stays null in the clone; otherwise the clone gets its own copy.
            if (Value != null) newAttribute.Value = Value.Clone();
            return newAttribute;
        }

        /// <summary>
        /// Qualified name of this attribute.
        /// </summary>
        public override string ToString()
        {
            return SimpleSchemaNodeExtensions.QualifiedNameString(this);
        }
    }
}
