/*
 * Declares the contracts and enumerations shared across the server data layer. The contracts cover
 * archive selection, data migrations, SQL dialect helpers, query objects, repositories and
 * deleters, and the enums cover incidents, roles, schedules and process states. None of these
 * types holds logic; each interface only fixes the calls an implementation must offer. Several
 * contracts work as pairs or sequences: an archive selector returns a result that carries both the
 * rows and a separate confirmation call, and a factory asynchronously builds a resolver that is
 * then queried synchronously. Most enum members have explicit numbers, and many enums use byte as
 * their base type, which limits their values to 0 through 255.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Linq.Expressions;
using System.Collections.Immutable;
using System.Data.Common;
using System.Threading;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    /// <summary>
    /// GetRowData yields column-name/value pairs rather than a fixed type, so a writer can output
    /// any data set's columns the same way. DataSetSchemaVersion is read-only, while the creation
    /// timestamp is settable by whoever holds the row.
    /// </summary>
    public interface IArchiveDataRow
    {
        int DataSetSchemaVersion { get; }
        DateTime ArchiveCreatedTimestampUtc { get; set; }
        IEnumerable<(string ColumnName, object Value)> GetRowData();
    }
}

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public interface IArchiveDataSelector
    {
        ArchiveDataSet DataSet { get; }
        /// <summary>
        /// Takes a cutoff time and returns a result object rather than bare rows, so the same
        /// object can later report back through ConfirmArchivedAsync.
        /// </summary>
        Task<IArchiveDataSelectorResult> SelectDataAsync(DateTime olderThan, CancellationToken cancellationToken);
    }
}

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public interface IArchiveDataSelectorResult
    {
        ArchiveDataSet DataSet { get; }
        int RowCount { get; }
        IEnumerable<IArchiveDataRow> Rows { get; }
        /// <summary>
        /// Confirmation is a separate asynchronous call on the result, so selecting rows and acting
        /// on their archived state are two distinct steps. RowCount sits beside Rows so the count
        /// is available without enumerating the sequence.
        /// </summary>
        Task ConfirmArchivedAsync(CancellationToken cancellationToken);
    }
}

namespace Seldavex.PowerTools.Server.Data.Archive
{
    /// <summary>
    /// Daily has the value 0, so a default or uninitialised value of this byte-backed enum reads as
    /// Daily.
    /// </summary>
    public enum CsvArchiveRollingFrequency : byte
    {
        Daily = 0,
        Hourly = 1,
    }
}

namespace Seldavex.PowerTools.Server.Data.Archive
{
    /// <summary>
    /// None is 0, so default(DataArchiveType) means no archiving type rather than Csv.
    /// </summary>
    public enum DataArchiveType : byte
    {
        None = 0,
        Csv = 1,
    }
}

namespace Seldavex.PowerTools.Server.Data.Archive
{
    /// <summary>
    /// Numbering starts at 1, so default(ArchiveDataSet) is 0, which matches no named member. A
    /// cast such as (ArchiveDataSet)3 gives TableauView.
    /// </summary>
    public enum ArchiveDataSet
    {
        GatewayRequest = 1,
        BackgroundJob = 2,
        TableauView = 3,
        TableauDataQuery = 4,
        Incident = 5,
        ServerPerformance = 6
    }
}

namespace Seldavex.PowerTools.Server.Data.Cleanup
{
    /// <summary>
    /// None is 0, so an unset DataCleanupType reads as None rather than Purge.
    /// </summary>
    public enum DataCleanupType : byte
    {
        None = 0,
        Purge = 1,
    }
}

namespace Seldavex.PowerTools.Server.Data.DataMigrations
{
    /// <summary>
    /// The lifecycle is split into three calls: OnInitializedAsync, then repeated RunIterationAsync
    /// calls that each return progress state, then OnCompletionAsync. The interface itself does not
    /// enforce this order; the code driving a migration has to.
    /// </summary>
    public interface IDataMigration
    {
        Task OnInitializedAsync(CancellationToken cancelToken);
        Task<IDataMigrationState> RunIterationAsync(CancellationToken cancelToken);
        Task OnCompletionAsync(CancellationToken cancelToken);
    }
}

namespace Seldavex.PowerTools.Server.Data.DataMigrations
{
    /// <summary>
    /// IsComplete is read-only, while both counters are settable by the state's holder. Serialize
    /// turns the whole state into a single string.
    /// </summary>
    public interface IDataMigrationState
    {
        string Serialize();
        bool IsComplete { get; }
        long TotalItems { get; set; }
        long TotalItemsCompleted { get; set; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Interfaces
{
    /// <summary>
    /// Splits statistics into one database-wide result and a list of per-table results, each
    /// fetched by its own cancellable call.
    /// </summary>
    public interface IDatabaseStatsChecker
    {
        Task<DatabaseStatsResult> GetDatabaseStatsAsync(CancellationToken cancel);
        Task<IList<TableStatsResult>> GetTableStatsAsync(CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    /// <summary>
    /// The numbering differs from IncidentCategory; for example, AgentDown is 10 here but 5 there,
    /// so converting between the two enums through their numbers yields an unrelated member. The
    /// hardware-style members here (Cpu, Memory, DiskSpace, Network, DiskQueue) have no same-named
    /// counterparts in IncidentCategory, which has Hardware instead.
    /// </summary>
    public enum IncidentType : byte
    {

        [Display(Name = "Unknown")]
        Unknown = 0,

        [Display(Name = "Slow View")]
        SlowView = 1,

        [Display(Name = "Extract Failure")]
        ExtractFailure = 2,

        [Display(Name = "CPU Usage")]
        Cpu = 3,

        [Display(Name = "Slow Query")]
        SlowQuery = 4,

        [Display(Name = "Memory Usage")]
        Memory = 5,

        [Display(Name = "Disk Space")]
        DiskSpace = 6,

        [Display(Name = "Network Usage")]
        Network = 7,

        [Display(Name = "Average Disk Queue Length")]
        DiskQueue = 8,

        [Display(Name = "Environment Down")]
        EnvironmentDown = 9,

        [Display(Name = "Agent Down")]
        AgentDown = 10,

        [Display(Name = "Agent Unlicensed")]
        AgentUnlicensed = 11,

        [Display(Name = "Incompatible Agent Version")]
        AgentIncompatible = 12,

        [Display(Name = "Agent Message Queue Credentials Rotation Failed")]
        AgentFailedToUpdateMessageQueueCredentials = 13,

        [Display(Name = "Hyper Spooling")]
        HyperSpooling = 14,

        [Display(Name = "Repository Connection Failed")]
        RepositoryConnectionFailed = 15,

        [Display(Name = "Process Down")]
        ProcessDown = 16
    }
}

namespace Seldavex.PowerTools.Server.Data.Interfaces
{
    /// <summary>
    /// A member is named with a lambda such as x =&gt; x.Name instead of a string. isModified
    /// defaults to true, so passing false clears the flag. The reference variant also requires
    /// TProperty to be a class, which limits it to reference-type members.
    /// </summary>
    public interface IDbEntityManualChangeTracker
    {
        void MarkPropertyModified<TEntity, TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> propertyExpression, bool isModified = true) where TEntity : class;
        void MarkReferenceModified<TEntity, TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> propertyExpression, bool isModified = true) where TEntity : class where TProperty : class;
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// The values 1, 2 and 3 are plain distinct values without [Flags]. Because Recalculate (0x03)
    /// bitwise equals Increment | Decrement, Recalculate.HasFlag(Increment) returns true, so
    /// compare these values with == rather than HasFlag.
    /// </summary>
    public enum AggregationAction
    {
        Increment = 0x01,
        Decrement = 0x02,
        Recalculate = 0x03
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Local is 0, so an unset AuthenticationMode reads as Local.
    /// </summary>
    public enum AuthenticationMode
    {

        [Display(Name = "RMT (Local)")]
        Local = 0,

        [Display(Name = "Operating System (Delegated)")]
        Delegated = 1
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Measures are numbered from 1 with no zero member, so default(DailyAggregateMeasure) names no
    /// measure.
    /// </summary>
    public enum DailyAggregateMeasure : byte
    {
        ViewRequestDuration = 0x01,
        QueryDuration = 0x02,
        ExtractQueryDuration = 0x03,
        ExtractRefreshJobDuration = 0x04,
        ExtractDiskSpace = 0x05
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Id is a nullable long, so a node can carry a display name without any identifier.
    /// </summary>
    public interface IBreadcrumbInfoNode
    {
        string Name { get; }
        long? Id { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Each level of the trail is a settable node. Most levels are typed as IBreadcrumbInfoNode,
    /// but HyperQueryExecution and Container use concrete node types. ParentContainers is a
    /// sequence, and HasParentContainersToLoad is a separate flag kept apart from it.
    /// </summary>
    public interface IBreadcrumbServerInfo
    {
        IBreadcrumbInfoNode DataQuery { get; set; }
        IBreadcrumbInfoNode DataQueryExecution { get; set; }
        GuidIdBreadCrumbInfoNode HyperQueryExecution { get; set; }
        IBreadcrumbInfoNode Session { get; set; }
        IBreadcrumbInfoNode GatewayRequest { get; set; }
        IBreadcrumbInfoNode BackgroundJob { get; set; }
        IBreadcrumbInfoNode Site { get; set; }
        IBreadcrumbInfoNode View { get; set; }
        IEnumerable<TableauContainerBreadcrumbInfoNode> ParentContainers { get; set; }
        bool HasParentContainersToLoad { get; set; }
        TableauContainerBreadcrumbInfoNode Container { get; set; }
        IBreadcrumbInfoNode Workbook { get; set; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Pairs a human-readable name with a token, so display text and the identifying value are read
    /// separately.
    /// </summary>
    public interface IDisplayableConnectionType
    {
        string FriendlyName { get; }
        string Token { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Exposes both the incident's id and the incident entity, so a consumer can use the key
    /// without going through the entity.
    /// </summary>
    public interface IIncidentContext
    {
        long IncidentId { get; }
        Incident Incident { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Byte-backed like IncidentType but numbered independently. Unlike the other members, Hardware
    /// and Process declare no Display name.
    /// </summary>
    public enum IncidentCategory : byte
    {
        [Display(Name = "Unknown")]
        Unknown = 0,

        [Display(Name = "Slow View")]
        SlowView = 1,

        [Display(Name = "Extract Failure")]
        ExtractFailure = 2,
        Hardware = 3,

        [Display(Name = "Slow Query")]
        SlowQuery = 4,

        [Display(Name = "Agent Down")]
        AgentDown = 5,

        [Display(Name = "Environment Down")]
        EnvironmentDown = 6,

        [Display(Name = "Hyper Spooling")]
        HyperSpooling = 7,

        [Display(Name = "Environment Configuration")]
        EnvironmentConfiguration = 8,
        Process = 9
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Values rise from 1 to 3 with severity, so numeric comparison orders them; for example,
    /// Critical (3) &gt; Warning (2). No member is 0, so default(IncidentSeverity) names no
    /// severity.
    /// </summary>
    public enum IncidentSeverity : byte
    {

        [Display(Name = "Info")]
        Information = 1,

        [Display(Name = "Warning")]
        Warning = 2,

        [Display(Name = "Critical")]
        Critical = 3
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Numbered from 1 with no zero member, so default(IncidentStatus) matches none of the three
    /// statuses.
    /// </summary>
    public enum IncidentStatus : byte
    {

        [Display(Name = "In Progress")]
        InProgress = 1,

        [Display(Name = "Open")]
        Open = 2,

        [Display(Name = "Closed")]
        Closed = 3
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// A user is identified by a username plus a domain, and both are settable.
    /// </summary>
    public interface ILinkedToTableauUser
    {
        string TableauUsername { get; set; }
        string TableauUserDomain { get; set; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// LastDay takes 0, so Day1 through Day31 equal their day numbers; (DayOfMonth)15 is Day15, and
    /// default(DayOfMonth) is LastDay. Day29 through Day31 do not occur in every month, so code
    /// that turns these values into dates has to handle short months.
    /// </summary>
    public enum DayOfMonth
    {
        LastDay = 0,
        Day1 = 1,
        Day2 = 2,
        Day3 = 3,
        Day4 = 4,
        Day5 = 5,
        Day6 = 6,
        Day7 = 7,
        Day8 = 8,
        Day9 = 9,
        Day10 = 10,
        Day11 = 11,
        Day12 = 12,
        Day13 = 13,
        Day14 = 14,
        Day15 = 15,
        Day16 = 16,
        Day17 = 17,
        Day18 = 18,
        Day19 = 19,
        Day20 = 20,
        Day21 = 21,
        Day22 = 22,
        Day23 = 23,
        Day24 = 24,
        Day25 = 25,
        Day26 = 26,
        Day27 = 27,
        Day28 = 28,
        Day29 = 29,
        Day30 = 30,
        Day31 = 31
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Values are implicit, 0 to 3 in declaration order (Green = 0, Black = 3), so inserting or
    /// reordering a member shifts the numbers of the members after it.
    /// </summary>
    public enum ExtractHealthThresholdState
    {
        Green,
        Yellow,
        Red,
        Black
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Combines an entity type from the Common models with a name, both read-only.
    /// </summary>
    public interface IExtractRefresh
    {
        Seldavex.PowerTools.Server.Common.Models.ExtractRefreshEntityType TableauEntityType { get; }
        string TableauEntityName { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// EnvironmentId and QueryText are settable, while the two attribute strings are read-only.
    /// </summary>
    public interface ITableauDataQueryAttributes
    {
        int EnvironmentId { get; set; }
        string QueryText { get; set; }
        string DataSourceAttributes { get; }
        string ProtocolAttributes { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Unknown is 0 and is therefore the default. The explicit numbers keep each status's value
    /// fixed regardless of the order the members are declared in.
    /// </summary>
    public enum TableauBackgroundJobStatus
    {
        Unknown = 0,
        Running = 1,
        Finished = 2,
        Errored = 3,
        Queued = 4,
        Canceled = 5
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Active is 0, so an unset schedule state reads as Active.
    /// </summary>
    public enum TableauScheduleState
    {
        Active = 0,
        Suspended = 1
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Hourly is 0, so an unset schedule type reads as Hourly.
    /// </summary>
    public enum TableauScheduleType
    {
        Hourly = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Adds Disabled (2) beyond the two states TableauScheduleState has; Active is 0 and is the
    /// default.
    /// </summary>
    public enum TableauTaskState
    {
        Active = 0,
        Suspended = 1,
        Disabled = 2
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Unknown (0) and None (1) are separate values, and Mixed (4) is a value of its own rather
    /// than a combination of Windows and Linux.
    /// </summary>
    public enum ServerEnvironmentOperatingSystemType : byte
    {
        Unknown = 0,
        None = 1,
        Windows = 2,
        Linux = 3,
        Mixed = 4
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Each role is a single bit from 0x01 to 0x20, so roles combine with |; for example,
    /// UserManagement | DownloadLogBundle = 0x09. All six roles together make 0x3F (63), which fits
    /// in the byte base type. Test membership with HasFlag or a bitwise &amp;.
    /// </summary>
    [Flags]
    public enum Roles : byte
    {

        [Display(Name = "User Management")]
        UserManagement = 0x01,

        [Display(Name = "Server/Environment Management")]
        EnvironmentManagement = 0x02,

        [Display(Name = "Download TDS Files")]
        DownloadTdsFiles = 0x04,

        [Display(Name = "Download Log Bundles")]
        DownloadLogBundle = 0x08,

        [Display(Name = "Generate Chargeback Reports")]
        Chargeback = 0x10,

        [Display(Name = "Webhook Management")]
        WebhookManagement = 0x20
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Unknown is 0 and is the default. Only PersonalSpace overrides its display text.
    /// </summary>
    public enum TableauContainerType : byte
    {
        Unknown = 0,
        Project = 1,

        [Display(Name = "Personal Space")]
        PersonalSpace = 2
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// A read-only view of a container: id, kind and name.
    /// </summary>
    public interface ITableauContainer
    {
        long Id { get; }
        TableauContainerType Type { get; }
        string Name { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Each status carries a StateGroup: Active, Busy and Passive share "up"; Unlicensed and Down
    /// share "down"; Unknown and Removed share a third group that differs from both.
    /// </summary>
    public enum TableauProcessStatus : byte
    {

        [StateGroup("")]
        Unknown = 0,

        [StateGroup("up")]
        Active = 1,

        [StateGroup("up")]
        Busy = 2,

        [StateGroup("up")]
        Passive = 3,

        [StateGroup("down")]
        Unlicensed = 4,

        [StateGroup("down")]
        Down = 5,

        [StateGroup("")]
        Removed = 6
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Exposes a content URL and a name, both read-only.
    /// </summary>
    public interface ITableauGraphContentUrl
    {
        string ContentUrl { get; }
        string Name { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Combines the site and generic content-URL contracts, and adds a long Id and the int id of
    /// its environment.
    /// </summary>
    public interface ITableauSite : ITableauSiteGraphContentUrl, ITableauGraphContentUrl
    {
        long Id { get; }
        int EnvironmentId { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// A workbook links to its container through ITableauContainer, so the container's Id, Type and
    /// Name are available from the workbook.
    /// </summary>
    public interface ITableauWorkbook : ITableauGraphContentUrl, ITableauSiteContent
    {
        long Id { get; }
        ITableauContainer Container { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Has the same username-plus-domain shape as ILinkedToTableauUser but uses different property
    /// names, so one type can implement both and keep the two users separate.
    /// </summary>
    public interface IOwnedByTableauUser
    {
        string OwnerUsername { get; set; }
        string OwnerUserDomain { get; set; }
    }
}

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Inside this namespace, the name ValueType resolves to this enum instead of System.ValueType,
    /// because a type in the enclosing namespace takes precedence over one imported by a using
    /// directive.
    /// </summary>
    public enum ValueType : byte
    {
        Scalar = 0,
        Percentage = 1
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    /// <summary>
    /// The session is disposable and exposes the EF Core context. CreateExecutionStrategy returns
    /// an EF Core execution strategy, which lets a caller run a unit of work through that
    /// strategy's retry handling.
    /// </summary>
    public interface IMasterServiceSession : Seldavex.PowerTools.Data.ISession, System.IDisposable
    {
        MasterServiceDbContext Context { get; }
        Microsoft.EntityFrameworkCore.Storage.IExecutionStrategy CreateExecutionStrategy();
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    /// <summary>
    /// Every member except CreateParameter returns SQL text or a name rather than running anything,
    /// so query code can build statements without writing one database's syntax directly.
    /// </summary>
    public interface IQueryHelper
    {
        string PagedTotalResultsColumnName { get; }
        string TickTimestampsTableName { get; }
        string TickTimestampColumnName { get; }
        string EFMigrationTableName { get; }
        string UnicodeStringDataTypeName { get; }
        string QuotedColumnList(params string[] columnNames);
        string QuotedColumnList(IEnumerable<string> columnNames);
        string QuotedColumnListWithPrefix(string tableName, params string[] columnNames);
        string QuoteColumn(string columnName);
        string QuoteColumnWithPrefix(string tableName, string columnName);
        string QuoteTable(string tableName);
        string DatePartYear(string tableName, string columnName);
        /// <summary>
        /// Both members take a record count, and LimitOffset also takes a number of rows to skip.
        /// </summary>
        string Limit(int maxRecords);
        string LimitOffset(int maxRecords, int offset);
        string DatePartMonth(string tableName, string columnName);
        string DatePartDay(string tableName, string columnName);
        string DatePartHour(string tableName, string columnName);
        string DatePartMinute(string tableName, string columnName);
        string DateDiffMillisecondsRaw(string startDateExpression, string endDateExpression);
        string DateDiffMilliseconds(string startDateColumnName, string endDateColumnName);
        string DateDiffMilliseconds(string startDateTableName, string startDateColumnName, string endDateTableName, string endDateColumnName);
        string DateDiffMinutes(string startDateColumnName, string endDateColumnName);
        string DateDiffMinutes(string startDateTableName, string startDateColumnName, string endDateTableName, string endDateColumnName);
        string True();
        string False();
        string CountAsBigint(string columnName);
        string CastToBigint(string query);
        string CastToFloat(string query);
        /// <summary>
        /// Takes the select statement and the order-by clause as separate strings together with the
        /// page number and size, so the paging clause can be combined with both.
        /// </summary>
        string AddPaging(string sqlSelect, string sqlOrderBy, int pageNumber, int pageSize);
        string TimeSpanRangeMatch(string columnName, string lowerBoundParameterName, string upperBoundParameterName, TimeSpanRangeType rangeType);
        string TimeSpanRangeMatch(string tableName, string columnName, string lowerBoundParameterName, string upperBoundParameterName, TimeSpanRangeType rangeType);
        /// <summary>
        /// Floor and Round take the same inputs: a column, the name of an anchor-date parameter and
        /// an interval in seconds. They differ only in how a time is snapped to a tick.
        /// </summary>
        string FloorToTickTimestamp(string tableName, string columnName, string tickAnchorDateParameterName, int tickIntervalInSeconds);
        string RoundToTickTimestamp(string tableName, string columnName, string tickAnchorDateParameterName, int tickIntervalInSeconds);
        string UtcNow();
        /// <summary>
        /// Takes parameter names rather than values. TickTimestampsMaxRecursionOptionClause
        /// supplies the option text that belongs with this common table expression.
        /// </summary>
        string TickTimestampsCte(string startDateParameterName, string endDateParameterName, string intervalSecondsParameterName);
        string TickTimestampsMaxRecursionOptionClause();
        /// <summary>
        /// Returns the SQL that creates the table and hands back, through the out parameter, the
        /// name to use when referring to it later. CreateTableVariable works the same way.
        /// </summary>
        string CreateTempTable(string name, IDictionary<string, string> columnDefinitions, out string tableName);
        string CreateTableVariable(string name, IDictionary<string, string> columnDefinitions, out string tableVariableName);
        /// <summary>
        /// idColumn defaults to "Id" and tableAlias defaults to null; count sets how many rows each
        /// batch covers.
        /// </summary>
        string BatchDelete(string tableName, int count, string conditionSql, string idColumn = "Id", string tableAlias = null);
        /// <summary>
        /// Both wildcard flags default to true, so a match anywhere in the text is the default.
        /// Pass false to anchor the match at the start or the end.
        /// </summary>
        string LikeLiteral(string matchExpression, string textExpression, bool wildcardBefore = true, bool wildcardAfter = true);
        string LikeLiteralInsensitive(string matchExpression, string textExpression, bool wildcardBefore = true, bool wildcardAfter = true);
        string CteWithRecursiveKeyword();
        string ConcatWithSeparator(string separator, params string[] args);
        string Backslash();
        string EscapeParameter(string param);
        string ToLower(string value);
        string ToUpper(string value);
        string AddSeconds(string tableName, string columnName, int seconds);
        string DropTableIfExist(string tableName);
        string CollateClause();
        string BeginTransaction();
        string CommitTransaction();
        DbParameter CreateParameter(string typeName);
    }
}

namespace Seldavex.PowerTools.Server.Data.Queries
{
    /// <summary>
    /// Returns the command it is given, so setup calls can be chained.
    /// </summary>
    public interface IDbCmdSetup
    {
        DbCommand SetupDatabaseCommand(DbCommand cmd);
    }
}

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// All three counts are long. The container is described by its id, its type and its name.
    /// </summary>
    public interface IContainerViewLoadListItem
    {
        long NumberOfViews { get; }
        long NumberOfSessions { get; }
        long NumberOfWorkbooks { get; }
        long SiteId { get; }
        string SiteName { get; }
        long ContainerId { get; }
        Models.TableauContainerType ContainerType { get; }
        string ContainerName { get; }
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    public interface IServerCreator
    {
        /// <summary>
        /// Builds the model synchronously for the given environment id.
        /// </summary>
        Models.Server Create(int environmentId);
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    /// <summary>
    /// Deleting the server and deleting its data are separate calls, so a caller can remove the
    /// data alone.
    /// </summary>
    public interface IServerDeleter
    {
        Task DeleteAsync(int serverId, CancellationToken cancel);
        Task DeleteDataAsync(int serverId, CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    /// <summary>
    /// Mirrors IServerDeleter at the environment level, except that the cancellation token is
    /// optional.
    /// </summary>
    public interface IServerEnvironmentDeleter
    {
        Task DeleteAsync(int environmentId, CancellationToken cancel = default);
        Task DeleteDataAsync(int environmentId, CancellationToken cancel = default);
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    public interface ISlackSettingsResolver
    {
        /// <summary>
        /// Both arguments are nullable, so settings can be resolved without an environment or
        /// without a severity.
        /// </summary>
        Models.SlackSettings GetEffectiveSettings(int? environmentId, Models.IncidentSeverity? severity);
    }
}

namespace Seldavex.PowerTools.Server.Data
{
    public interface ISlackSettingsResolverFactory
    {
        /// <summary>
        /// The async step happens once, here, and the resolver it returns answers
        /// GetEffectiveSettings synchronously.
        /// </summary>
        Task<ISlackSettingsResolver> CreateAsync(CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data.Migrations
{
    public interface IPostMigrationCleanup
    {
        Task RunAsync(IServiceProvider services, CancellationToken cancel);
        /// <summary>
        /// One overload pulls what it needs from a service provider; the other takes a factory that
        /// creates sessions on demand.
        /// </summary>
        Task RunAsync(Func<IMasterServiceSession> ownedSessionFactory, CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data.Queries
{
    /// <summary>
    /// Most members return an object that does nothing until its RunAsync is awaited.
    /// UpdateAggregationQuery and QueryExecutionToGatewayRequestLinking instead fill in and return
    /// a DbCommand that the caller supplies, and InitialLoadRequestBaselineSearch returns an
    /// IDbQuery.
    /// </summary>
    public interface IQueryFactory
    {
        IRunnable TempRequestViewUpsert(IEnumerable<Repositories.ServerMonitoring.TempRequestViewUpsert> newViews);
        IRunnable<Models.VizQLSession[]> VizqlSessionUpsert(IEnumerable<Repositories.ServerMonitoring.VizQLSessionRepository.VizqlSessionUpsertStub> stubs);
        IRunnable<Models.ServerMonitoring.TableauDataQuery[]> TableauDataQueryGetOrInsert(IEnumerable<Repositories.ServerMonitoring.TableauDataQueryUpsert> newQueries);
        IRunnable<Results.DataQueryExecutionStatsQueryResult> DataQueryExecutionStatsByQueryId(long dataQueryId);
        DbCommand UpdateAggregationQuery(DbCommand cmd, IEnumerable<long> ids);
        DbCommand QueryExecutionToGatewayRequestLinking(DbCommand cmd, long maxTableauDataQueryExecutionId);
        IRunnable<Results.VizQLSessionStatsBySessionIdResult> VizQLSessionStatsBySessionId(long vizQLSessionID);
        IRunnable<Results.VizQLSessionStatsResult> VizQLSessionStatsByWorkbookId(long tableauWorkbookId);
        IRunnable<Results.VizQLSessionStatsResult> VizQLSessionStatsByViewId(long viewId);
        IRunnable<Models.ServerMonitoring.GatewayRequest[]> GatewayRequestUpsert(IEnumerable<Repositories.ServerMonitoring.GatewayRequestUpsertStub> upsertRequests);
        IRunnable<Models.ServerMonitoring.TableauBackgroundJob[]> TableauBackgroundJobUpsert(IEnumerable<Repositories.ServerMonitoring.TableauBackgroundJobUpsertStub> upsertRequests);
        Seldavex.PowerTools.Data.IDbQuery<List<Results.InitialLoadRequestBaselineSearchResult>> InitialLoadRequestBaselineSearch(List<Postgres.InitialLoadRequestBaselineSearchArgs> searchArgs);
        IRunnable<Models.ServerMonitoring.TableauScheduleHistory[]> TableauScheduleHistoryUpsert(IEnumerable<Repositories.ServerMonitoring.TableauScheduleHistoryUpsertRecord> upsertRecords);
        IRunnable<Models.ServerMonitoring.TableauTaskHistory[]> TableauTaskHistoryUpsert(IEnumerable<Repositories.ServerMonitoring.TableauTaskHistoryUpsertRecord> upsertRecords);
        IRunnable<Seldavex.PowerTools.Server.Common.ITimeSeriesTickCollection> ConcurrentUsersChartData(int environmentId, Seldavex.PowerTools.Server.Common.ChartDateRange timeWindow);
    }
}

namespace Seldavex.PowerTools.Server.Data.Queries
{
    public interface IRunnable
    {
        Task RunAsync(CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data.Queries
{
    /// <summary>
    /// The generic form does not inherit IRunnable, so a result-returning query cannot be passed
    /// where the non-generic form is expected.
    /// </summary>
    public interface IRunnable<TResult>
    {
        Task<TResult> RunAsync(CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data.Queries
{
    public interface IUpdateAggregationQueryFactory
    {
        /// <summary>
        /// Both ids and qh default to null, so the method can be called with the command alone.
        /// </summary>
        DbCommand SetupCommand(DbCommand cmd, IEnumerable<long> ids = null, IQueryHelper qh = null);
    }
}

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public interface ICopyInserter<T> where T : class
    {
        /// <summary>
        /// Items are written in bulk. onConflict defaults to null, and keys lists member-selecting
        /// lambdas such as x =&gt; x.Id; because keys is a params array, it may be empty. The
        /// written items come back as an immutable list.
        /// </summary>
        Task<IImmutableList<T>> ExecuteAsync(IEnumerable<T> items, CancellationToken cancel, string onConflict = null, params Expression<Func<T, object>>[] keys);
    }
}

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IAgentRepository : Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.Agent, int>, Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.Agent>, Seldavex.PowerTools.Data.IRepository<Server.Data.Models.Agent>
    {
        /// <summary>
        /// Looks an agent up by a Guid key rather than the int id. Each eagerLoading function takes
        /// the query and returns an extended one; none has to be passed.
        /// </summary>
        Task<Server.Data.Models.Agent> GetByKeyAsync(Guid key, CancellationToken cancel, params Func<IQueryable<Server.Data.Models.Agent>, IQueryable<Server.Data.Models.Agent>>[] eagerLoading);
        Server.Data.Models.Agent GetForServer(int serverId, params Func<IQueryable<Server.Data.Models.Agent>, IQueryable<Server.Data.Models.Agent>>[] eagerLoading);
        void DeleteForServer(int serverId);
    }
}

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IColorPaletteRepository : Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.ColorPalette, int>, Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.ColorPalette>, Seldavex.PowerTools.Data.IRepository<Server.Data.Models.ColorPalette>
    {
        Server.Data.Models.ColorPalette GetByName(string colorPaletteName, params Func<IQueryable<Server.Data.Models.ColorPalette>, IQueryable<Server.Data.Models.ColorPalette>>[] eagerLoading);
        /// <summary>
        /// Takes no arguments; the repository itself determines which palette is the default.
        /// </summary>
        Server.Data.Models.ColorPalette GetDefault();
    }
}

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IColorSwatchRepository : Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.ColorSwatch, int>, Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.ColorSwatch>, Seldavex.PowerTools.Data.IRepository<Server.Data.Models.ColorSwatch>
    {
        IList<Server.Data.Models.ColorSwatch> GetByColorPalette(Server.Data.Models.ColorPalette colorPalette, params Func<IQueryable<Server.Data.Models.ColorSwatch>, IQueryable<Server.Data.Models.ColorSwatch>>[] eagerLoading);
        IList<Server.Data.Models.ColorSwatch> GetByColorPaletteId(int colorPaletteId, params Func<IQueryable<Server.Data.Models.ColorSwatch>, IQueryable<Server.Data.Models.ColorSwatch>>[] eagerLoading);
        Server.Data.Models.ColorSwatch GetByColorPaletteAndIndex(Server.Data.Models.ColorPalette colorPalette, int index, params Func<IQueryable<Server.Data.Models.ColorSwatch>, IQueryable<Server.Data.Models.ColorSwatch>>[] eagerLoading);
        Server.Data.Models.ColorSwatch GetByColorPaletteIdAndIndex(int colorPaletteId, int index, params Func<IQueryable<Server.Data.Models.ColorSwatch>, IQueryable<Server.Data.Models.ColorSwatch>>[] eagerLoading);
        /// <summary>
        /// The result is a byte, so swatch indexes run from 0 to 255.
        /// </summary>
        byte GetMaxColorIndex();
    }
}

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IDailyAggregateRepository : Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.DailyAggregate, long>, Seldavex.PowerTools.Data.IIdentifiableRepository<Server.Data.Models.DailyAggregate>, Seldavex.PowerTools.Data.IRepository<Server.Data.Models.DailyAggregate>
    {
        Server.Data.Models.DailyAggregate GetByContainerAndDate(long tableauContainerId, DateTime date);
        IList<Server.Data.Models.DailyAggregate> GetByDateRange(Seldavex.PowerTools.DateRange dateRangeUTC, params Func<IQueryable<Server.Data.Models.DailyAggregate>, IQueryable<Server.Data.Models.DailyAggregate>>[] eagerLoading);
        IList<Server.Data.Models.DailyAggregate> GetByDateRangeForEnvironments(Seldavex.PowerTools.DateRange dateRangeUTC, int[] environmentIds, params Func<IQueryable<Server.Data.Models.DailyAggregate>, IQueryable<Server.Data.Models.DailyAggregate>>[] eagerLoading);
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);
        /// <summary>
        /// Returns an int count, reports progress through the given callback, and takes a command
        /// timeout in seconds.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<Seldavex.PowerTools.Data.ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancellationToken);
    }
}

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface IDataMigrationHistoryRepository : Seldavex.PowerTools.Data.IRepository<Server.Data.Models.DataMigrationHistory>
    {
        Server.Data.Models.DataMigrationHistory QueryByName(string name);
        /// <summary>
        /// QueryByName is synchronous, while fetching in-progress migrations is asynchronous.
        /// </summary>
        Task<List<Server.Data.Models.DataMigrationHistory>> GetInProgress(CancellationToken cancel);
    }
}

namespace Seldavex.PowerTools.Server.Data.Interfaces
{
    public interface IUserInRoleRepository : Seldavex.PowerTools.Data.IIdentifiableRepository<Models.UserInRole, int>, Seldavex.PowerTools.Data.IIdentifiableRepository<Models.UserInRole>, Seldavex.PowerTools.Data.IRepository<Models.UserInRole>
    {
        Models.UserInRole GetByUserAndRole(Models.User user, Models.Role role);
        /// <summary>
        /// Both lookups return plain integers rather than entities, and UserIsInRole answers a
        /// single user-role pair with a bool.
        /// </summary>
        List<int> GetRolesByUser(Models.User user);
        List<int> GetUsersByRole(Models.Role role);
        bool UserIsInRole(Models.User user, Models.Role role);
    }
}
