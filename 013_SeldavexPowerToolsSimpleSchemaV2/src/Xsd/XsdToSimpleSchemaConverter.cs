/*
 * Converts an XSD schema set into a SimpleSchema in one Convert pass. Named global types become
 * fragments, element groups are expanded in place and their members become fragments, and global
 * elements that are referenced by fragment name become fragments too. A root is then chosen from
 * the global elements, either by name or by elimination. Optional passes controlled by the
 * properties prune unreferenced fragments, inline fragments with no structure or with a single
 * use, and rebuild paths, all updating fragmentLookup as the shared registry of fragments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Seldavex.PowerTools.SimpleSchemaV2.Builders;
using Seldavex.PowerTools.SimpleSchemaV2.FeatureFlags;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    public class XsdToSimpleSchemaConverter
    {
        /// <summary>
        /// Options read by Convert; all default to false, so by default nothing is pruned, only
        /// structureless fragments are inlined, and no paths are built.
        /// </summary>
        public bool PruneUnusedFragments { get; set; }
        public bool InlineSingleUseFragments { get; set; }
        public bool PreserveSimpleFragments { get; set; }
        public bool IncludePaths { get; set; }
        public bool PreventInliningFragmentsThatAllowAnyNodes { get; set; }

        public SimpleSchema Convert(XmlSchemaSet xsdSet, XmlQualifiedName rootElementName = null)
        {
            if (xsdSet == null) { throw new ArgumentNullException(nameof(xsdSet)); }


            Dictionary<XmlQualifiedName, SSElement> globalElements = new Dictionary<XmlQualifiedName, SSElement>();

            Dictionary<XmlQualifiedName, SSElementGroup> globalElementGroups = new Dictionary<XmlQualifiedName, SSElementGroup>();

            SimpleSchema schema = new SimpleSchema();
            FragmentLookup fragmentLookup = new FragmentLookup(schema);



            foreach(SSFragment fragment in GetFragmentsFromGlobalTypes(xsdSet))
            {
                fragmentLookup.Add(fragment);
            }



            foreach (SSElementGroup elGroup in GetGlobalElementGroups(xsdSet))
            {
                // Dictionary.Add throws if two groups share a qualified name.
                globalElementGroups.Add(elGroup.Name, elGroup);



                // create fragments for all element groups
                foreach (SSElement element in elGroup.Elements)
                {
                    // Group references and members that already point to a fragment are skipped;
                    // every other member is moved into a new fragment named from the group name
                    // plus its own name, and stays behind as a reference to it.
                    if (element is SSElementGroupRef || element.UsesFragment()) { continue; }
                    
                    var fragmentName = XmlQualifiedNameConverter.ToSSFragmentName(new [] { elGroup.Name, element.XmlQualifiedName() });
                    var fragment = new SSFragment(fragmentName, element);
                    element.FragmentName = fragmentName;
                    fragmentLookup.Add(fragment);
                }
            }



            // Replace element group references with the actual def for any element groups with elements
            bool anyUpdates = true;
            // Repeats whole passes until one reports no change, so a group referring to a group
            // that refers to another is fully expanded whatever order the dictionary yields them
            // in.
            while (anyUpdates)
            {
                anyUpdates = false;
                foreach (var elGroup in globalElementGroups.Values)
                {
                    anyUpdates |= SSElementReplacementHelper.ReplaceElements(elGroup.Elements, ReplaceElementGroupRefs(globalElementGroups));
                }
            }

            // One pass is enough for fragments and global elements because the groups they draw
            // from are already fully expanded.
            foreach (var fragment in fragmentLookup.Fragments)
            {
                SSElementReplacementHelper.ReplaceElements(fragment.Elements, ReplaceElementGroupRefs(globalElementGroups));
            }



            foreach (SSElement el in GetGlobalElements(xsdSet))
            {
                // Replace element group references with the actual def
                SSElementReplacementHelper.ReplaceElements(el.Elements, ReplaceElementGroupRefs(globalElementGroups));

                // Add throws on a duplicate qualified name across the schemas in the set.
                globalElements.Add(el.XmlQualifiedName(), el);
            }



            // Names come from references in existing fragments and from the global elements; each
            // global element whose qualified name matches one of them is wrapped as a fragment of
            // that name.
            ISet<string> referencedFragmentNames = SSFragmentReferenceHelper.ReferencedFragmentNames(schema);
            referencedFragmentNames.UnionWith(SSFragmentReferenceHelper.ReferencedFragmentNames(globalElements.Values, schema.Fragments));
                 


            foreach (XmlQualifiedName referencedFragmentName in referencedFragmentNames.Select(x => XmlQualifiedNameConverter.ParseSSFragmentName(x)))
            {
                // Referenced names that match no global element are skipped here.
                if (!globalElements.ContainsKey(referencedFragmentName)) { continue; }

                var referencedElement = globalElements[referencedFragmentName];

                var fragment = new SSFragment(XmlQualifiedNameConverter.ToSSFragmentName(referencedFragmentName), referencedElement);
                fragmentLookup.Add(fragment);
            }



            SSElement rootElement = null;

            if (rootElementName == null)
            {
                // Lazy query over global elements not referenced as fragments; it is counted and
                // read only in the branches below.
                var nonFragmentGlobalElements = globalElements.Where(x => !referencedFragmentNames.Contains(XmlQualifiedNameConverter.ToSSFragmentName(x.Key))).Select(x => x.Value);

                // Without a name, a single global element wins even if it is referenced as a
                // fragment; otherwise exactly one unreferenced element wins; otherwise more than
                // one global element is an error, and with none the root stays null.
                if (globalElements.Count == 1)
                {
                    rootElement = globalElements.Values.First();
                }
                else if (nonFragmentGlobalElements.Count() == 1)
                {
                    rootElement = nonFragmentGlobalElements.First();
                }
                else if (globalElements.Count > 1)
                {
                    throw new XsdConversionException("No root element name was specified and the XSD set contains multiple global elements. Please specify the name of the global element you want to use as the root.");
                }
            }
            else if (globalElements.TryGetValue(rootElementName, out rootElement) == false)
            {
                throw new XsdConversionException($"Specified root element name does not exist as a global element in the XSD set. Name: \"{rootElementName}\"");
            }

            if (rootElement != null)
            {
                // When the chosen element's local name is a referenced fragment name, the root
                // becomes a new element carrying only the name, the namespace and a FragmentName
                // equal to that local name, instead of the element itself.
                if (referencedFragmentNames.Contains(rootElement.LocalName))
                {
                    schema.Root = new SSElement(rootElement.LocalName, rootElement.NamespaceUri) { FragmentName = rootElement.LocalName};
                }
                else
                {
                    schema.Root = rootElement;
                }
            }



            if (PruneUnusedFragments)
            {
                // Each fragment removed from the schema is also removed from the lookup, keeping
                // the two in step for the inlining passes.
                foreach (var fragment in SSFragmentReferenceHelper.RemoveUnusedFragments(schema))
                {
                    fragmentLookup.Remove(fragment);
                }
            }



            if (PreserveSimpleFragments == false)
            {
                // A fragment counts as simple when it has no child elements, no attributes and no
                // enum values; with PreventInliningFragmentsThatAllowAnyNodes set, fragments that
                // allow any nodes anywhere below are kept.
                var simpleFragmentsToInline = schema.Fragments
                    .Where(x => x.Elements.Any() == false && x.Attributes.Any() == false && (x.Value == null || x.Value.EnumValues.Any() == false))
                    .Where(x => PreventInliningFragmentsThatAllowAnyNodes == false || x.ThisOrDescendantsAllowAnyNodes() == false)
                    .ToDictionary(x => x.Name, x => x, CulturalOpinions.CaseSensitiveStringComparer);

                // ToList fixes the set of using elements before InlineFragments changes their
                // FragmentName, which this filter depends on.
                var simpleFragmentUsages = SimpleSchemaTraversalHelper.DescendantElements(schema)
                    .Where(x => simpleFragmentsToInline.ContainsKey(x.FragmentName))
                    .ToList();

                InlineFragments(simpleFragmentUsages, fragmentLookup);
            }



            if (InlineSingleUseFragments)
            {
                // Runs after simple inlining, so the counts only cover fragments still in use; for
                // example, a fragment used by one element is inlined into it, while one used by
                // two elements stays.
                var singleUseFragmentUsages = SimpleSchemaTraversalHelper.DescendantElements(schema)
                    .Where(x => x.UsesFragment())
                    .GroupBy(x => x.FragmentName)
                    .Where(x => x.Count() == 1)
                    .Select(x => x.Single())
                    .Where(x => PreventInliningFragmentsThatAllowAnyNodes == false || x.ResolveFragment(schema).ThisOrDescendantsAllowAnyNodes() == false)
                    .ToList();

                InlineFragments(singleUseFragmentUsages, fragmentLookup);
            }



            // Runs last so that paths reflect the tree after pruning and inlining.
            if (IncludePaths)
            {
                SimpleSchemaPathHelper.RebuildPaths(schema);
            }


            return schema;
        }



        /// <summary>
        /// Copies the fragment's value, any-node flags, attributes and child elements into each
        /// element and clears its fragment name; the lists receive the same child objects rather
        /// than clones, so elements inlined from one fragment share them.
        /// </summary>
        void InlineFragments(IEnumerable<SSElement> elements, FragmentLookup fragmentLookup)
        {
            if (elements == null) { throw new ArgumentNullException(nameof(elements)); }
            if (fragmentLookup == null) { throw new ArgumentNullException(nameof(fragmentLookup)); }

            Dictionary<string, SSFragment> usedFragments = new Dictionary<string, SSFragment>(CulturalOpinions.CaseSensitiveStringComparer);

            foreach (var el in elements)
            {
                SSFragment fragment = fragmentLookup.ByName(el.FragmentName);

                // Do the fragment inline
                el.FragmentName = null;
                el.Value = fragment.Value;
                el.AnyElements = fragment.AnyElements;
                el.AnyAttributes = fragment.AnyAttributes;
                el.Attributes.Clear();
                if (fragment.Attributes != null) { el.Attributes.AddRange(fragment.Attributes.Select(x => x)); }
                el.Elements.Clear();
                if (fragment.Elements != null) { el.Elements.AddRange(fragment.Elements.Select(x => x)); }

                // Record the inline usage for later cleanup
                if (usedFragments.ContainsKey(fragment.Name) == false)
                {
                    usedFragments.Add(fragment.Name, fragment);
                }
            }

            // Fragments are removed only after every element is done, so a fragment used by
            // several elements is still found for each; the dictionary ensures each name is
            // removed once.
            foreach(var usedFragment in usedFragments)
            {
                fragmentLookup.Remove(usedFragment.Key);
            }
        }



        /// <summary>
        /// Returns a replacement callback: a group reference becomes clones of the group's
        /// elements, each made multiple or optional if either it or the reference is, and any other
        /// element yields null. For example, a required member reached through an optional
        /// reference becomes optional. An unknown group name throws KeyNotFoundException from the
        /// dictionary indexer.
        /// </summary>
        Func<SSElement, IEnumerable<SSElement>> ReplaceElementGroupRefs(IDictionary<XmlQualifiedName, SSElementGroup> elementGroups)
        {
            if (elementGroups == null) { throw new ArgumentNullException(nameof(elementGroups)); }

            return delegate (SSElement element)
            {
                if(element is SSElementGroupRef groupRef)
                {
                    return elementGroups[groupRef.GroupRefName].Elements.Select(x => {
                        var clone = x.Clone();
                        clone.IsMultiple = clone.IsMultiple || groupRef.IsMultiple;
                        clone.IsOptional = clone.IsOptional || groupRef.IsOptional;
                        return clone;
                    }).ToList();
                }

                return null;
            };
        }

        /// <summary>
        /// As an iterator, like the two below, this method runs its null check only when the result
        /// is first enumerated, not at call time.
        /// </summary>
        IEnumerable<SSElement> GetGlobalElements(XmlSchemaSet xsdSet)
        {
            if (xsdSet == null) { throw new ArgumentNullException(nameof(xsdSet)); }

            foreach (XmlSchemaElement xsElement in xsdSet.GlobalElements.Values)
            {
                SSElement el = XmlSchemaElementConverter.ToSSElement(xsElement, null);
                yield return el;
            }
        }

        IEnumerable<SSElementGroup> GetGlobalElementGroups(XmlSchemaSet xsdSet)
        {
            if (xsdSet == null) { throw new ArgumentNullException(nameof(xsdSet)); }

            // Groups are read from each schema in the set, while elements and types come from the
            // set-wide GlobalElements and GlobalTypes tables.
            foreach (XmlSchema xsdSchema in xsdSet.Schemas())
            {
                foreach (XmlSchemaGroup xsdGroup in xsdSchema.Groups.Values)
                {
                    SSElementGroup elGroup = XmlSchemaGroupConverter.ToSSElementGroup(xsdGroup);
                    yield return elGroup;
                }
            }
        }

        IEnumerable<SSFragment> GetFragmentsFromGlobalTypes(XmlSchemaSet xsdSet)
        {
            if(xsdSet == null) { throw new ArgumentNullException(nameof(xsdSet)); }

            foreach(XmlSchemaObject schemaType in xsdSet.GlobalTypes.Values)
            {
                // Unnamed types are skipped; a simple type gives a value-only fragment, while a
                // complex type also carries its attributes, its child elements ordered from 0, and
                // its any-attribute and any-element flags.
                if(schemaType is XmlSchemaSimpleType simpleType)
                {
                    if(simpleType.Name != null)
                    {
                        var fragment = new SSFragment(XmlQualifiedNameConverter.ToSSFragmentName(simpleType.QualifiedName));
                        fragment.Value = XmlSchemaTypeConverter.ToSSValue(simpleType);
                        SSValueInferrence.ApplyXsdExpectations(fragment.Value);
                        yield return fragment;
                    }

                }
                else if (schemaType is XmlSchemaComplexType complexType)
                {
                    if (complexType.Name != null)
                    {
                        var fragment = new SSFragment(XmlQualifiedNameConverter.ToSSFragmentName(complexType.QualifiedName));
                        fragment.Value = XmlSchemaTypeConverter.ToSSValue(complexType);
                        SSValueInferrence.ApplyXsdExpectations(fragment.Value);
                        fragment.Attributes.AddRange(XmlSchemaComplexTypeConverter.GetSSAttributes(complexType, out var anyAttributes));
                        fragment.AnyAttributes = anyAttributes;
                        fragment.Elements.AddRange(XmlSchemaComplexTypeConverter.GetSSElements(complexType, out var anyElements).SetElementOrder(0));
                        fragment.AnyElements = anyElements;
                        yield return fragment;
                    }
                }
                else
                {
                    // Any global type object other than a simple or complex type stops the
                    // conversion.
                    throw new NotSupportedException("Global Type item type is not supported. Item type: " + schemaType.GetType().Name);
                }

            }
        }

    }
}
