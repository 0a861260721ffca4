/*
 * Turns one schema element into an SSElement, either as a reference to a named fragment or as an
 * inline definition. References and named non-built-in types only record a fragment name, and
 * elements inside a referenced group get a fragment name qualified by that group. Inline complex
 * types collect attributes, ordered children and a value, while simple types get only a value. Any
 * resulting value is then refined by the element's default, fixed and nillable settings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for converting an XmlSchemaElement type to the simple equivalent, including
    /// both the value and the attributes of the element.
    /// </summary>
    internal static class XmlSchemaElementConverter
    {
        internal static SSElement ToSSElement(this XmlSchemaElement schemaElement, XmlQualifiedName? parentGroupRefName = null)
        {
            if (schemaElement == null) throw new ArgumentNullException(nameof(schemaElement));
            var element = new SSElement(schemaElement.QualifiedName);
            element.LocalName = schemaElement.QualifiedName.Name;
            element.NamespaceUri = schemaElement.QualifiedName.Namespace;
            // MaxOccurs is a decimal and unbounded is its maximum value, so unbounded elements
            // count as multiple.
            element.IsOptional = schemaElement.MinOccurs == 0;
            element.IsMultiple = schemaElement.MaxOccurs > 1;

            // The easiest case: This is just a reference!
            if (!schemaElement.RefName.IsNullOrEmpty())
            {
                element.FragmentName = schemaElement.RefName.ToSSFragmentName();
                // A reference returns before any type is read, so it carries no value, attributes
                // or children of its own.
                return element;
            }

            // ElementSchemaType is set by schema compilation; the declared inline SchemaType is
            // the fallback.
            XmlSchemaType? schemaType = schemaElement.ElementSchemaType ?? schemaElement.SchemaType;

            if (schemaElement.SchemaTypeName.IsNonNullAndNotABuiltInType())
            {
                element.FragmentName = schemaElement.SchemaTypeName.ToSSFragmentName();
            }
            // We don't want two elements which reference the same group to produce fragments with the same generated name.
            // Lets add that parentGroupRefName as a qualifier for disambiguation.
            else if (!parentGroupRefName.IsNullOrEmpty())
            {
                // For example, group g and element e, both without a namespace, give the fragment
                // name "g:e".
                element.FragmentName =  new []{parentGroupRefName,schemaElement.QualifiedName}.ToSSFragmentName();
            }
            else if (schemaType is XmlSchemaComplexType)
            {
                var complexType = schemaType as XmlSchemaComplexType;
                Boolean anyAttributesAllowed;
                element.Attributes.AddRange(complexType.GetSSAttributes(out anyAttributesAllowed));
                element.AnyAttributes = anyAttributesAllowed;

                Boolean anyChildElementsAllowed;
                element.Elements.AddRange(complexType.GetSSElements(out anyChildElementsAllowed).SetElementOrder());
                element.AnyElements = anyChildElementsAllowed;

                element.Value = complexType.ToSSValue();
            }
            else if (schemaType is XmlSchemaSimpleType)
            {
                var simpleType = schemaType as XmlSchemaSimpleType;
                element.Value = simpleType.ToSSValue();
            }
            else if (schemaType == null)
            {
                // With no type at all, the value falls back to an optional string.
                element.Value = new SSValue(SSDataType.String) { IsOptional = true };
            }
            else
            {
                throw new NotSupportedException("Element's schema type is not supported. Schema type: " + schemaType.GetType().Name);
            }

            if (element.Value != null)
            {
                element.Value.ApplyXsdExpectations(schemaElement);
            }
            return element;
        }
    }
}
