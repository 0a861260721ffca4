/*
 * Extracts the attributes and child elements of a complex type for the element converter,
 * reporting wildcards through out parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for converting an XmlSchemaComplexType type to the simple equivalent, including
    /// its attributes and elements.
    /// </summary>
    internal static class XmlSchemaComplexTypeConverter
    {
        #region Internal Methods
        /// <summary>
        /// AttributeUses is the compiled attribute table, so inherited attributes are included.
        /// Prohibited ones are dropped, and an anyAttribute wildcard sets the out flag.
        /// </summary>
        internal static IEnumerable<SSAttribute> GetSSAttributes(this XmlSchemaComplexType ct, out bool anyAttributesAllowed)
        {
            if (ct == null) throw new ArgumentNullException(nameof(ct));
            anyAttributesAllowed = ct.AttributeWildcard != null;
            List<SSAttribute> ssSchemaAttributes = new List<SSAttribute>();
            IDictionaryEnumerator iter = ct.AttributeUses.GetEnumerator();
            while (iter.MoveNext())
            {
                XmlSchemaAttribute schemaAttr = (XmlSchemaAttribute)iter.Value;
                if (schemaAttr.Use != XmlSchemaUse.Prohibited)
                {
                    ssSchemaAttributes.Add(schemaAttr.ToSSAttribute());
                }
            }
            return ssSchemaAttributes;
        }

        /// <summary>
        /// Empty and text-only content yield no children and no wildcard. Otherwise the declared
        /// particle is used, falling back to the compiled ContentTypeParticle when none is declared
        /// directly, as with content derived by extension.
        /// </summary>
        internal static IEnumerable<SSElement> GetSSElements(this XmlSchemaComplexType ct, out bool anyChildElementsAllowed)
        {
            if (ct == null) throw new ArgumentNullException(nameof(ct));
            anyChildElementsAllowed = false;
            if (ct.ContentType == XmlSchemaContentType.Empty || ct.ContentType == XmlSchemaContentType.TextOnly) 
                return Enumerable.Empty<SSElement>();
            return XmlSchemaParticleConverter.GetSSElements(ct.Particle ?? ct.ContentTypeParticle, out anyChildElementsAllowed);
        }
        #endregion
    }
}
