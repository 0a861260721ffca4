/*
 * Infers a schema tree from a single pass over an XmlReader. Parse keeps a stack of open schema
 * elements and merges repeated sibling elements, and repeated attributes, into one schema node
 * each. It refines each node's SSValue with every text or attribute value it sees. It also counts
 * how often each parent occurred against how often each node appeared, and sets IsOptional from
 * those counts at the end. Values at paths that match EnumPaths also collect their distinct
 * strings as enum values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Seldavex.PowerTools.SimpleSchemaV2.FeatureFlags;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public sealed class SimpleSchemaInference : ISimpleSchemaInference
    {
        /// <summary>
        /// Caches, per path, whether any EnumPaths pattern matches; the key is the path alone, so
        /// this instance does not apply patterns added after a path was checked.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _checkedEnumPaths
            = new ConcurrentDictionary<string, bool>(CulturalOpinions.CaseSensitiveStringComparer);

        /// <summary>
        /// [Optional]
        /// Gets or sets a set of patterns for XML nodes which should be considered enums (to enable smarter inference).
        /// The XML node's path will be normalized with a leading slash and no trailing slashes.
        /// </summary>
        public HashSet<string> EnumPaths { get; set; } = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);

        /// <summary>
        /// Gets or sets whether to infer a strict (minOccurs and maxOccurs are present) or lax (minOccurs and maxOccurs are omitted) schema.
        /// </summary>
        public bool StrictMode { get; set; }

        public ISimpleSchema InferSchema(XmlReader reader)
        {
            if (reader is null)
                throw new ArgumentNullException(nameof(reader));

            var root = Parse(reader);

            if (!StrictMode)
            {
                // Set 'AnyElements' and 'AnyAttributes' on lax documents to match XML schema defaults.
                foreach(var element in root.DescendantElementsAndSelf())
                {
                    element.AnyElements = true;
                    element.AnyAttributes = true;
                }
            }

            return new SimpleSchema(root);
        }

        private SSElement Parse(XmlReader reader)
        {
            // xPath follows the reader's position and supplies each new node's Path and the key
            // for each enum check.
            var xPath = new XmlNodePath();
            SSElement rootElement = null;
            var stack = new Stack<SSElement>();
            SSElement currentElement = null;
            bool inTextNode = false;
            // Holds one set per open element, listing the schema children met inside the current
            // occurrence of that element. It tells a repeat inside one parent (IsMultiple) apart
            // from a reappearance in a new parent occurrence (encounters++).
            var elementChildren = new Stack<HashSet<SSElement>>();
            // parents maps every node to its schema parent (null for the root); encounters counts,
            // for each node, how many occurrences of its parent contained it.
            var parents = new Dictionary<ISimpleSchemaNode, SSElement>();
            var encounters = new Dictionary<ISimpleSchemaNode, int>();
            // How many times each element was seen, the number its children are counted against.
            var occurrences = new Dictionary<ISimpleSchemaNode, int>();


            while (reader.Read())
            {
                // Strip any version suffixes from the name
                var currentName = reader.LocalName.CleanFeatureFlaggedName();

                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        xPath.PushElement(currentName);
                        currentElement = null;
                        inTextNode = false;
                        var parentElement = stack.TryPeek();

                        var childElements = elementChildren.TryPeek();
                        // An element with no open parent is the document root.
                        if (parentElement == null)
                        {
                            currentElement = new SSElement(reader)
                            { Path = xPath.ToString() };

                            rootElement = currentElement;
                            parents.Add(currentElement, null);
                            encounters.Add(currentElement, 1);
                        }
                        else
                        {
                            foreach (var childElement in parentElement.Elements)
                            {
                                // Repeated sibling elements with the same name reuse one schema
                                // node, and the counter tracks how many parent occurrences contained it.
                                if (childElement.MatchesName(currentName, reader.NamespaceURI))
                                {
                                    currentElement = childElement;
                                    // A node is counted once per parent occurrence: a second <b>
                                    // inside the same <a> is already in the set and only sets
                                    // IsMultiple below.
                                    if (!childElements.Contains(currentElement))
                                        encounters[currentElement]++;
                                    break;
                                }
                            }

                            if (currentElement == null)
                            {
                                currentElement = new SSElement(reader)
                                { Path = xPath.ToString() };

                                parentElement.Elements.Add(currentElement);
                                parents.Add(currentElement, parentElement);
                                encounters.Add(currentElement, 1);
                            }

                            if (childElements.Contains(currentElement))
                            {
                                currentElement.IsMultiple = true;
                            }
                            else
                            {
                                childElements.Add(currentElement);
                            }
                        }

                        // Example: <r><a><b/><b/></a><a/></r> gives occurrences[a] = 2 and
                        // encounters[b] = 1, so the final pass marks b optional, while the two b's
                        // inside one a make it multiple.
                        occurrences.TryGetValue(currentElement, out var seen);
                        occurrences[currentElement] = seen + 1;
                        stack.Push(currentElement);
                        elementChildren.Push(new HashSet<SSElement>(NodeNameComparer.Default));
                        if (reader.HasAttributes)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                // Strip any version suffixes from the name
                                currentName = reader.LocalName.CleanFeatureFlaggedName();

                                xPath.PushAttribute(currentName);

                                SSAttribute attribute = null;
                                foreach (var childAttribute in currentElement.Attributes)
                                {
                                    if (childAttribute.MatchesName(currentName, reader.NamespaceURI))
                                    {
                                        attribute = childAttribute;
                                        // Well-formed XML has no duplicate attributes on one
                                        // element, so this counts the element occurrences that
                                        // carry the attribute.
                                        encounters[attribute]++;
                                        break;
                                    }
                                }
                                
                                if (attribute == null)
                                {
                                    attribute = new SSAttribute(reader)
                                    { Path = xPath.ToString() };

                                    currentElement.Attributes.Add(attribute);
                                    encounters.Add(attribute, 1);
                                    parents.Add(attribute, currentElement);
                                }
                                else
                                {
                                    // A fresh SSAttribute is built from the current attribute and
                                    // merged into the existing schema attribute.
                                    attribute.Refine(new SSAttribute(reader));
                                }

                                // Empty attribute values are never recorded as enum values.
                                if (!String.IsNullOrEmpty(reader.Value) && NodeIsEnum(xPath.ToString()))
                                    attribute.Value.AppendEnumValue(reader.Value);

                                xPath.Pop();
                            }
                            // Moves back from the last attribute to the element node, which
                            // IsEmptyElement below requires.
                            reader.MoveToElement();
                        }
                        // A self-closing element yields no EndElement node, so it is closed here.
                        // Its value is refined with None, which makes it optional when other
                        // occurrences had text.
                        if (reader.IsEmptyElement)
                        {
                            var emptyValue = new SSValue(SSDataType.None);

                            if (currentElement.Value != null)
                                currentElement.Value.Refine(emptyValue);
                            else
                                currentElement.Value = emptyValue;

                            xPath.Pop();
                            stack.Pop();
                            elementChildren.Pop();
                            currentElement = stack.TryPeek();
                        }

                        break;
                    case XmlNodeType.EndElement:
                        // inTextNode is cleared only when an element starts. If no text was seen
                        // since the most recent element start, this occurrence counts as empty,
                        // and a value already typed by earlier text becomes optional.
                        if (currentElement.Value == null)
                            currentElement.Value = new SSValue(SSDataType.None);
                        else if (!inTextNode)
                            currentElement.Value.Refine(new SSValue(SSDataType.None));
                        
                        xPath.Pop();
                        stack.Pop();
                        elementChildren.Pop();
                        currentElement = stack.TryPeek();
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        inTextNode = true;
                        var nodeValue = reader.Value;
                        // Whitespace-only text becomes the empty string, which the SSValue
                        // constructor types as None.
                        if (string.IsNullOrWhiteSpace(nodeValue))
                            nodeValue = string.Empty;

                        var ssValue = new SSValue(nodeValue);
                        if (currentElement.Value != null)
                            currentElement.Value.Refine(ssValue);
                        else
                            currentElement.Value = ssValue;

                        if (!String.IsNullOrEmpty(nodeValue) && NodeIsEnum(xPath.ToString()))
                            currentElement.Value.AppendEnumValue(nodeValue);
                        break;
                }
            }

            // Runs once the whole document is read: a node seen in fewer parent occurrences than
            // its parent has is optional, for example an attribute present on 3 of 5 <item>
            // elements.
            foreach (var node in rootElement.DescendantNodes())
            {
                var parentElement = parents[node];
                var expectedEncounters = occurrences[parentElement];
                if (encounters[node] < expectedEncounters)
                    node.IsOptional = true;
            }

            return rootElement;
        }

        private bool NodeIsEnum(string path)
        {
            if (EnumPaths == null)
                return false;

            // Under concurrent calls GetOrAdd may run the factory more than once for a path, but
            // each run gives the same result.
            return _checkedEnumPaths.GetOrAdd(path, path2 => EnumPaths.Any(pattern => XmlNodePathComparer.MatchesPattern(path, pattern)));
        }
    }
}
