/*
 * Maps subscription XML for XmlSerializer: each subscription element carries its id and subject as
 * attributes and nests content, schedule and user elements that hold further ids. The ignored
 * getters flatten those nested ids into plain values. The wrapper classes place one subscription,
 * or an array of them, under a tsRequest or tsResponse root.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    public class Subscriptions
    {
        public class SubscriptionType : ISubscription
        {
            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("subject")]
            public string Subject { get; set; }

            [XmlElement("content")]
            public ContentInfo Content { get; set; }
            /// <summary>
            /// These flat getters read through the nested elements, so they throw
            /// NullReferenceException when the matching content, schedule or user element was
            /// absent from the XML.
            /// </summary>
            [XmlIgnore]
            public string ContentType => Content.Type;
            [XmlIgnore]
            public Guid ContentId => Content.Id;

            [XmlElement("schedule")]
            public ScheduleInfo Schedule { get; set; }
            [XmlIgnore]
            public Guid ScheduleId => Schedule.Id;

            [XmlElement("user")]
            public UserInfo User { get; set; }
            [XmlIgnore]
            public Guid UserId => User.Id;

            public class ContentInfo
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("type")]
                public string Type { get; set; }
            }

            public class ScheduleInfo
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            public class UserInfo
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }
        }

        [XmlType("tsResponse")]
        public class SubscriptionsResponse
        {
            [XmlElement("subscriptions")]
            public SubscriptionsType Subscriptions { get; set; } = new SubscriptionsType();

            public class SubscriptionsType
            {
                [XmlElement("subscription")]
                public SubscriptionType[] Subscription { get; set; } = new SubscriptionType[0];
            }
        }

        [XmlType("tsResponse")]
        public class SubscriptionResponse
        {
            [XmlElement("subscription")]
            public SubscriptionType Subscription { get; set; } = new SubscriptionType();
        }
        [XmlType("tsRequest")]
        public class PublishRequest
        {
            /// <summary>
            /// Unlike the response wrappers, this has no default, so the caller must set it before
            /// serializing or no subscription element is written.
            /// </summary>
            [XmlElement("subscription")]
            public SubscriptionType Subscription { get; set; }
        }
        [XmlType("tsResponse")]
        public class CreateResponse
        {
            [XmlElement("subscription")]
            public SubscriptionType Subscription { get; set; } = new SubscriptionType();
        }
    }
}
