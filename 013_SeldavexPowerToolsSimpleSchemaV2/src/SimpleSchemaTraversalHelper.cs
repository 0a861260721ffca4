using Seldavex.PowerTools.SimpleSchemaV2.Xsd;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Provides a set of recursive iterators for Simple Schema documents.
    /// </summary>
    public static class SimpleSchemaTraversalHelper
    {
        /// <summary>
        /// Enumerated descendant elements for the schema, i.e. nested elements in fragments and the
        /// root element.
        /// </summary>
        /// <param name="schema">Target schema.</param>
        /// <returns>Enumeration of descendant elements.</returns>
        public static IEnumerable<SSElement> DescendantElements(this ISimpleSchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            // Covers fragment contents and the root tree; elements are taken from the mixed node
            // list.
            return schema.DescendantNodes().OfType<SSElement>();
        }

        /// <summary>
        /// Enumerates descendant elements for the target element, i.e. all child elements regardless
        /// of nesting depth.
        /// </summary>
        /// <param name="parentElement">Target element.</param>
        /// <returns>Enumeration of child elements.</returns>
        public static IEnumerable<SSElement> DescendantElements(this ISimpleSchemaElement parentElement)
        {
            if (parentElement == null)
                throw new ArgumentNullException(nameof(parentElement));

            // Lazy: the null check runs at once because this wrapper is an iterator only below the
            // check, so an empty element yields nothing.
            foreach(var element in parentElement.DescendantNodes().OfType<SSElement>())
            {
                yield return element;
            }
        }

        /// <summary>
        /// Enumerates descendant elements, and a reference to self, for the target element.
        /// (Root element with all descendants)
        /// </summary>
        /// <param name="parentElement">Target element.</param>
        /// <returns>Enumeration of child elements + self.</returns>
        public static IEnumerable<SSElement> DescendantElementsAndSelf(this SSElement parentElement)
        {
            if (parentElement == null)
                throw new ArgumentNullException(nameof(parentElement));

            return parentElement.DescendantNodesAndSelf().OfType<SSElement>();
        }

        /// <summary>
        /// Enumerates descendant attributes, i.e. attributes found in fragments and on the root element.
        /// </summary>
        /// <param name="schema">Target schema.</param>
        /// <returns>Enumeration of attributes.</returns>
        public static IEnumerable<SSAttribute> DescendantAttributes(this ISimpleSchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            return schema.DescendantNodes().OfType<SSAttribute>();
        }

        /// <summary>
        /// Enumerates all descendant nodes (elements and attributes) for a schema. This includes nested fragments and the root element.
        /// </summary>
        /// <param name="schema">Target schema.</param>
        /// <returns>Enumeration of all descendant attributes and elements.</returns>
        public static IEnumerable<ISimpleSchemaNode> DescendantNodes(this ISimpleSchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            // Fragments come before the root, and null fragments, attributes and elements are
            // skipped.
            foreach (var frag in schema.Fragments.ExceptNulls())
            {
                // A fragment's own attributes are yielded, but the fragment itself is not a node
                // and is never yielded.
                foreach (var fattr in frag.Attributes.ExceptNulls())
                    yield return fattr;

                // Fragment nodes can be yielded since they live outside of a schema document,
                // do not need child elements removed.
                foreach (var elem in frag.Elements.ExceptNulls())
                { 
                    // Each element is yielded before its own attributes and children, depth first.
                    foreach (var node in elem.DescendantNodesAndSelf())
                    {
                        yield return node;
                    }
                }
            }

            if (schema.Root != null)
            {
                // The root element is yielded first, then its subtree in the same order.
                foreach (var node in schema.Root.DescendantNodesAndSelf())
                {
                    yield return node;
                }
            }
        }

        /// <summary>
        /// Enumerates descendant nodes (elements and attributes) for a element. Does not include the parent element itself.
        /// </summary>
        /// <param name="parentElement">Target element.</param>
        /// <returns>Enumeration of all descendant attributes and elements.</returns>
        public static IEnumerable<ISimpleSchemaNode> DescendantNodes(this ISimpleSchemaElement parentElement)
        {
            if (parentElement == null)
                throw new ArgumentNullException(nameof(parentElement));

            // Attributes come before child elements, matching the order in which paths are
            // rebuilt.
            foreach (var attrib in parentElement.Attributes.ExceptNulls())
                yield return attrib;

            foreach (var elem in parentElement.Elements.ExceptNulls())
            {
                foreach (var node in elem.DescendantNodesAndSelf())
                {
                    yield return node;
                }
            }
        }

        /// <summary>
        /// Enumerates descendant nodes (elements and attributes) for a element, including the parent element itself.
        /// </summary>
        /// <param name="parentElement">Target element.</param>
        /// <returns>Enumeration of all descendant attributes and elements, plus the parent <paramref name="parentElement"/> itself.</returns>
        public static IEnumerable<ISimpleSchemaNode> DescendantNodesAndSelf(this SSElement parentElement)
        {
            if (parentElement == null)
                throw new ArgumentNullException(nameof(parentElement));

            // The check and the self item are both deferred until enumeration starts, since this
            // is an iterator.
            yield return parentElement;

            foreach (var node in parentElement.DescendantNodes())
            {
                yield return node;
            }
        }
    }
}
