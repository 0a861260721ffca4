/*
 * Converts a named model group into an SSElementGroup by flattening its particle into elements,
 * ordering them and recording whether a wildcard allows any child. No parent group name is passed,
 * so these elements get no group qualifier in their fragment names.
 */
using System;
using System.Xml.Schema;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Responsible for converting an XmlSchemaGroup element into an equivalent SSElementGroup.
    /// </summary>
    internal static class XmlSchemaGroupConverter
    {
        internal static SSElementGroup ToSSElementGroup(this XmlSchemaGroup group)
        {
            if (group == null) throw new ArgumentNullException(nameof(group));
            var schemaElement = new SSElementGroup(group.QualifiedName);
            Boolean anyChildElementsAllowed;
            foreach (SSElement ssElement in group.Particle.GetSSElements(out anyChildElementsAllowed))
            {
                schemaElement.Elements.Add(ssElement);
            }
            schemaElement.Elements.SetElementOrder();
            schemaElement.AnyElements = anyChildElementsAllowed;
            return schemaElement;
        }
    }
}
