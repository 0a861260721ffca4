/*
 * Tests whether a qualified name is null or empty, and whether it lies outside the XML Schema
 * namespace, meaning it is not a built-in XSD type.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    internal static class XmlQualifiedNameExtensions
    {
        internal static Boolean IsNullOrEmpty(this XmlQualifiedName? name)
        {
            return name == null || name == XmlQualifiedName.Empty;
        }

        internal static Boolean IsNonNullAndNotABuiltInType(this XmlQualifiedName? name)
        {
            return !IsNullOrEmpty(name) 
                && name.Namespace != "http://www.w3.org/2001/XMLSchema";
        }
        
    }
}
