using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// A helper class, mostly for the internal SDK but can be used externally for any Simple Schema,
    /// that provides a method for rebuilding the path references for fragments (and descendant nodes)
    /// and for the overall schema.
    /// </summary>
    public static class SimpleSchemaPathHelper
    {
        /// <summary>
        /// Clears paths in all child nodes and fragment objects for the target schema.
        /// </summary>
        /// <param name="schema">Target schema.</param>
        /// <returns>True if any path was removed.</returns>
        public static bool ClearPaths(this ISimpleSchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            // Result is OR-ed across every fragment and the root, so one cleared path anywhere
            // makes it true.
            bool result = false;

            if (schema.Fragments != null)
            {
                foreach(var fragment in schema.Fragments)
                {
                    if (fragment != null)
                        result |= fragment.ClearPaths();
                }
            }

            if (schema.Root != null)
                result |= schema.Root.ClearPaths();
    
            return result;
        }

        /// <summary>
        /// Clears paths in all child nodes and fragment objects for the target fragment.
        /// </summary>
        /// <param name="fragment">Target fragment.</param>
        /// <returns>True if any path was removed.</returns>
        public static bool ClearPaths(this SSFragment fragment)
        {
            if (fragment == null)
                throw new ArgumentNullException(nameof(fragment));

            bool result = false;
            // Clearing an empty collection does not count as a change.
            if ((fragment.Paths != null) && (fragment.Paths.Count > 0))
            {
                fragment.Paths.Clear();
                result |= true;
            }

            if (fragment.Attributes != null)
            {
                foreach (var attrib in fragment.Attributes)
                    result |= attrib.ClearPaths();
            }

            if (fragment.Elements != null)
            {
                foreach (var elem in fragment.Elements)
                    result |= elem.ClearPaths();
            }

            return result;
        }

        /// <summary>
        /// Clears paths in a node, descendant element, and attribute objects for the target element.
        /// </summary>
        /// <param name="node">Target node.</param>
        /// <returns>True if any path was removed.</returns>
        public static bool ClearPaths(this ISimpleSchemaNode node)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            bool result = false;
            // An empty path is treated as already cleared and does not set the result.
            if (!string.IsNullOrEmpty(node.Path))
            {
                node.Path = null;
                result = true;
            }

            // Attributes have no children, so only elements recurse.
            if (node is ISimpleSchemaElement)
            {
                var element = node as ISimpleSchemaElement;

                if (element.Attributes != null)
                {
                    foreach (var attrib in element.Attributes)
                        result |= attrib.ClearPaths();
                }

                if (element.Elements != null)
                {
                    foreach (var elem in element.Elements)
                        result |= elem.ClearPaths();
                }
            }

            return result;
        }

        /// <summary>
        /// Clears and rebuild the XPath references for all elements and attributes
        /// found within the provided schema's fragments and root element.
        /// </summary>
        /// <param name="schema">Target schema.</param>
        public static void RebuildPaths(this ISimpleSchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            // One path builder is reused and cleared before each fragment and before the root, so
            // every Push must be matched by a Pop.
            var xpath = new XmlNodePath();

            // Always rebuild the path using the fragment.
            foreach (var fragment in schema.Fragments.ExceptNulls())
            {
                // Fragment paths are rebuilt from the root walk below, so old entries are dropped
                // first.
                fragment.Paths.Clear();

                xpath.Clear();

                // Fragment members get relative paths because a fragment can be placed under any
                // element.
                foreach (var attr in fragment.Attributes.ExceptNulls())
                {
                    xpath.PushAttribute(attr.LocalName);
                    attr.Path = xpath.RelativePath;
                    xpath.Pop();
                }

                foreach (var element in fragment.Elements.ExceptNulls())
                {
                    xpath.PushElement(element.LocalName);
                    element.Path = xpath.RelativePath;

                    RebuildChildPaths(element, xpath, true);

                    xpath.Pop();
                }
            }

            // Root element path should not include any transformation action paths.
            // This should just be the XML equivalent of the root element path on output.
            // (If there is a path on the root element because it was set as the target for
            // some transformation...)
            if (schema.Root != null)
            {
                xpath.Clear();

                // Holds each element on the current root branch with its absolute path, so a
                // fragment that leads back to an ancestor is detected instead of recursing
                // forever.
                var visitedIndex = new Stack<KeyValuePair<ISimpleSchemaElement, string>>();

                // Dictionary of replacement local paths:
                var paths = new Dictionary<string, string>(CulturalOpinions.CaseSensitiveStringComparer);

                // Fills fragment.Paths with each place a fragment is used and records replacement
                // paths for recursive uses.
                VisitElementForPathBuilding(schema.Root, schema, xpath, visitedIndex, paths, false);

                // Check for the replacement with preceding parent path-based replacement.
                if (paths.Any())
                {
                    // Loop for each fragment defined path:
                    foreach (var fragment in schema.Fragments)
                    {
                        // Iterates a copy because the loop below removes and adds entries in
                        // fragment.Paths.
                        var fPaths = fragment.Paths.ToList();
                        // Loop for each path in fragment:
                        foreach (var fPath in fPaths)
                        {
                            // Loop for each visited path-based replacement pair, longest to shortest:
                            foreach (var path in paths.OrderByDescending(x => x.Key.Length))
                            {
                                // Compare for exact match or exact match with non-repeated intermediate element:
                                if ((fPath == path.Key) || (fPath == path.Value.Replace("//", "/", StringComparison.Ordinal)))
                                {
                                    // Both the plain path and its single-slash form are swapped
                                    // for the doubled-slash replacement.
                                    fragment.Paths.Remove(path.Key);
                                    fragment.Paths.Remove(path.Value.Replace("//", "/", StringComparison.Ordinal));
                                    fragment.Paths.Add(path.Value);
                                }
                                // Compare for starts with with forward slash boundary:
                                else if (fPath.StartsWith(path.Key + "/", StringComparison.Ordinal))
                                {
                                    fragment.Paths.Remove(fPath);
                                    // Replaces only the prefix, e.g. key "/a/b", value "/a//b",
                                    // path "/a/b/c" becomes "/a//b/c".
                                    fragment.Paths.Add(path.Value + "/" + fPath.Substring(path.Key.Length + 1));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// elementIsFragmentChild is true once the walk has entered a fragment, which keeps those
        /// element paths relative and skips their attributes.
        /// </summary>
        private static void VisitElementForPathBuilding(SSElement element, ISimpleSchema schema, XmlNodePath xpath, Stack<KeyValuePair<ISimpleSchemaElement, string>> visitedElements, IDictionary<string,string> pathReplacements, bool elementIsFragmentChild)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));
            if (xpath == null)
                throw new ArgumentNullException(nameof(xpath));
            if (visitedElements == null)
                throw new ArgumentNullException(nameof(visitedElements));
            if (pathReplacements == null)
                throw new ArgumentNullException(nameof(pathReplacements));

            xpath.PushElement(element.LocalName);
            // Pushed before children are visited and popped at the end, so the stack always
            // matches the current branch.
            visitedElements.Push(new KeyValuePair<ISimpleSchemaElement, string>(element, xpath.Path));

            if (!elementIsFragmentChild) // Ensure any pre-existing paths is removed.
                element.Path = xpath.Path;

            // An element that resolves to a fragment takes its children from the fragment, not
            // from its own Elements.
            var fragment = element.ResolveFragment(schema);
            if (fragment != null)
            {
                // Records each absolute location where this fragment is used.
                fragment.Paths.Add(xpath.Path);

                foreach (var child in fragment.Elements)
                {
                    // A fragment child already on the current branch means recursion; visiting it
                    // again would not end.
                    if (visitedElements.Any(x => x.Key == child))
                    {
                        // Path already visited, use a replacement:
                        var repPath = visitedElements.First(x => x.Key == child).Value;

                        // Insert an extra slash into replacement path at the last slash.
                        var repPathWithDup = repPath.Insert(repPath.LastIndexOf('/'), "/");

                        // The same visited path reached twice must give the same replacement or
                        // the walk throws.
                        if (pathReplacements.ContainsKey(repPath))
                        {
                            // Same replacement should be consistent!
                            if (pathReplacements[repPath] != repPathWithDup)
                                throw new InvalidOperationException("Different replacement path for same visited path.");
                        }
                        else
                        {
                            // Store the path replacement. These will be used if:
                            // 1. visited path === path in fragment
                            // 2. visited path === path in fragment with repeated intermediate element name
                            // 3. visited path starts with a frament path replacement and then a '/'
                            pathReplacements.Add(repPath, repPathWithDup);
                        }
                    }
                    else
                        VisitElementForPathBuilding(child, schema, xpath, visitedElements, pathReplacements, true);
                }
            }
            else
            {
                foreach (var child in element.Elements)
                    VisitElementForPathBuilding(child, schema, xpath, visitedElements, pathReplacements, elementIsFragmentChild);

                if (!elementIsFragmentChild) // Fragments do not get descendant attributes per the spec.
                {
                    foreach (var attr in element.Attributes)
                    {
                        xpath.PushAttribute(attr.LocalName);
                        attr.Path = xpath.Path;
                        xpath.Pop();
                    }
                }
            }

            // Pops must run in reverse order of the pushes at the top so later siblings see the
            // parent state.
            visitedElements.Pop();
            xpath.Pop();
        }

        /// <summary>
        /// relativePath is passed down unchanged, so one call gives either all-relative or
        /// all-absolute paths.
        /// </summary>
        private static void RebuildChildPaths(SSElement parent, XmlNodePath parentPath, bool relativePath = false)
        {
            if (parent == null)
                throw new ArgumentNullException(nameof(parent));
            if (parentPath == null)
                throw new ArgumentNullException(nameof(parentPath));

            // First attributes so would appear in document before children in actual value.
            foreach (var attr in parent.Attributes.ExceptNulls())
            {
                parentPath.PushAttribute(attr.LocalName);
                // The builder is popped right after, so the attribute step never leaks into
                // sibling paths.
                attr.Path = relativePath ? parentPath.RelativePath : parentPath.Path;
                parentPath.Pop();
            }

            foreach (var el in parent.Elements.ExceptNulls())
            {
                parentPath.PushElement(el.LocalName);
                el.Path = relativePath ? parentPath.RelativePath : parentPath.Path;
                RebuildChildPaths(el, parentPath, relativePath);
                parentPath.Pop();
            }
        }
    }
}
