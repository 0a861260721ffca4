/*
 * Maps a tsResponse XML document that holds a task with one extractRefresh element onto objects.
 * It exposes the refresh task's id and its schedule's id through IExtractRefreshTask and
 * IIdentifiable.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [XmlType("tsResponse")]
    public class AddExtractRefreshResponse
    {
        [XmlElement("task")]
        public TaskType Task { get; set; }

        public class TaskType
        {
            [XmlElement("extractRefresh")]
            public ExtractRefreshType ExtractRefresh { get; set; } = new();

            public class ExtractRefreshType : IExtractRefreshTask
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
                
                /// <summary>
                /// This explicit implementation gives interface callers the schedule as
                /// IIdentifiable, while the serializer still works with the concrete ScheduleType
                /// property below.
                /// </summary>
                IIdentifiable IExtractRefreshTask.Schedule => Schedule;

                [XmlElement("schedule")]
                public ScheduleType Schedule { get; set; } = new();
                
                public class ScheduleType : IIdentifiable
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }
                }
            }
        }
    }
}
