using System.Xml;

namespace Seldavex.PowerTools.Workbook
{
    internal static class XmlStringExtensions
    {
        /// <summary>A reader over XML text, with the settings every workbook reader uses.</summary>
        public static XmlReader OpenXmlReader(this string xml)
        {
            return SeldavexFileHelpers.OpenXmlReader(xml);
        }
    }
}
