/*
 * Builds an SSAttribute from a compiled schema attribute. It is optional when its use is Optional
 * or unspecified, and its value comes from the attribute's resolved type, then is refined by the
 * attribute's default and fixed values.
 */
using System;
using System.Xml.Schema;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for converting an XmlSchemaAttribute type to the simple equivalent.
    /// </summary>
    internal static class XmlSchemaAttributeConverter
    {
        internal static SSAttribute ToSSAttribute(this XmlSchemaAttribute attr)
        {
            if (attr == null) throw new ArgumentNullException(nameof(attr));
            var ssAttr = new SSAttribute(attr.QualifiedName)
                             {
                                 IsOptional = attr.Use == XmlSchemaUse.Optional || attr.Use == XmlSchemaUse.None,
                                 Value = XmlSchemaTypeConverter.ToSSValue(attr.AttributeSchemaType)
                             };
            ssAttr.Value.ApplyXsdExpectations(attr);
            return ssAttr;
        }
    }
}
