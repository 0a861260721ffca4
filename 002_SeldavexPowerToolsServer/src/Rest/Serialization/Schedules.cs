/*
 * Describes the XML bodies used for schedules: tsRequest bodies that attach a data source or
 * workbook extract refresh to a schedule, create and update bodies, and tsResponse wrappers for
 * single schedules, schedule lists and extract refresh lists. The full ScheduleType carries state,
 * execution order and frequencyDetails and serves as both ISchedule and IScheduleListItem, while
 * the list response declares its own lighter schedule type. Typed values are converted to and from
 * attribute strings inside property accessors. The *Specified flags decide which optional
 * attributes are written when a request is serialized.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Internals;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class Schedules
    {
        #region Requests

        /// <summary>
        /// Fixes AddRequest's type argument so XmlSerializer gets a concrete type; the resulting
        /// XML is tsRequest/task/extractRefresh/datasource with an id attribute.
        /// </summary>
        [XmlType("tsRequest")]
        public class AddDataSourceRequest : AddRequest<DataSourceExtractRefreshType>
        {
        }

        /// <summary>
        /// Same shape as AddDataSourceRequest, except that extractRefresh holds a workbook element.
        /// </summary>
        [XmlType("tsRequest")]
        public class AddWorkbookRequest : AddRequest<WorkbookExtractRefreshType>
        {
        }

        /// <summary>
        /// XmlSerializer can't create an abstract type, so this shared task and extractRefresh
        /// wrapper is used only through closed subclasses such as the two above.
        /// </summary>
        public abstract class AddRequest<TExtractRefreshType>
        {
            [XmlElement("task")]
            public TaskType Task { get; set; }

            #region Nested Types

            /// <summary>
            /// Being nested in a generic class, TaskType shares TExtractRefreshType, so
            /// AddDataSourceRequest.TaskType and AddWorkbookRequest.TaskType are distinct types.
            /// </summary>
            public class TaskType
            {
                [XmlElement("extractRefresh")]
                public TExtractRefreshType ExtractRefresh { get; set; }
            }

            #endregion
        }

        public class DataSourceExtractRefreshType
        {
            [XmlElement("datasource")]
            public DataSourceType DataSource { get; set; }

            #region Nested Types

            public class DataSourceType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            #endregion
        }

        public class WorkbookExtractRefreshType
        {
            [XmlElement("workbook")]
            public WorkbookType Workbook { get; set; }

            #region Nested Types

            public class WorkbookType
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }
            }

            #endregion
        }

        /// <summary>
        /// Create, update and both their responses all wrap the same ScheduleType and start with a
        /// fresh instance rather than null, so a schedule read from one body has the same type as
        /// the one written into another.
        /// </summary>
        [XmlType("tsRequest")]
        public class CreateRequest
        {
            [XmlElement("schedule")]
            public ScheduleType Schedule { get; set; } = new ScheduleType();
        }

        [XmlType("tsRequest")]
        public class UpdateRequest
        {
            [XmlElement("schedule")]
            public ScheduleType Schedule { get; set; } = new ScheduleType();
        }

        #endregion

        #region Responses

        [XmlType("tsResponse")]
        public class CreateResponse
        {
            [XmlElement("schedule")]
            public ScheduleType Schedule { get; set; } = new ScheduleType();
        }

        [XmlType("tsResponse")]
        public class UpdateResponse
        {
            [XmlElement("schedule")]
            public ScheduleType Schedule { get; set; } = new ScheduleType();
        }

        [XmlType("tsResponse")]
        public class ExtractRefreshesResponse
        {
            [XmlElement("extracts")]
            public ExtractsType Extracts { get; set; } = new ExtractsType();

            #region Nested Types

            public class ExtractsType
            {
                [XmlElement("extract")]
                public ExtractType[] Extract { get; set; } = new ExtractType[0];

                #region Nested Types

                /// <summary>
                /// Whichever of datasource and workbook is present sets the matching Has flag and
                /// nullable id; an absent element leaves its flag false and its id null. Nothing
                /// here prevents both or neither from appearing.
                /// </summary>
                public class ExtractType : IExtractRefreshListItem
                {
                    [XmlAttribute("id")]
                    public Guid Id { get; set; }

                    [XmlAttribute("priority")]
                    public int Priority { get; set; }

                    [XmlAttribute("type")]
                    public ExtractRefreshType Type { get; set; }

                    [XmlElement("datasource")]
                    public DataSourceType DataSource { get; set; }

                    [XmlElement("workbook")]
                    public WorkbookType Workbook { get; set; }

                    [XmlIgnore]
                    public Guid? WorkbookId => Workbook?.Id;

                    [XmlIgnore]
                    public Guid? DataSourceId => DataSource?.Id;

                    [XmlIgnore]
                    public bool HasDataSource => DataSource != null;

                    [XmlIgnore]
                    public bool HasWorkbook => Workbook != null;

                    #region Nested Types

                    public class DataSourceType
                    {
                        [XmlAttribute("id")]
                        public Guid Id { get; set; }
                    }

                    public class WorkbookType
                    {
                        [XmlAttribute("id")]
                        public Guid Id { get; set; }
                    }

                    #endregion
                }


                #endregion
            }

            #endregion
        }

        [XmlType("tsResponse")]
        public class SchedulesResponse
        {
            [XmlElement("schedules")]
            public SchedulesType Schedules { get; set; } = new SchedulesType();

            #region Nested Types

            public class SchedulesType
            {
                [XmlElement("schedule")]
                public ScheduleType[] Schedule { get; set; } = new ScheduleType[0];

                #region Nested Types

                /// <summary>
                /// A lighter list entry than the top-level ScheduleType, with no state,
                /// executionOrder or frequencyDetails.
                /// </summary>
                public class ScheduleType : IScheduleListItem
                {
                    private string _createdTimestampUtcString;
                    private string _updatedTimestampUtcString;

                    [XmlAttribute("id")]
                    public Guid Id { get; set; }

                    [XmlAttribute("name")]
                    public string Name { get; set; }

                    [XmlAttribute("priority")]
                    public int Priority { get; set; }

                    [XmlAttribute("createdAt")]
                    public string CreatedTimestampUtcString
                    {
                        get => _createdTimestampUtcString;
                        set
                        {
                            _createdTimestampUtcString = value;
                            CreatedTimestampUtc = new SeldavexResponseDateTime(_createdTimestampUtcString).Value;
                        }
                    }

                    [XmlIgnore]
                    public DateTime CreatedTimestampUtc { get; set; }

                    [XmlAttribute("updatedAt")]
                    public string UpdatedTimestampUtcString
                    {
                        get => _updatedTimestampUtcString;
                        set
                        {
                            _updatedTimestampUtcString = value;
                            UpdatedTimestampUtc = new SeldavexResponseDateTime(_updatedTimestampUtcString).Value;
                        }
                    }

                    [XmlIgnore]
                    public DateTime UpdatedTimestampUtc { get; set; }

                    [XmlAttribute("type")]
                    public ScheduleTypes Type { get; set; }

                    [XmlAttribute("frequency")]
                    public ScheduleFrequencies Frequency { get; set; }

                    /// <summary>
                    /// Unlike createdAt and updatedAt, XmlSerializer parses this attribute directly
                    /// as an XML dateTime; a missing attribute leaves DateTime's default value.
                    /// </summary>
                    [XmlAttribute("nextRunAt")]
                    public DateTime NextRunTimestampUtc { get; set; }
                }


                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Implements both interfaces so the same object can serve as a full schedule and as a list
        /// item.
        /// </summary>
        [XmlType("schedule")]
        public class ScheduleType : ISchedule, IScheduleListItem
        {
            /// <summary>
            /// Backing strings hold the exact createdAt and updatedAt text, which the getters
            /// return for serialization. Each setter also derives the matching DateTime, while
            /// assigning a DateTime property directly leaves its string untouched.
            /// </summary>
            private string _createdTimestampUtcString;
            private string _updatedTimestampUtcString;

            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("state")]
            public string State { get; set; }

            [XmlAttribute("priority")]
            public int Priority { get; set; }

            [XmlAttribute("createdAt")]
            public string CreatedTimestampUtcString
            {
                get => _createdTimestampUtcString;
                set
                {
                    _createdTimestampUtcString = value;
                    CreatedTimestampUtc = new SeldavexResponseDateTime(_createdTimestampUtcString).Value;
                }
            }

            [XmlIgnore]
            public DateTime CreatedTimestampUtc { get; set; }

            [XmlAttribute("updatedAt")]
            public string UpdatedTimestampUtcString
            {
                get => _updatedTimestampUtcString;
                set
                {
                    _updatedTimestampUtcString = value;
                    UpdatedTimestampUtc = new SeldavexResponseDateTime(_updatedTimestampUtcString).Value;
                }
            }

            [XmlIgnore]
            public DateTime UpdatedTimestampUtc { get; set; }

            [XmlAttribute("type")]
            public ScheduleTypes Type { get; set; }

            [XmlAttribute("frequency")]
            public ScheduleFrequencies Frequency { get; set; }

            [XmlAttribute("nextRunAt")]
            public DateTime NextRunTimestampUtc { get; set; }

            [XmlAttribute("executionOrder")]
            public ScheduleExecutionOrders ExecutionOrder { get; set; }

            /// <summary>
            /// Starts non-null, so a newly built schedule writes a frequencyDetails element with an
            /// intervals child even when no details are filled in.
            /// </summary>
            [XmlElement("frequencyDetails")]
            public FrequencyDetailsType FrequencyDetails { get; set; } = new FrequencyDetailsType();

            IScheduleFrequencyDetails ISchedule.FrequencyDetails => FrequencyDetails;
        }

        public class FrequencyDetailsType : IScheduleFrequencyDetails
        {
            [XmlAttribute("start")]
            public string StartValue { get; set; }

            /// <summary>
            /// Reading requires StartValue to hold TimeSpan text: "02:30:00" reads as 2 hours 30
            /// minutes, and setting that TimeSpan writes "02:30:00" back. A null StartValue makes
            /// TimeSpan.Parse throw.
            /// </summary>
            [XmlIgnore]
            public TimeSpan Start
            {
                get => TimeSpan.Parse(StartValue);
                set => StartValue = value.ToString();
            }

            [XmlAttribute("end")]
            public string EndValue { get; set; }

            [XmlIgnore]
            public TimeSpan? End
            {
                // Null or empty EndValue means no end time, and setting null clears the string so
                // the attribute is dropped.
                get => !string.IsNullOrEmpty(EndValue) ? TimeSpan.Parse(EndValue) : default(TimeSpan?);
                set => EndValue = value.HasValue ? value.ToString() : null;
            }


            /// <summary>
            /// XmlSerializer checks this flag before writing EndValue, so an empty string is
            /// omitted instead of producing end="".
            /// </summary>
            [XmlIgnore]
            public bool EndValueSpecified => !string.IsNullOrEmpty(EndValue);

            [XmlElement("intervals")]
            public IntervalsType Intervals { get; set; } = new IntervalsType();

            /// <summary>
            /// Returns null, not an empty array, when Intervals itself is null; otherwise the
            /// IntervalType array is exposed through array covariance.
            /// </summary>
            IScheduleInterval[] IScheduleFrequencyDetails.Intervals => Intervals?.Interval;

            public class IntervalsType
            {
                [XmlElement("interval")]
                public IntervalType[] Interval { get; set; } = new IntervalType[0];

                #region Nested Types

                public class IntervalType : IScheduleInterval
                {
                    /// <summary>
                    /// Maps the optional hours attribute onto the nullable Hours: Hours = 4 writes
                    /// hours="4", and reading hours="4" sets Hours to 4. A null Hours yields an
                    /// empty string, which HoursValueSpecified turns into an omitted attribute.
                    /// XmlSerializer calls the setter only for attributes that are present, and
                    /// non-numeric text makes int.Parse throw.
                    /// </summary>
                    [XmlAttribute("hours")]
                    public string HoursValue
                    {
                        get => Hours?.ToString() ?? string.Empty;
                        set => Hours = value != null ? int.Parse(value) : default(int?);
                    }

                    [XmlIgnore]
                    public int? Hours { get; set; }

                    /// <summary>
                    /// Same pattern as HoursValue: a null Minutes gives an empty string, and the
                    /// minutes attribute is skipped.
                    /// </summary>
                    [XmlAttribute("minutes")]
                    public string MinutesValue
                    {
                        get => Minutes?.ToString() ?? string.Empty;
                        set => Minutes = value != null ? int.Parse(value) : default(int?);
                    }

                    [XmlIgnore]
                    public int? Minutes { get; set; }

                    /// <summary>
                    /// Written as the enum name, so DayOfWeek.Monday becomes "Monday". Reading uses
                    /// case-sensitive Enum.Parse, so "monday" throws ArgumentException. A null
                    /// DayOfWeek gives a null string, which DayOfWeekValueSpecified also treats as
                    /// absent.
                    /// </summary>
                    [XmlAttribute("weekDay")]
                    public string DayOfWeekValue
                    {
                        get => DayOfWeek?.ToString();
                        set => DayOfWeek = value != null ? (DayOfWeek?)Enum.Parse(typeof(DayOfWeek), value) : default(DayOfWeek?);
                    }

                    [XmlIgnore]
                    public DayOfWeek? DayOfWeek { get; set; }

                    /// <summary>
                    /// Kept as raw text with no parsing; a null or empty value leaves monthDay out
                    /// through DayOfMonthSpecified.
                    /// </summary>
                    [XmlAttribute("monthDay")]
                    public string DayOfMonth { get; set; }

                    [XmlIgnore]
                    public bool HoursValueSpecified => !string.IsNullOrEmpty(HoursValue);

                    [XmlIgnore]
                    public bool MinutesValueSpecified => !string.IsNullOrEmpty(MinutesValue);

                    [XmlIgnore]
                    public bool DayOfWeekValueSpecified => !string.IsNullOrEmpty(DayOfWeekValue);

                    [XmlIgnore]
                    public bool DayOfMonthSpecified => !string.IsNullOrEmpty(DayOfMonth);
                }

                #endregion
            }
        }

        #endregion
    }
}
