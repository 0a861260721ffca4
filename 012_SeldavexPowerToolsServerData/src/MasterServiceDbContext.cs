/*
 * An Entity Framework Core context that exposes the server-monitoring, Tableau content, incident
 * and journal tables as DbSets and configures their conversions, keys and relationships in
 * OnModelCreating. Saving goes through SaveChangesAsync. It first hands the added and modified
 * tracked entries to ArchivedModelInvalidator, then runs the base save. Any exception from the
 * save passes through an exception filter that logs DbUpdateException details and lets the
 * exception propagate unchanged. Three constructors set Logger, and the parameterless one leaves
 * it null, which the logging path checks for.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Data.EntityFramework;
using Microsoft.EntityFrameworkCore.Metadata;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.ValueConverters;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using static Seldavex.PowerTools.Server.Data.Queries.Postgres.ConcurrentUsersChartQuery;
using Seldavex.PowerTools.Server.Data.Archive;

namespace Seldavex.PowerTools.Server.Data
{
    public class MasterServiceDbContext : DbContext
    {
        /// <summary>
        /// Null only when the parameterless constructor was used;
        /// LogDbUpdateExceptionsAndReturnFalse checks it before logging.
        /// </summary>
        protected ILogger Logger { get; }

        /// <summary>
        /// Takes the untyped DbContextOptions, so a subclass can pass options built for its own
        /// context type; the typed overload below accepts options built for this class.
        /// </summary>
        public MasterServiceDbContext(DbContextOptions options, ILogger logger)
            : base(options)
        {
            Logger = logger.AgainstNull(nameof(logger));
        }

        public MasterServiceDbContext(DbContextOptions<MasterServiceDbContext> options, ILogger logger)
            : base(options)
        {
            Logger = logger.AgainstNull(nameof(logger));
        }

        /// <summary>
        /// No options reach EF from here, so a provider must be configured by an OnConfiguring
        /// override before the context runs a query or save.
        /// </summary>
        public MasterServiceDbContext(ILogger logger)
            : base()
        {
            Logger = logger.AgainstNull(nameof(logger));
        }

        /// <summary>
        /// Logger stays null on this path, so failed saves still throw but nothing is logged.
        /// </summary>
        public MasterServiceDbContext()
            : base()
        {
            // Required for EntityFrameworkCore tools to work
        }

        //core
        public DbSet<Agent> Agents { get { return Set<Agent>(); } }
        /// <summary>
        /// Each getter calls Set&lt;T&gt;() on every access rather than caching a field; the
        /// context hands back its own set instance for the type.
        /// </summary>
        public DbSet<ServerEnvironment> ServerEnvironments { get { return Set<ServerEnvironment>(); } }
        public DbSet<Models.Server> Servers { get { return Set<Models.Server>(); } }
        public DbSet<User> Users { get { return Set<User>(); } }
        public DbSet<Role> Roles { get { return Set<Role>(); } }
        public DbSet<UserInRole> UserInRoles { get { return Set<UserInRole>(); } }
        public DbSet<ColorPalette> ColorPalettes { get { return Set<ColorPalette>(); } }
        public DbSet<ColorSwatch> ColorSwatches { get { return Set<ColorSwatch>(); } }
        public DbSet<Incident> Incidents { get { return Set<Incident>(); } }
        public DbSet<TableauProcess> Processes { get { return Set<TableauProcess>(); } }
        public DbSet<TableauProcessHistory> ProcessHistories { get { return Set<TableauProcessHistory>(); } }
        public DbSet<TableauSite> TableauSites { get { return Set<TableauSite>(); } }
        public DbSet<TableauContainer> TableauContainers { get { return Set<TableauContainer>(); } }
        public DbSet<TableauWorkbook> TableauWorkbooks { get { return Set<TableauWorkbook>(); } }
        public DbSet<TableauView> TableauViews { get { return Set<TableauView>(); } }
        public DbSet<TableauDataSource> TableauDataSources { get { return Set<TableauDataSource>(); } }
        public DbSet<TableauDomain> TableauDomains { get { return Set<TableauDomain>(); } }
        public DbSet<DailyAggregate> DailyAggregates { get { return Set<DailyAggregate>(); } }        

        public DbSet<DataMigrationHistory> DataMigrations { get { return Set<DataMigrationHistory>(); } }
        public DbSet<TableauDataQueryExecutionQueryLevelJournal> TableauDataQueryExecutionQueryLevelJournalEntries { get { return Set<TableauDataQueryExecutionQueryLevelJournal>(); } }
        public DbSet<TableauDataQueryExecutionViewLevelJournal> TableauDataQueryExecutionViewLevelJournalEntries { get { return Set<TableauDataQueryExecutionViewLevelJournal>(); } }
        public DbSet<GatewayRequestViewLevelJournal> GatewayRequestJournalEntries { get { return Set<GatewayRequestViewLevelJournal>(); } }
        /// <summary>
        /// Returns the same set as GatewayRequestJournalEntries, so queries and adds through either
        /// property use the same entity type and table.
        /// </summary>
        public DbSet<GatewayRequestViewLevelJournal> GatewayRequestViewLevelJournalJournalEntries { get { return Set<GatewayRequestViewLevelJournal>(); } }
        public DbSet<GatewayRequestSessionLevelJournal> GatewayRequestSessionLevelJournalJournalEntries { get { return Set<GatewayRequestSessionLevelJournal>(); } }
        public DbSet<GatewayRequestInitialLoadRequestHistory> GatewayRequestInitialLoadRequestHistoryEntries { get { return Set<GatewayRequestInitialLoadRequestHistory>(); } }
        public DbSet<GatewayRequestInitialLoadRequestCategoryJournal> GatewayRequestInitialLoadRequestCategoryJournalEntries { get { return Set<GatewayRequestInitialLoadRequestCategoryJournal>(); } }
        public DbSet<InitialLoadRequestBaseline> InitialLoadRequestBaselines { get { return Set<InitialLoadRequestBaseline>(); } }
        public DbSet<QueryAggregates> QueryAggregates { get { return Set<QueryAggregates>(); } }
        /// <summary>
        /// VizQLSessionStatsResult is configured with HasNoKey in OnModelCreating, so this set can
        /// only be read from queries; EF does not track or save its rows. The same holds for the
        /// sets at the next two lines and for ConcurrentUsersChartQueryResults.
        /// </summary>
        public DbSet<VizQLSessionStatsResult> SessionStatsByWorkbookId { get { return Set<VizQLSessionStatsResult>(); } }
        public DbSet<ServerHealthAggregation> ServerHealthAggregations { get { return Set<ServerHealthAggregation>(); } }
        public DbSet<VizQLSessionStatsBySessionIdQueryType> VizQLSessionStatsBySessionId { get { return Set<VizQLSessionStatsBySessionIdQueryType>(); } }
        public DbSet<DataQueryExecutionStatsQueryResult> DataQueryExecutionStatsQueryResults { get { return Set<DataQueryExecutionStatsQueryResult>(); } }

        public DbSet<TableauProcessCurrentStatus> TableauProcessCurrentStatuses { get { return Set<TableauProcessCurrentStatus>(); } }
        public DbSet<TableauProcessStatusHistory> TableauProcessStatusHistories { get { return Set<TableauProcessStatusHistory>(); } }
        public DbSet<MessageQueueBootstrapToken> MessageQueueBootstrapTokens { get { return Set<MessageQueueBootstrapToken>(); } }
        /// <summary>
        /// VizqlSessionSummaries further down returns this same set under a different name.
        /// </summary>
        public DbSet<VizQLSessionSummary> VizQLSessionSummary { get { return Set<VizQLSessionSummary>(); } }
        public DbSet<HyperQueryExecution> HyperQueryExecutions { get { return Set<HyperQueryExecution>(); } }
        public DbSet<UpgradeHistory> UpgradeHistory { get { return Set<UpgradeHistory>(); } }
        public DbSet<SlackSettings> SlackSettings { get { return Set<SlackSettings>(); } }
        public DbSet<TableauViewSummary> TableauViewSummaries { get { return Set<TableauViewSummary>(); } }
        public DbSet<ConcurrentUsersChartQueryResult> ConcurrentUsersChartQueryResults { get { return Set<ConcurrentUsersChartQueryResult>(); } }

        /// <summary>
        /// New Relic's Trace attribute has the agent record this method as a segment in the current
        /// transaction trace.
        /// </summary>
        [Trace]
        public override async Task<int> SaveChangesAsync(CancellationToken cancel = default)
        {
            // Invalidate the archived model cache since we already have the ChangeTracker, 
            // and also includes restore of a model back onto the live table.
            ArchivedModelInvalidator.InvalidateModels(ChangeTracker.Entries().Where(x => x.State == EntityState.Added || x.State == EntityState.Modified).ToList());

            // The catch uses an exception filter. The filter always returns false, so it logs
            // while the original exception is still in flight and the catch body is skipped. The
            // exception then reaches the caller with its stack trace intact.
            try
            {
                return await base.SaveChangesAsync(cancel);
            }
            catch (Exception ex) when (LogDbUpdateExceptionsAndReturnFalse(ex))
            {
                // this will never be called
                throw;
            }
        }

        /// <summary>
        /// Used only for its logging side effect inside a when clause. It returns false on every
        /// path, so the exception filter never takes the exception.
        /// </summary>
        private bool LogDbUpdateExceptionsAndReturnFalse(Exception ex)
        {
            // Without a logger there is nothing to write to, so the exception simply propagates.
            if (Logger == null)
            {
                return false;
            }

            // For an AggregateException, only the inner exceptions of type DbUpdateException are
            // logged. Exceptions that are neither kind are passed over without logging.
            if (ex is AggregateException)
            {
                foreach (var inner in ex.InnerExceptions().OfType<DbUpdateException>())
                {
                    inner.LogDbUpdateException(Logger);
                }
            }
            else if (ex is DbUpdateException)
            {
                // Cast is safe here because the is check above already matched DbUpdateException.
                var update = (DbUpdateException)ex;
                update.LogDbUpdateException(Logger);
            }

            return false;
        }

        /// <summary>
        /// Returns the Name from a TableAttribute on the entity's CLR class, otherwise EF's display
        /// name. For example, a class marked [Table("Agents")] yields "Agents", and an unmarked
        /// class yields its display name. A null entityType throws ArgumentNullException.
        /// </summary>
        protected string GetTableName(IMutableEntityType entityType)
        {
            if (entityType == null)
                throw new ArgumentNullException(nameof(entityType));


            var type = entityType.ClrType;
            if (type == null)
            {
                return entityType.DisplayName();
            }

            // inherit is false, so a TableAttribute declared only on a base class is ignored and
            // the display name is used.
            var attribute = type.GetCustomAttributes(typeof(TableAttribute), false)
                .Cast<TableAttribute>()
                .FirstOrDefault();

            return attribute == null
                ? entityType.DisplayName()
                : attribute.Name;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The converter instances are created once and shared by every property mapping below.
            var timeSpanConverter = new TimeSpanToMillisecondsConverter();

            var nullableTimeSpanConverter = new NullableTimeSpanToMillisecondsConverter();

            var versionConverter = new VersionToStringConverter();

            // for all of the entities that have a Duration property which is a TimeSpan:
            // Replace the Sqlite provider's DefaultTypeMapping with the more sensible "long" storage type compatible with postgres.
            // Also convert between C# "TimeSpan" and the stored "long".
            modelBuilder.Entity<TableauBackgroundJob>()
                .Property(x => x.Duration)
                .HasConversion(nullableTimeSpanConverter);

            // GatewayRequest.Duration uses the non-nullable converter, while TableauBackgroundJob
            // and Incident use the nullable one; each property must be paired with the converter
            // that matches its own nullability.
            modelBuilder.Entity<GatewayRequest>()
                .Property(x => x.Duration)
                .HasConversion(timeSpanConverter);

            modelBuilder.Entity<Incident>()
                .Property(x => x.Duration)
                .HasConversion(nullableTimeSpanConverter);

            // The unique index means two processes with the same ServerId, Type and Index cannot
            // both be saved. The duplicate fails as a DbUpdateException at save time, which the
            // SaveChangesAsync filter logs before it propagates.
            modelBuilder.Entity<TableauProcess>()
                .HasIndex(tp => new { tp.ServerId, tp.Type, tp.Index })
                .IsUnique();

            modelBuilder.Entity<TableauDataQueryExecution>()
                .Property(x => x.Duration)
                .HasConversion(timeSpanConverter);

            modelBuilder.Entity<Models.Server>()
                .HasOne(x => x.ServerEnvironment)
                .WithMany(x => x.Servers)
                .HasForeignKey(x => x.ServerEnvironmentId);

            // OperatingSystemVersion is stored through versionConverter rather than mapped
            // directly as a Version.
            modelBuilder.Entity<ServerSystemSpecs>()
               .Property(x => x.OperatingSystemVersion)
               .HasConversion(versionConverter);


            modelBuilder.Entity<TableauWorkbook>()
               .HasOne(x => x.Site)
               .WithMany(x => x.Workbooks)
               .HasForeignKey(x => x.SiteId);

            modelBuilder.Entity<TableauWorkbook>()
               .HasOne(x => x.Container)
               .WithMany(x => x.Workbooks)
               .HasForeignKey(x => x.ContainerId);

            modelBuilder.Entity<TableauView>()
               .HasOne(x => x.Workbook)
               .WithMany(x => x.Views)
               .HasForeignKey(x => x.WorkbookId);

            modelBuilder.Entity<VizQLSessionStatsResult>()
                .HasNoKey();

            modelBuilder.Entity<VizQLSessionStatsBySessionIdQueryType>()
                .HasNoKey();

            // A keyless result type whose MaxDuration still needs the TimeSpan converter, so query
            // results read back into a TimeSpan.
            modelBuilder.Entity<DataQueryExecutionStatsQueryResult>()
                .HasNoKey().Property(x => x.MaxDuration).HasConversion(timeSpanConverter);

            // The database computes this column, and EF reads it back without writing it. The SQL
            // uses Postgres json casts and the ->> operator. It takes "class" from
            // DataSourceAttributes and falls back to ProtocolAttributes when the first gives NULL.
            // For example, DataSourceAttributes '{"class":"x"}' yields 'x'.
            modelBuilder.Entity<TableauDataQuery>()
                .Property(x => x.ConnectionTypeName)
                .HasComputedColumnSql("COALESCE(\"DataSourceAttributes\"::json->>'class', \"ProtocolAttributes\"::json->>'class')");

            // A one-to-one link in which the summary's Id is both its primary key and its foreign
            // key to the query. A summary therefore exists only with the same Id as its
            // TableauDataQuery. The two mappings that follow give view and session summaries the
            // same shape.
            modelBuilder.Entity<TableauDataQuery>()
                .HasOne(x => x.Summary)
                .WithOne()
                .HasForeignKey<TableauDataQuerySummary>(x => x.Id);

            modelBuilder.Entity<TableauView>()
                .HasOne(x => x.Summary)
                .WithOne()
                .HasForeignKey<TableauViewSummary>(x => x.Id);

            modelBuilder.Entity<VizQLSession>()
                .HasOne(x => x.Summary)
                .WithOne()
                .HasForeignKey<VizQLSessionSummary>(x => x.Id);

            // These bare Entity calls add the types to the model with convention-based
            // configuration only.
            modelBuilder.Entity<VizQLSessionSummary>();

            modelBuilder.Entity<ServerHealthAggregation>();

            modelBuilder.Entity<InitialLoadRequestBaseline>();

            // The composite key allows one current-status row per server, process type and port.
            // Attaching a second entity with the same three values conflicts in the change
            // tracker.
            modelBuilder.Entity<TableauProcessCurrentStatus>()
                .HasKey(ps => new { ps.ServerId, ps.Type, ps.Port });

            // Ensure that when deleting a server the related tokens will also be deleted
            modelBuilder.Entity<MessageQueueBootstrapToken>()
                        .HasOne(x => x.ServerEnvironment)
                        .WithMany()
                        .HasForeignKey(x => x.ServerEnvironmentId)
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

            // Schedule history rows point at their schedule through ScheduleId, and the schedule
            // reaches them through its History collection. Task history at the next mapping is
            // wired the same way.
            modelBuilder.Entity<TableauScheduleHistory>()
               .HasOne(x => x.Schedule)
               .WithMany(x => x.History)
               .HasForeignKey(x => x.ScheduleId);

            modelBuilder.Entity<TableauTaskHistory>()
               .HasOne(x => x.Task)
               .WithMany(x => x.History)
               .HasForeignKey(x => x.TaskId);

            // Chart query results have no key, so they are read-only and never tracked.
            modelBuilder.Entity<ConcurrentUsersChartQueryResult>()
                .HasNoKey();
        }

        /// <summary>
        /// These expression-bodied sets behave like the getter-style sets above and call
        /// Set&lt;T&gt;() on each access.
        /// </summary>
        public DbSet<PerformanceValue> PerformanceValues => Set<PerformanceValue>();
        public DbSet<ServerSystemSpecs> ServerSystemSpecs => Set<ServerSystemSpecs>();
        public DbSet<GatewayRequest> GatewayRequests => Set<GatewayRequest>();
        public DbSet<TableauBackgroundJob> TableauBackgroundJobs => Set<TableauBackgroundJob>();
        public DbSet<TableauDataQuery> TableauDataQueries => Set<TableauDataQuery>();
        public DbSet<TableauDataQueryExecution> TableauDataQueryExecutions => Set<TableauDataQueryExecution>();
        public DbSet<TempBeginQuery> TempBeginQueries => Set<TempBeginQuery>();
        public DbSet<TempProtocolConstruct> TempProtocolConstructs => Set<TempProtocolConstruct>();
        public DbSet<VizQLSession> VizQLSessions => Set<VizQLSession>();
        /// <summary>
        /// Same set as the VizQLSessionSummary property above, exposed under a second name.
        /// </summary>
        public DbSet<VizQLSessionSummary> VizqlSessionSummaries => Set<VizQLSessionSummary>();
        public DbSet<ExtractRefresh> ExtractRefreshes => Set<ExtractRefresh>();
        public DbSet<SlowViewIncidentContext> SlowViewIncidentContexts => Set<SlowViewIncidentContext>();
        public DbSet<SlowQueryIncidentContext> SlowQueryIncidentContexts => Set<SlowQueryIncidentContext>();
        public DbSet<ExtractFailureIncidentContext> ExtractFailureIncidentContexts => Set<ExtractFailureIncidentContext>();
        public DbSet<HyperSpoolingIncidentContext> HyperSpoolingIncidentContexts => Set<HyperSpoolingIncidentContext>();
        public DbSet<ProcessDownIncidentContext> ProcessDownIncidentContexts => Set<ProcessDownIncidentContext>();
        public DbSet<TempHardwareTriggerState> TempHardwareTriggerStates => Set<TempHardwareTriggerState>();
        public DbSet<TempRequestView> TempRequestViews => Set<TempRequestView>();
        public DbSet<TableauTask> TableauTasks => Set<TableauTask>();
        public DbSet<TableauTaskHistory> TableauTaskHistories => Set<TableauTaskHistory>();
        public DbSet<TableauSchedule> TableauSchedules => Set<TableauSchedule>();
        public DbSet<TableauScheduleHistory> TableauScheduleHistories => Set<TableauScheduleHistory>();
        public DbSet<ExtractHealthThreshold> ExtractHealthThresholds => Set<ExtractHealthThreshold>();
        public DbSet<ExtractHealthByContent> ExtractHealthByContents => Set<ExtractHealthByContent>();
        public DbSet<ExtractHealthJournal> ExtractHealthJournals => Set<ExtractHealthJournal>();
        public DbSet<ExtractHealthBySite> ExtractHealthBySites => Set<ExtractHealthBySite>();
        public DbSet<ExtractRefreshSummary> ExtractRefreshSummaries => Set<ExtractRefreshSummary>();
        /// <summary>
        /// The last of the mapped sets. Most of these types get no explicit configuration in
        /// OnModelCreating and are mapped by EF conventions.
        /// </summary>
        public DbSet<TableauBackgroundJobExtractRefreshLevelJournal> TableauBackgroundJobExtractRefreshLevelJournals => Set<TableauBackgroundJobExtractRefreshLevelJournal>();
    }
}
