/*
 * Maps the serverInfo tsResponse onto ServerInfoType, which presents the product version text, its
 * build attribute and the REST API version text through IServerInfoVersion. A missing element
 * surfaces as a null string rather than an exception.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class Server
    {
        #region Responses

        [XmlType("tsResponse")]
        public class ServerInfoResponse
        {
            [XmlElement("serverInfo")]
            public ServerInfoType ServerInfo { get; set; }
        }

        public class ServerInfoType : IServerInfoVersion
        {
            [XmlElement("productVersion")]
            public ProductVersionType ProductVersion { get; set; }

            [XmlElement("restApiVersion")]
            public RestApiVersionType RestApiVersion { get; set; }

            /// <summary>
            /// The explicit interface members flatten the nested elements: &lt;productVersion
            /// build="b"&gt;v&lt;/productVersion&gt; gives Build "b" and ProductVersion "v".
            /// </summary>
            string IServerInfoVersion.Build => ProductVersion?.Build;

            string IServerInfoVersion.RestApiVersion => RestApiVersion?.Version;

            string IServerInfoVersion.ProductVersion => ProductVersion?.Version;

            #region Nested Types

            public class ProductVersionType
            {
                [XmlAttribute("build")]
                public string Build { get; set; }

                /// <summary>
                /// XmlText binds the element's text content, while build stays an attribute on the
                /// same element.
                /// </summary>
                [XmlText]
                public string Version { get; set; }
            }

            public class RestApiVersionType
            {
                [XmlText]
                public string Version { get; set; }
            }

            #endregion
        }


        #endregion
    }
}
