/*
 * Maps an error reply, a tsResponse root holding one error element with a code attribute and
 * summary and detail child elements, and renders it as text through an extension method on
 * ISeldavexError.
 */
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [XmlType("tsResponse")]
    public class ErrorResponse
    {
        [XmlElement("error")]
        public Error Error { get; set; }
    }

    public class Error : ISeldavexError
    {
        [XmlAttribute("code")]
        public string Code { get; set; }

        [XmlElement("summary")]
        public string Summary { get; set; }

        [XmlElement("detail")]
        public string Detail { get; set; }

        /// <summary>
        /// Formatting is delegated to the ToTableauErrorString extension on ISeldavexError.
        /// </summary>
        public override string ToString() => this.ToSeldavexErrorString();
    }
}
