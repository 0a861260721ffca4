using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.SimpleSchemaV2;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for converting an XmlSchemaType to the simple equivalent, which
    /// is an SSValue with appropriate type, enums, and optionality.
    /// </summary>
    internal static class XmlSchemaTypeConverter
    {
        /// <summary>
        /// Returns null only for schema types that are neither simple nor complex.
        /// </summary>
        internal static SSValue? ToSSValue(this XmlSchemaType schemaType)
        {
            if (schemaType == null) throw new ArgumentNullException(nameof(schemaType));
            SSValue? value = null;
            if (schemaType is XmlSchemaSimpleType)
            {
                value = GetSSValueFromSimpleType(schemaType as XmlSchemaSimpleType);
            }
            else if (schemaType is XmlSchemaComplexType)
            {
                value = GetSSValueFromComplexType(schemaType as XmlSchemaComplexType);
            }
            return value;
        }
            
        /// <summary>
        /// TypeCode gives the starting datatype; the content model then overrides it.
        /// </summary>
        private static SSValue GetSSValueFromComplexType(XmlSchemaComplexType complexType)
        {
            if (complexType == null) throw new ArgumentNullException(nameof(complexType));
            SSValue value = new SSValue(complexType.TypeCode.ToSSDataType());
            // No content model means the type is declared directly. Mixed content, or text-only
            // content with a particle, gets String; element-only content stays None.
            if (complexType.ContentModel == null)
            {
                // If the element has child elements, assume it is a complex type element that should not receive
                // a datatype, so do nothing. Otherwise, assume it is a mixed, non-composite element that should accept string data.
                if (value.DataType == SSDataType.None
                    && ((complexType.ContentType == XmlSchemaContentType.TextOnly && complexType.Particle != null)
                        || complexType.ContentType == XmlSchemaContentType.Mixed))
                {
                    value.DataType = SSDataType.String;
                }
                return value;
            }
            else if (complexType.ContentModel is XmlSchemaSimpleContent)
            {
                var simpleContent = complexType.ContentModel as XmlSchemaSimpleContent;
                // This complex type is a restriction or extension of simple content.
                // Simple content means it doesn't have child elements, but may have attributes.

                // this may be a SimpleType
                if( complexType.BaseXmlSchemaType is XmlSchemaComplexType )
                {
                    value = ((XmlSchemaComplexType)complexType.BaseXmlSchemaType).ToSSValue();
                }
                else if( complexType.BaseXmlSchemaType is XmlSchemaSimpleType )
                {
                    value = ((XmlSchemaSimpleType)complexType.BaseXmlSchemaType).ToSSValue();
                }

                if (simpleContent.Content is XmlSchemaSimpleContentRestriction)
                {
                    var restriction = simpleContent.Content as XmlSchemaSimpleContentRestriction;
                    IEnumerable<XmlSchemaEnumerationFacet> enumRestrictions = restriction.Facets.OfType<XmlSchemaEnumerationFacet>();
                    // Anything defined in the derived type overrides that from the base type.
                    if (enumRestrictions.Any())
                    {
                        // Clearing only when the restriction declares enums keeps the base enums
                        // when it adds none.
                        value.EnumValues.Clear();
                    }
                    foreach (var schemaEnum in enumRestrictions)
                    {
                        value.AppendEnumValue(schemaEnum.Value);
                    }
                }
                else if (!(simpleContent.Content is XmlSchemaSimpleContentExtension))
                {
                    throw new NotSupportedException("Content model's content not supported. Content type: " + simpleContent.Content.GetType().Name);
                }
            }
            else if (complexType.ContentModel is XmlSchemaComplexContent)
            {
                var complexContent = complexType.ContentModel as XmlSchemaComplexContent;
                // This complex type is a extension of complex content with child elements and (optionally) 
                // attributes defined in the extending complex type. The complexType.Particle contains the child element definitions.
                value.DataType = complexContent.IsMixed ? SSDataType.String : SSDataType.None;
            }
            else
            {
                throw new NotSupportedException("Content model not supported. Content model type: " + complexType.ContentModel.GetType().Name);
            }

            return value;
        }

        private static SSValue GetSSValueFromSimpleType(XmlSchemaSimpleType simpleType)
        {
            if (simpleType == null) throw new ArgumentNullException(nameof(simpleType));
            SSValue value = new SSValue(simpleType.TypeCode.ToSSDataType());
            if (simpleType.Content is XmlSchemaSimpleTypeUnion)
            {
                // Union members are folded into one value through Refine; the result depends on
                // Refine's rules for mixed member types.
                foreach (XmlSchemaSimpleType baseType in (simpleType.Content as XmlSchemaSimpleTypeUnion).BaseMemberTypes)
                {
                    var baseTypeValue = baseType.ToSSValue();
                    value.Refine(baseTypeValue);
                }
            }
            else if (simpleType.Content is XmlSchemaSimpleTypeRestriction)
            {
                var restriction = simpleType.Content as XmlSchemaSimpleTypeRestriction;
                foreach (XmlSchemaEnumerationFacet facet in restriction.Facets.OfType<XmlSchemaEnumerationFacet>())
                {
                    // This would not be valid from the viewpoint that enumerations following an empty enum value definition are
                    // not valid XML if that enumeration's value is also the empty string. It is not really "optional" if
                    // other enumerations are acceptable. However, I this this definition is more useful for Seldavex and other
                    // users of Simple Schema.
                    if (String.IsNullOrEmpty(facet.Value))
                    {
                        value.IsOptional = true;
                    }
                    else
                    {
                        value.AppendEnumValue(facet.Value);
                    }
                }
            }
            else if (simpleType.Content is XmlSchemaSimpleTypeList)
            {
                // List types are whitespace-separated tokens, so they are treated as plain strings
                // whatever the item type.
                value.DataType = SSDataType.String;
            }
            return value;
        }

        /// <summary>
        /// Floating types share Decimal. Unsigned and unbounded integers map to Int even where the
        /// range goes past 32 bits, except UnsignedLong, which goes to Long. Anything unmapped,
        /// such as dates, falls back to String.
        /// </summary>
        private static SSDataType ToSSDataType(this XmlTypeCode typeCode)
        {
            switch (typeCode)
            {
                case XmlTypeCode.None:
                    return SSDataType.None;
                case XmlTypeCode.Boolean:
                    return SSDataType.Boolean;
                case XmlTypeCode.Decimal:
                case XmlTypeCode.Float:
                case XmlTypeCode.Double:
                    return SSDataType.Decimal;
                case XmlTypeCode.Integer:
                case XmlTypeCode.NonPositiveInteger:
                case XmlTypeCode.NegativeInteger:
                case XmlTypeCode.Int:
                case XmlTypeCode.Short:
                case XmlTypeCode.Byte:
                case XmlTypeCode.NonNegativeInteger:
                case XmlTypeCode.UnsignedInt:
                case XmlTypeCode.UnsignedShort:
                case XmlTypeCode.UnsignedByte:
                case XmlTypeCode.PositiveInteger:
                    return SSDataType.Int;
                case XmlTypeCode.Long:
                case XmlTypeCode.UnsignedLong:
                    return SSDataType.Long;
                default:
                    return SSDataType.String;
            }
        }
    }
}
