/*
 * Holds the W3C XML Schema namespace URI for the XSD code.
 */
namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    internal static class XmlSchemaConstants
	{
	    public const string XMLSCHEMA_NS = "http://www.w3.org/2001/XMLSchema";
	}
}
