/*
 * Maps a job's error element, keeping the HTTP status as raw text and converting it to
 * HttpStatusCode on demand.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.Net;
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    [XmlType("error")]
    public partial class JobStatusError : IJobStatusError
    {
        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("details")]
        public string Details { get; set; }

        [XmlElement("http_status_code")]
        public string HttpStatusCodeValue { get; set; }

        public HttpStatusCode? StatusCode
        {
            get
            {
                // Returns null when the text is missing, is not an integer, or names no defined
                // HttpStatusCode. For example, "404" gives NotFound, while "abc" or "999" give
                // null.
                if (!int.TryParse(this.HttpStatusCodeValue, out var parsedValue)
                    || !typeof(HttpStatusCode).IsEnumDefined(parsedValue))
                {
                    return null;
                }

                return (HttpStatusCode)parsedValue;
            }
        }
    }
}
