/*
 * Orders schema attributes by deferring to NodeNameComparer through the ISimpleSchemaNode view,
 * while equality and hashing look at every field that describes an attribute. Equals and
 * GetHashCode use the same comparer for each field: case-sensitive strings for alias and path,
 * NodeNameComparer for local name and namespace, and SSValueComparer for the value. The
 * constructor is private, so callers share the Default instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public class SSAttributeComparer : IEqualityComparer<SSAttribute>, IComparer<SSAttribute>, IComparer
    {
        private SSAttributeComparer() {}        
        public static readonly SSAttributeComparer Default = new SSAttributeComparer();
        /// <summary>
        /// Arguments that are not SSAttribute become null through the as cast, so the typed
        /// overload and NodeNameComparer decide where they sort.
        /// </summary>
        public int Compare(object x, object y)
        {
            return Compare(x as SSAttribute, y as SSAttribute);
        }
        public int Compare(SSAttribute x, SSAttribute y)
        {
            // almost everthing uses the same comparison pattern, so we'll just delegate to the node name comparer to do the work we want
            return NodeNameComparer.Default.Compare((ISimpleSchemaNode)x, (ISimpleSchemaNode)y);
        }

#pragma warning disable CS8767
        public bool Equals(SSAttribute x, SSAttribute y)
        {
            if (x == null && y == null)
            {
                return true;
            }
            else if (x == null || y == null)
            {
                return false;
            }

            // The fields are tested in turn, and the first difference returns false, so the value
            // comparison runs only when alias, optionality, names and path all agree.
            bool eqOfAlias = CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Alias, y.Alias);
            if (!eqOfAlias)
            {
                return false;
            }

            bool optionality = x.IsOptional == y.IsOptional;
            if (!optionality)
            {
                return false;
            }

            // also, we're making sure that the NodeNameComparer is the one doing the comparison here
            bool eqOfLocalName = NodeNameComparer.Default.Equals(x.LocalName, y.LocalName);
            if (!eqOfLocalName)
            {
                return false;
            }

            bool eqOfNamespace = NodeNameComparer.Default.Equals(x.NamespaceUri, y.NamespaceUri);
            if (!eqOfNamespace)
            {
                return false;
            }

            bool eqOfPath = CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Path, y.Path);
            if (!eqOfPath)
            {
                return false;
            }

            return SSValueComparer.Default.Equals(x.Value, y.Value);
        }

        public int GetHashCode(SSAttribute obj)
        {   
            // XOR combines the field hashes, and a null field adds 0; because each field uses the
            // comparer that Equals uses for it, attributes that Equals accepts hash alike.
            var hash = (obj.Alias == null ? 0 : CulturalOpinions.CaseSensitiveStringComparer.GetHashCode(obj.Alias)) ^
                       (obj.LocalName == null ? 0 : NodeNameComparer.Default.GetHashCode(obj.LocalName)) ^
                       (obj.NamespaceUri == null ? 0 : NodeNameComparer.Default.GetHashCode(obj.NamespaceUri)) ^
                       (obj.Path == null ? 0 : CulturalOpinions.CaseSensitiveStringComparer.GetHashCode(obj.Path)) ^
                       obj.IsOptional.GetHashCode() ^
                       (obj.Value == null ? 0 : SSValueComparer.Default.GetHashCode(obj.Value));
            return hash;
        }
    }
}
