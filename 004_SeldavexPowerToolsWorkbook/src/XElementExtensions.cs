/*
 * Reads an attribute's value from an element, returning null instead of throwing when the
 * attribute is absent.
 */
using System;
using System.Xml.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal static class XElementExtensions
    {
        public static String GetAttributeValue(this XElement el, XName name)
        {
            var attr = el.Attribute(name);
            if (attr == null)
                return null;
            return attr.Value;
        }
    }
}
