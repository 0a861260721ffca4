/*
 * Maps a created_job response; the job id and polling interval arrive as raw values and are
 * converted on each read.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.Threading.Tasks;
    using global::System.Xml.Serialization;
    using Seldavex.PowerTools.Server.WgServer.Interfaces;

    [XmlType("created_job")]
    public sealed class CreatedJob : ICreatedJob
    {
        /// <summary>
        /// Guid.Parse runs on every access and throws if job_luid was missing or malformed.
        /// </summary>
        [XmlIgnore]
        public Guid Luid => Guid.Parse(this.LuidValue);

        /// <summary>
        /// Example: 1500 millis gives a 1.5-second TimeSpan.
        /// </summary>
        [XmlIgnore]
        public TimeSpan PollingInterval => TimeSpan.FromMilliseconds(this.PollingIntervalInMillisValue);

        [XmlElement("job_luid")]
        public string LuidValue { get; set; }

        [XmlElement("polling_interval_in_millis")]
        public long PollingIntervalInMillisValue { get; set; }
    }
}
