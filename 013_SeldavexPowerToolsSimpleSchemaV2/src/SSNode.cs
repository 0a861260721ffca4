using System;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Base of the named schema nodes (elements and attributes): name, alias, path, optionality and value.
    /// </summary>
    public abstract class SSNode : ISimpleSchemaNode
    {
        protected SSNode()
        {
        }

        protected SSNode(string localName)
            : this(localName, null)
        {
        }

        protected SSNode(string localName, string namespaceUri)
        {
            LocalName = localName;
            NamespaceUri = namespaceUri;
        }

        public string LocalName { get; set; }

        private string _namespaceUri = String.Empty;

        /// <summary>
        /// Namespace URI; empty (never null) for a node without a namespace, as XML readers report it.
        /// </summary>
        public string NamespaceUri
        {
            get { return _namespaceUri; }
            set { _namespaceUri = value ?? String.Empty; }
        }

        public string Path { get; set; }

        public string Alias { get; set; }

        public bool IsOptional { get; set; }

        public SSValue Value { get; set; }

        /// <summary>
        /// True when the node has the given name; a null and an empty namespace are the same.
        /// </summary>
        public bool MatchesName(string localName, string namespaceUri)
        {
            return NodeNameComparer.Default.Equals(LocalName, localName)
                && NodeNameComparer.Default.Equals(NamespaceUri, namespaceUri);
        }

        /// <summary>
        /// Applies one node hint: its alias (filling an empty alias unless the options overwrite),
        /// its optionality, its data type and the aliases of enum values.
        /// </summary>
        public void Refine(NodeHint hint, RefinementOptions options = null)
        {
            if (hint == null)
                throw new ArgumentNullException(nameof(hint));

            if (!String.IsNullOrEmpty(hint.Alias) && (String.IsNullOrEmpty(Alias) || (options != null && options.OverwriteAliases)))
                Alias = hint.Alias;

            if (hint.IsOptional.HasValue)
                IsOptional = hint.IsOptional.Value;

            if (hint.DataType.HasValue)
            {
                if (Value == null)
                    Value = new SSValue(hint.DataType.Value);
                else
                    Value.DataType = hint.DataType.Value;
            }

            if (hint.EnumAliases != null && Value != null)
            {
                foreach (var enumAlias in hint.EnumAliases)
                {
                    var enumValue = Value.EnumValues.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Value, enumAlias.Key));
                    if (enumValue != null && (String.IsNullOrEmpty(enumValue.Alias) || (options != null && options.OverwriteAliases)))
                        enumValue.Alias = enumAlias.Value;
                }
            }
        }
    }
}
