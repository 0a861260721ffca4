/*
 * Maps a job_status response reporting a job's progress, refresh count and outcome, with an
 * optional nested error element.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.Net;
    using global::System.Threading.Tasks;
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    [XmlType("job_status")]
    public partial class JobStatus : IJobStatus
    {
        [XmlElement("job_id")]
        public int Id { get; set; }

        [XmlElement("job_type")]
        public string Type { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("percent_complete")]
        public int PercentComplete { get; set; }

        [XmlElement("refresh_count")]
        public int RefreshCount { get; set; }

        [XmlElement("success")]
        public bool Success { get; set; }

        /// <summary>
        /// Stays null when the response has no error element; the explicit IJobStatus member
        /// returns the same object as IJobStatusError.
        /// </summary>
        [XmlElement("error")]
        public JobStatusError Error { get; set; }
        IJobStatusError IJobStatus.Error => this.Error;
    }
}
