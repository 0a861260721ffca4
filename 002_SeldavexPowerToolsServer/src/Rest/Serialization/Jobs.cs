/*
 * Defines the base job element read from job replies, which ExtractRefreshJobType extends with
 * extract refresh details. The createdAt text is stored as given and parsed into
 * CreatedTimestampUtc each time it is set.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Internals;
using Seldavex.PowerTools.Server.Rest.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Jobs
    {
        public class JobType : Rest.Interfaces.IJob
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("mode")]
            public string Mode { get; set; }

            [XmlAttribute("type")]
            public string Type { get; set; }

            private string _createdTimestampUtcString;
            [XmlAttribute("createdAt")]
            public string CreatedTimestampUtcString
            {
                get => _createdTimestampUtcString;
                set
                {
                    _createdTimestampUtcString = value;
                    // Setting the string is the only path that updates the DateTime; writing
                    // CreatedTimestampUtc directly leaves the string untouched.
                    CreatedTimestampUtc = new SeldavexResponseDateTime(_createdTimestampUtcString).Value;
                }
            }
            [XmlIgnore]
            public DateTime CreatedTimestampUtc { get; set; }
        }
    }
}
