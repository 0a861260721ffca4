namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.Interfaces;

    [XmlType("error")]
    public partial class Error : ISeldavexError
    {
        #region ISeldavexError Members

        [XmlElement("code")]
        public string Code { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("details")]
        public string Detail { get; set; }

        #endregion

        /// <summary>
        /// Callers that use the interface get Message as the summary. Detail is not included here.
        /// </summary>
        [XmlIgnore]
        string ISeldavexError.Summary => this.Message;

        /// <summary>
        /// Formatting is delegated to the shared ISeldavexError extension, so all error types print
        /// the same way.
        /// </summary>
        public override string ToString()
        {
            return this.ToSeldavexErrorString();
        }
    }
}
