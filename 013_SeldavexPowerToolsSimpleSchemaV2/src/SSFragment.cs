using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// A named, reusable element body (value, attributes and child elements) that elements point
    /// at through <see cref="SSElement.FragmentName"/>.
    /// </summary>
    public class SSFragment : ISimpleSchemaElement
    {
        public SSFragment()
        {
        }

        public SSFragment(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Moves the body of <paramref name="element"/> (value, any-node flags, attributes and child
        /// elements) into a new fragment; the element is left empty, ready to point at it.
        /// </summary>
        public SSFragment(string name, SSElement element)
            : this(name)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));

            Value = element.Value;
            AnyElements = element.AnyElements;
            AnyAttributes = element.AnyAttributes;
            Attributes.AddRange(element.Attributes);
            Elements.AddRange(element.Elements);

            element.Value = null;
            element.AnyElements = false;
            element.AnyAttributes = false;
            element.Attributes.Clear();
            element.Elements.Clear();
        }

        public string Name { get; set; }

        /// <summary>
        /// Absolute paths where the fragment is used (filled by path rebuilding).
        /// </summary>
        public ISet<string> Paths { get; } = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);

        public SSValue Value { get; set; }

        public IList<SSElement> Elements { get; } = new List<SSElement>();

        public IList<SSAttribute> Attributes { get; } = new List<SSAttribute>();

        public bool AnyElements { get; set; }

        public bool AnyAttributes { get; set; }

        public bool RequiresElementSorting
        {
            get { return Elements.Any(x => x != null && x.Order.HasValue); }
        }

        /// <summary>
        /// Merges the body of another fragment into this one; nodes on one side only become optional.
        /// </summary>
        public void Refine(SSFragment other, RefinementOptions options = null)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            SSElement.RefineContent(this, other, options);
        }

        public SSFragment Clone()
        {
            var clone = new SSFragment(Name);
            clone.AnyElements = AnyElements;
            clone.AnyAttributes = AnyAttributes;
            if (Value != null) clone.Value = Value.Clone();
            clone.Paths.UnionWith(Paths);
            foreach (var attribute in Attributes.ExceptNulls())
                clone.Attributes.Add(attribute.Clone());
            foreach (var element in Elements.ExceptNulls())
                clone.Elements.Add(element.Clone());
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
