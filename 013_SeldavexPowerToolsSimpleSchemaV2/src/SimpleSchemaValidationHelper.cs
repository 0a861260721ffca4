/*
 * Validates a Simple Schema object graph and throws if any rule fails. ValidateSchema first
 * collects fragment names, then walks every descendant element of the fragments and the root. For
 * each one it checks the rules for elements that use a fragment, checks that child element names
 * and attribute names are unique, and passes values to ValidateSSValue. Messages collect in one
 * shared set. The schema's paths are rebuilt at most once, just before the first message that
 * quotes a path, so a schema with no such error keeps its existing paths untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Provides a set of extension methods used to validate a Simple Schema document object and any concerns
    /// associated with a deserialization.
    /// </summary>
    public static class SimpleSchemaValidationHelper
    {
        /// <summary>
        /// Performs validation on the supplied schema.
        /// </summary>
        /// <param name="schema">Schema to validate.</param>
        public static void ValidateSchema(this ISimpleSchema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            // Flag captured by the local function so that RebuildPaths, which rewrites Path on
            // every node and the fragments' path lists, runs at most once per validation however
            // many errors are found.
            bool pathsRebuilt = false;
            void ensurePathsRebuilt()
            {
                if (pathsRebuilt)
                    return;

                schema.RebuildPaths();
                pathsRebuilt = true;
            }

            // A set rather than a list, so identical messages collapse into one; two root-level
            // children with empty local names give a single error, because that message carries no
            // path.
            var errors = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);

            // Check that fragment names are unique.
            var fragNames = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);
            // This pass must finish before the element loop, which checks fragment references
            // against fragNames.
            foreach (var fragment in schema.Fragments.ExceptNulls())
            {
                // Null or empty names are reported and never added to fragNames, so only a second
                // non-empty "X" gives the uniqueness error.
                if (string.IsNullOrEmpty(fragment.Name))
                    errors.Add("Fragment name must not be null or empty.");

                else if (!fragNames.Add(fragment.Name))
                    errors.Add($"Fragment names must be unique. Name: \"{fragment.Name}\"");
            }

            // Check the root element for errors.
            if (schema.Root != null)
            {
                if (schema.Root.Order.HasValue)
                    errors.Add("Order should not be specified for the root element.");
            }

            // Both sets hold names for one parent element only and are cleared after it. They
            // compare local name plus namespace, so an attribute and a child element may share a
            // name.
            var nameSet = new HashSet<XmlQualifiedName>();
            var attribSet = new HashSet<XmlQualifiedName>();

            // Loop for each descendant element, root and in fragments, in the entire schema:
            foreach (var de in schema.DescendantElements().ExceptNulls())
            {
                // Checked first so that a group reference skips every other element rule below.
                if (de is Xsd.SSElementGroupRef)
                {
                    // Called before the message is built, so de.Path in the interpolation holds
                    // the freshly rebuilt value rather than a stale one.
                    ensurePathsRebuilt();
                    errors.Add($"Schema should not include any {nameof(Xsd.SSElementGroupRef)} instances. Group Ref Name: \"{(de as Xsd.SSElementGroupRef).GroupRefName}\", Path: \"{de.Path}\"");
                }
                else
                {
                    if (string.IsNullOrEmpty(de.LocalName))
                        errors.Add($"Element local name must not be null or empty.");

                    // Rules 1–5 apply only to elements that reference a fragment, because the
                    // fragment supplies their value, children, attributes and any-content flags.
                    if (de.UsesFragment())
                    {
                        // Ensure fragment is in schema
                        if (!fragNames.Contains(de.FragmentName))
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Element references a fragment that is missing from the schema. Element Path: \"{de.Path}\", Fragment Name: \"{de.FragmentName}\"");
                        }

                        // Enforce rule 1 from the spec.
                        if (!de.Value.IsNullOrNone())
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Elements that use a fragment definition must not have a value. These are defined by the fragment being referenced and the value should be set to null or {nameof(SSDataType.None).ToLower()}. Element Name: \"{de.QualifiedNameString()}\", Element Path: \"{de.Path}\", Fragment: \"{de.FragmentName}\"");
                        }

                        // Enforce rule 2 from the spec.
                        if (de.Elements != null && de.Elements.Count > 0)
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Elements that use a fragment definition must not have child elements. These are defined by the fragment being referenced and the child elements collection should be empty. Element Name: \"{de.QualifiedNameString()}\", Element Path: \"{de.Path}\", Fragment: \"{de.FragmentName}\"");
                        }

                        // Enforce rule 3 from the spec: 
                        if (de.Attributes != null && de.Attributes.Count > 0)
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Elements that use a fragment definition must not have attributes. These are defined by the fragment being referenced and the attributes collection should be empty. Element Name: \"{de.QualifiedNameString()}\", Element Path: \"{de.Path}\", Fragment: \"{de.FragmentName}\"");
                        }

                        // Enforce rule 4 from the spec.
                        if (de.AnyElements)
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Elements that use a fragment definition must not specify that they allow any child elements. This is defined by the fragment being referenced. Element Name: \"{de.QualifiedNameString()}\", Element Path: \"{de.Path}\", Fragment: \"{de.FragmentName}\"");
                        }

                        // Enforce rule 5 from the spec.
                        if (de.AnyAttributes)
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Elements that use a fragment definition must not specify that they allow any attributes. This is defined by the fragment being referenced. Element Name: \"{de.QualifiedNameString()}\", Element Path: \"{de.Path}\", Fragment: \"{de.FragmentName}\"");
                        }
                    }

                    // Runs for every non-group element, whether or not it uses a fragment.
                    ValidateSSValue(de, errors, ensurePathsRebuilt);

                    foreach (var attrib in de.Attributes.ExceptNulls())
                    {
                        // An attribute with an empty name is not added to attribSet, so it cannot
                        // also cause a uniqueness error.
                        if (string.IsNullOrEmpty(attrib.LocalName))
                        {
                            ensurePathsRebuilt();
                            errors.Add("Attribute local name must not be null or empty. Parent Element Path: \"" + de.Path + "\"");
                        }
                        else if (!attribSet.Add(attrib.XmlQualifiedName()))
                        {
                            // Example: attributes {urn:a}id and {urn:a}id on the same element make
                            // the second Add return false. {urn:a}id and id differ by namespace
                            // and pass.
                            ensurePathsRebuilt();
                            errors.Add($"Attribute names must be unique. Attribute Name: \"{attrib.QualifiedNameString()}\", Path: \"{attrib.Path}\"");
                        }

                        ValidateSSValue(attrib, errors, ensurePathsRebuilt);
                    }

                    foreach (var element in de.Elements.ExceptNulls())
                    {
                        // Group references are not added to nameSet, so they never take part in
                        // the uniqueness check.
                        if (element is Xsd.SSElementGroupRef)
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Schema should not include any {nameof(Xsd.SSElementGroupRef)} instances. Group Ref Name: \"{(element as Xsd.SSElementGroupRef).GroupRefName}\", Parent Element Name: \"{de.QualifiedNameString()}\", Parent Element Path: \"{de.Path}\"");
                        }
                        else if (!nameSet.Add(element.XmlQualifiedName()))
                        {
                            ensurePathsRebuilt();
                            // The message quotes the parent's path, because child paths are only
                            // what RebuildPaths assigns.
                            errors.Add($"Child element names must be unique. Element Name: \"{element.QualifiedNameString()}\", Parent Path: \"{de.Path}\"");
                        }
                    }

                    // Rulesets for child elements and attributes defined only reset, don't inherit:
                    nameSet.Clear();
                    // Cleared only at the end of the else branch. That is enough because the
                    // group-reference branch never adds to either set.
                    attribSet.Clear();
                }
            }

            // Throw error for any discovered errors.
            if (errors.Count == 1)
                throw new SimpleSchemaValidationException(errors.First());
            else if (errors.Count > 1)
                throw new SimpleSchemaValidationException("Multiple schema validation errors found. See inner exception for details.",
                    new AggregateException(errors.Select(msg => new SimpleSchemaException(msg))));
        }

        /// <summary>
        /// Applies the value rules to an element or attribute and adds any failures to the shared
        /// error set. It calls the path-rebuild callback before each message that quotes node.Path.
        /// </summary>
        private static void ValidateSSValue(ISimpleSchemaNode node, ISet<string> errors, Action ensurePathsRebuilt)
        {
            // A node with no value passes all value rules.
            if (node?.Value == null)
                return;

            var value = node.Value;
            // None and Boolean values may not carry enum values. Every other data type goes to the
            // enum checks in the else branch.
            if (value.DataType == SSDataType.None
                || value.DataType == SSDataType.Boolean)
            {
                if (value.EnumValues != null && value.EnumValues.Count > 0)
                {
                    ensurePathsRebuilt();
                    errors.Add($"Values with a data type of {value.DataType} should not have any {nameof(value.EnumValues)} defined. Node Path: \"{node.Path}\"");
                }
            }
            else if (value.EnumValues?.Count > 0)
            {
                // Enum uniqueness is checked with the same case-sensitive comparer used for names,
                // so "A" and "a" are distinct values.
                var enumSet = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);

                foreach (var enumValue in value.EnumValues)
                {
                    // A null entry is reported and skipped, so it does not count toward
                    // uniqueness.
                    if (enumValue == null)
                    {
                        ensurePathsRebuilt();
                        errors.Add($"Enum values collection should not contain null objects. Node Path: \"{node.Path}\"");
                    }

                    else
                    {
                        // An entry fails only when both Value and Alias are empty. An entry with
                        // Value "" and Alias "Empty" passes this check.
                        if (string.IsNullOrEmpty(enumValue.Value) && string.IsNullOrEmpty(enumValue.Alias))
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Enum values must not have a null value and a null alias. Node Path: \"{node.Path}\"");
                        }

                        // Uniqueness is by Value alone. Entries ("1", alias "One") and ("1", alias
                        // "Uno") report the duplicate "1" even though their aliases differ.
                        if (!enumSet.Add(enumValue.Value))
                        {
                            ensurePathsRebuilt();
                            errors.Add($"Enum values should be unique. Duplicate value found: \"{enumValue.Value}\", Node Path: \"{node.Path}\"");
                        }
                    }
                }
            }

            // Checked independently of the enum rules, so one None value can produce both an enum
            // error and this one.
            if (value.DataType == SSDataType.None
                && value.IsOptional)
            {
                ensurePathsRebuilt();
                errors.Add($"Values with a data type of {nameof(SSDataType.None)} should not be set as optional. Node Path: \"{node.Path}\"");
            }

            // BoolTrueValue and BoolFalseValue are allowed only for Boolean values. Any non-empty
            // text on another data type is reported; null and empty strings are both treated as
            // absent.
            if (value.DataType != SSDataType.Boolean)
            {
                if (!string.IsNullOrEmpty(value.BoolTrueValue))
                {
                    ensurePathsRebuilt();
                    errors.Add($"Values with a data type of {value.DataType} should not have a {nameof(value.BoolTrueValue)} defined. Node Path: \"{node.Path}\"");
                }

                if (!string.IsNullOrEmpty(value.BoolFalseValue))
                {
                    ensurePathsRebuilt();
                    errors.Add($"Values with a data type of {value.DataType} should not have a {nameof(value.BoolFalseValue)} defined. Node Path: \"{node.Path}\"");
                }
            }
        }
    }
}
