using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Provides any methods for joining objects from Simple Schema together so a single "unified" view
    /// can be provided to a UI or tool.
    /// </summary>
    public static class SimpleSchemaJoiner
    {
        /// <summary>
        /// Performs the join operation between two enumerations of <see cref="SSFragment"/> instances.
        /// </summary>
        /// <param name="a">First enumeration.</param>
        /// <param name="b">Second enumeration.</param>
        /// <returns>
        /// An enumeration of combined <see cref="SimpleSchemaJoiner.JoinItem{TNode}"/> objects containing 
        /// matched <see cref="SSFragment"/> objects from both inputs (<see cref="JoinItem{TNode}.A"/> and
        /// <see cref="JoinItem{TNode}.B"/>).
        /// </returns>
        public static IEnumerable<JoinItem<SSFragment>> JoinByName(this IEnumerable<SSFragment> a, IEnumerable<SSFragment> b)
        {
            // Both inputs are materialized once so the lookups and the second pass see the same
            // items; a null input joins as empty.
            a = a?.ToList() ?? Enumerable.Empty<SSFragment>();
            b = b?.ToList() ?? Enumerable.Empty<SSFragment>();

            // Tracks which B items are already paired so each B item appears in at most one
            // result, even when several A items share a name.
            var matchedBItems = new HashSet<SSFragment>();
            foreach (var aNode in a)
            {
                // A null A item still produces a result, with a null B; the name match is case
                // sensitive and takes the first B item found.
                var bNode = aNode != null ? b.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Name, aNode.Name)) : null;
                // If the first matching B item is already taken, the A item stays unpaired rather
                // than searching for a later match with the same name.
                if (bNode != null && matchedBItems.Contains(bNode))
                    bNode = null;

                if (bNode != null)
                    matchedBItems.Add(bNode);

                yield return new JoinItem<SSFragment>(aNode, bNode);
            }

            // Second pass yields B items that never paired, so a B item with the same name as an
            // earlier one still appears, on its own, after all A items.
            foreach (var bNode in b)
            {
                if (!matchedBItems.Contains(bNode))
                {
                    yield return new JoinItem<SSFragment>(null, bNode);
                }
            }
        }

        /// <summary>
        /// Performs the join operation between two enumerations of <see cref="ISimpleSchemaNode"/> instances.
        /// </summary>
        /// <typeparam name="TNode">Type for the <see cref="JoinItem{TNode}.A"/> and <see cref="JoinItem{TNode}.B"/> properties.</typeparam>
        /// <param name="a">First enumeration.</param>
        /// <param name="b">Second enumeration.</param>
        /// <returns>
        /// An enumeration of combined <see cref="SimpleSchemaJoiner.JoinItem{TNode}"/> objects containing 
        /// matched <see cref="ISimpleSchemaNode"/> objects from both inputs (<see cref="JoinItem{TNode}.A"/> and
        /// <see cref="JoinItem{TNode}.B"/>).
        /// </returns>
        public static IEnumerable<JoinItem<TNode>> JoinByName<TNode>(this IEnumerable<TNode> a, IEnumerable<TNode> b) where TNode : class, ISimpleSchemaNode
        {
            // Same pairing rules as the fragment join, but a match needs both local name and
            // namespace URI to be equal, case sensitive.
            a = a?.ToList() ?? Enumerable.Empty<TNode>();
            b = b?.ToList() ?? Enumerable.Empty<TNode>();

            var matchedBItems = new HashSet<TNode>();
            foreach (var aNode in a)
            {
                var bNode = aNode != null ?
                    b.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.LocalName, aNode.LocalName) && CulturalOpinions.CaseSensitiveStringComparer.Equals(x.NamespaceUri, aNode.NamespaceUri)) : null;
                if (bNode != null && matchedBItems.Contains(bNode))
                    bNode = null;

                if (bNode != null)
                    matchedBItems.Add(bNode);

                yield return new JoinItem<TNode>(aNode, bNode);
            }

            foreach (var bNode in b)
            {
                if (!matchedBItems.Contains(bNode))
                {
                    yield return new JoinItem<TNode>(null, bNode);
                }
            }
        }

        /// <summary>
        /// Performs the join operation between two enumerations of <see cref="SSEnumValue"/> instances.
        /// </summary>
        /// <param name="a">First enumeration.</param>
        /// <param name="b">Second enumeration.</param>
        /// <returns>
        /// An enumeration of combined <see cref="SimpleSchemaJoiner.JoinItem{TNode}"/> objects containing 
        /// matched <see cref="SSEnumValue"/> objects from both inputs (<see cref="JoinItem{TNode}.A"/> and
        /// <see cref="JoinItem{TNode}.B"/>).
        /// </returns>
        public static IEnumerable<JoinItem<SSEnumValue>> JoinByName(this IEnumerable<SSEnumValue> a, IEnumerable<SSEnumValue> b)
        {
            // Enum values pair on Value alone; an alias difference does not stop a match.
            a = a?.ToList() ?? Enumerable.Empty<SSEnumValue>();
            b = b?.ToList() ?? Enumerable.Empty<SSEnumValue>();

            var matchedBItems = new HashSet<SSEnumValue>();
            foreach (var aNode in a)
            {
                var bNode = aNode != null ?
                    b.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Value, aNode.Value)) : null;
                if (bNode != null && matchedBItems.Contains(bNode))
                    bNode = null;

                if (bNode != null)
                    matchedBItems.Add(bNode);

                yield return new JoinItem<SSEnumValue>(aNode, bNode);
            }

            foreach (var bNode in b)
            {
                if (!matchedBItems.Contains(bNode))
                {
                    yield return new JoinItem<SSEnumValue>(null, bNode);
                }
            }
        }

        /// <summary>
        /// Represents an object created from a join operation between two enumerations of objects
        /// of the same type.
        /// </summary>
        /// <typeparam name="TItem">Type of object that was joined.</typeparam>
        public class JoinItem<TItem> where TItem : class
        {
            /// <summary>
            /// Object from the first enumeration used in the join operation.
            /// </summary>
            public TItem A { get; }

            /// <summary>
            /// Object from the second enumeration used in the join operation.
            /// </summary>
            public TItem B { get; }

            /// <summary>
            /// Creates an instance of <see cref="JoinItem{TItem}"/>.
            /// </summary>
            /// <param name="a">From first enumeration.</param>
            /// <param name="b">From second enumeration.</param>
            public JoinItem(TItem a, TItem b)
            {                
                // Either side may be null: A is null for B-only items, B is null for unmatched A
                // items.
                A = a;
                B = b;
            }
        }
    }
}
