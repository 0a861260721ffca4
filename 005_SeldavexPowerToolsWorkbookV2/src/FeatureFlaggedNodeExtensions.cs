using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical.FeatureFlag
{
    /// <summary>
    /// Reads the plain and feature-flagged variants (<c>_.fcp.&lt;Flag&gt;.&lt;true|false&gt;...&lt;name&gt;</c>)
    /// of one child element or attribute straight from the markup, in document order.
    /// </summary>
    internal static class FeatureFlaggedNodeExtensions
    {
        public static IEnumerable<XElement> GetFeatureFlaggedElements(this XElement element, XName name)
        {
            Guard.AgainstNull(element, nameof(element));
            Guard.AgainstNull(name, nameof(name));

            return element.Elements().Where(child => child.Name.MatchFeatureFlagName(name));
        }

        public static IEnumerable<XAttribute> GetFeatureFlaggedAttributes(this XTypedElement element, XName name)
        {
            Guard.AgainstNull(element, nameof(element));
            Guard.AgainstNull(name, nameof(name));

            return element.Untyped.Attributes().Where(attribute => attribute.Name.MatchFeatureFlagName(name));
        }
    }
}
