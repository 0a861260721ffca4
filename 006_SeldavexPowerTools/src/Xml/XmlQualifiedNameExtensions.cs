using System.Xml;

namespace Seldavex.PowerTools.Xml
{
    /// <summary>
    /// Extension methods for the <see cref="XmlQualifiedName"/>.
    /// </summary>
    static class XmlQualifiedNameExtensions
    {
        internal static bool IsNullOrEmpty(this XmlQualifiedName name)
        {
            // XmlQualifiedName's == compares name and namespace, so any name with both parts empty
            // counts as empty.
            return (name == null ||
                name == XmlQualifiedName.Empty);
        }
    }
}
