#nullable disable
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    /// <summary>
    /// Entity Framework Core model of the reporting server's PostgreSQL metadata database. Entities
    /// are keyed by convention or attributes on the entity classes; this method adds only
    /// collations, delete behaviour, enum types, extensions and sequences.
    /// </summary>
    internal class TableauDbContext : DbContext
    {
        /// <summary>
        /// Parameterless constructor. This class adds no provider or connection, so a context made
        /// this way has to get them from somewhere else before its first query.
        /// </summary>
        public TableauDbContext()
        {
        }

        /// <summary>
        /// Takes untyped options so callers can pass options built for a base or shared context
        /// type. Those options still have to name the Npgsql provider, because the model relies on
        /// PostgreSQL-only features.
        /// </summary>
        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Typed overload, chosen by dependency injection when options are registered for
        /// TableauDbContext.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Enum labels have to match the database type exactly, including case ("ReEncrypt")
            // and order. PostgreSQL sorts enum values in declaration order, so reordering this
            // list changes how values compare and sort in generated schema. These calls and the
            // extension calls only describe the schema; they do not create anything in an existing
            // database at runtime.
            modelBuilder.HasPostgresEnum("exportable_repository_object_type", new[] { "workbook_with_extracts", "workbook_without_extracts", "datasource_with_extracts", "datasource_without_extracts", "as_is" })
                .HasPostgresEnum("exportable_tables_columns_transformation_type", new[] { "ReEncrypt" })
                .HasPostgresExtension("unaccent")
                .HasPostgresExtension("uuid-ossp");

            modelBuilder.Entity<BackgroundJob>(entity =>
            {
                // "C.UTF-8" compares by code point, so text comparison on these columns is
                // case-sensitive and not locale-aware. The collation recorded here has to match
                // the column so the model agrees with the database.
                entity.Property(e => e.Type).UseCollation("C.UTF-8");

                // Cascade from Site. Deleting a tracked Site also marks its loaded BackgroundJobs
                // as deleted, and a schema generated from this model gets ON DELETE CASCADE.
                entity.HasOne(d => d.Site).WithMany(p => p.BackgroundJobs)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<Container>(entity =>
            {
                entity.Property(e => e.Version).UseCollation("C.UTF-8");
            });

            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.Property(e => e.ContentId).UseCollation("C.UTF-8");

                entity.Property(e => e.Type).UseCollation("C.UTF-8");
            });

            modelBuilder.Entity<Datasource>(entity =>
            {
                entity.Property(e => e.EmbedUsername).UseCollation("C.UTF-8");

                entity.Property(e => e.HasDqws).UseCollation("C.UTF-8");

                entity.Property(e => e.IsPublished).UseCollation("C.UTF-8");

                entity.Property(e => e.LastrefreshMode).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthAuthority).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthClientId).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthRedirectUri).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthResourceId).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthThumbprint).UseCollation("C.UTF-8");

                entity.Property(e => e.ServerPageDisabled).UseCollation("C.UTF-8");

                entity.Property(e => e.VersionEditedByRun).UseCollation("C.UTF-8");

                entity.Property(e => e.VersionType).UseCollation("C.UTF-8");

                // A Datasource is removed with either its Project or its Site. Both paths cascade,
                // so deleting a Site reaches a Datasource twice, once directly and once through
                // Project.
                entity.HasOne(d => d.Project).WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade);

                entity.HasOne(d => d.Site).WithMany(p => p.Datasources)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<Domain>(entity =>
            {
                entity.HasOne(d => d.Site).WithMany(p => p.Domains)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<Extract>(entity =>
            {
                entity.Property(e => e.Encrypted).UseCollation("C.UTF-8");

                // No OnDelete is given here, so the convention applies: cascade if DatasourceId is
                // non-nullable, and set-null on tracked dependents if it is nullable.
                entity.HasOne(d => d.Datasource).WithMany(p => p.Extracts).HasForeignKey(d => d.DatasourceId);

                entity.HasOne(d => d.Site).WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade);

                // Same convention as the Datasource link: delete behaviour depends on whether
                // TaskId is nullable.
                entity.HasOne(d => d.Task).WithMany(p => p.Extracts).HasForeignKey(d => d.TaskId);

                // Same convention: deleting a Workbook affects Extracts according to whether
                // WorkbookId is nullable.
                entity.HasOne(d => d.Workbook).WithMany(p => p.Extracts).HasForeignKey(d => d.WorkbookId);
            });

            // HistSchedule and Schedule share property names, and ExecutionOrder and Archived use
            // the same collation on both. Keep the two consistent if either one changes.
            modelBuilder.Entity<HistSchedule>(entity =>
            {
                entity.Property(e => e.Archived).UseCollation("C.UTF-8");

                entity.Property(e => e.DaysOfWeek).UseCollation("C.UTF-8");

                entity.Property(e => e.DaysOfWeekMask).UseCollation("C.UTF-8");

                entity.Property(e => e.EndTime).UseCollation("C.UTF-8");

                entity.Property(e => e.Ephemeral).UseCollation("C.UTF-8");

                entity.Property(e => e.EscalationPolicy).UseCollation("C.UTF-8");

                entity.Property(e => e.ExecutionOrder).UseCollation("C.UTF-8");

                entity.Property(e => e.Title).UseCollation("C.UTF-8");
            });

            // HistTask repeats Task's collated columns and adds ScheduleId. A column changed on
            // Task usually needs the same change here.
            modelBuilder.Entity<HistTask>(entity =>
            {
                entity.Property(e => e.ExecutionDuration).UseCollation("C.UTF-8");

                entity.Property(e => e.IsPartial).UseCollation("C.UTF-8");

                entity.Property(e => e.LastSuccessfulEndTime).UseCollation("C.UTF-8");

                entity.Property(e => e.Priority).UseCollation("C.UTF-8");

                entity.Property(e => e.Progress).UseCollation("C.UTF-8");

                entity.Property(e => e.ResultDetail).UseCollation("C.UTF-8");

                entity.Property(e => e.ScheduleId).UseCollation("C.UTF-8");

                entity.Property(e => e.StartTime).UseCollation("C.UTF-8");

                entity.Property(e => e.StartedAt).UseCollation("C.UTF-8");

                entity.Property(e => e.TaskUid).UseCollation("C.UTF-8");
            });

            modelBuilder.Entity<HistoricalEvent>(entity =>
            {
                entity.Property(e => e.ActorUid).UseCollation("C.UTF-8");

                entity.Property(e => e.CommandId).UseCollation("C.UTF-8");
            });

            modelBuilder.Entity<Project>(entity =>
            {
                // Projects cascade from Site. Through them, Site deletion also reaches Workbooks
                // and Datasources, and from Workbooks it reaches Views.
                entity.HasOne(d => d.Site).WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Only these two Schedule columns carry an explicit collation. Other text columns use
            // the database default.
            modelBuilder.Entity<Schedule>(entity =>
            {
                entity.Property(e => e.Archived).UseCollation("C.UTF-8");

                entity.Property(e => e.ExecutionOrder).UseCollation("C.UTF-8");
            });

            // The Site collations cover flags, names, messages and timestamps alike, so columns
            // that look numeric or boolean are mapped as collatable text here.
            modelBuilder.Entity<Site>(entity =>
            {
                entity.Property(e => e.AllowComments).UseCollation("C.UTF-8");

                entity.Property(e => e.AllowMininonlocalEmbedding).UseCollation("C.UTF-8");

                entity.Property(e => e.AllowMininonlocalRest).UseCollation("C.UTF-8");

                entity.Property(e => e.AllowMobile).UseCollation("C.UTF-8");

                entity.Property(e => e.AllowNameWhitelistMode).UseCollation("C.UTF-8");

                entity.Property(e => e.AllowRequestAccess).UseCollation("C.UTF-8");

                entity.Property(e => e.ArcGisPublicShare).UseCollation("C.UTF-8");

                entity.Property(e => e.AuthenticationType).UseCollation("C.UTF-8");

                entity.Property(e => e.AuthenticationUri).UseCollation("C.UTF-8");

                entity.Property(e => e.ContentExtractionMode).UseCollation("C.UTF-8");

                entity.Property(e => e.CurrentVersion).UseCollation("C.UTF-8");

                entity.Property(e => e.Description).UseCollation("C.UTF-8");

                entity.Property(e => e.DisabledWebEditFeatures).UseCollation("C.UTF-8");

                entity.Property(e => e.DisplayWorkbookVersioning).UseCollation("C.UTF-8");

                entity.Property(e => e.DomainNickname).UseCollation("C.UTF-8");

                entity.Property(e => e.EmbedPasswordSecret).UseCollation("C.UTF-8");

                entity.Property(e => e.ExtractEncryptionMode).UseCollation("C.UTF-8");

                entity.Property(e => e.GuestAccessEnabled).UseCollation("C.UTF-8");

                entity.Property(e => e.InternalId).UseCollation("C.UTF-8");

                entity.Property(e => e.LastlogExtractionDate).UseCollation("C.UTF-8");

                entity.Property(e => e.LastlogExtractionStartTs).UseCollation("C.UTF-8");

                entity.Property(e => e.LastlogExtractionTs).UseCollation("C.UTF-8");

                entity.Property(e => e.LuidCoordinator).UseCollation("C.UTF-8");

                entity.Property(e => e.Message).UseCollation("C.UTF-8");

                entity.Property(e => e.MetricsContentExtractionEnabled).UseCollation("C.UTF-8");

                entity.Property(e => e.Name1).UseCollation("C.UTF-8");

                entity.Property(e => e.Name2).UseCollation("C.UTF-8");

                entity.Property(e => e.Name3).UseCollation("C.UTF-8");

                entity.Property(e => e.Nickname1).UseCollation("C.UTF-8");

                entity.Property(e => e.Nickname2).UseCollation("C.UTF-8");

                entity.Property(e => e.Nickname3).UseCollation("C.UTF-8");

                entity.Property(e => e.PageOneMessage).UseCollation("C.UTF-8");

                entity.Property(e => e.PageTwoMessage).UseCollation("C.UTF-8");

                entity.Property(e => e.PageTwoMessageTemplate).UseCollation("C.UTF-8");

                entity.Property(e => e.RevisionLimit).UseCollation("C.UTF-8");

                entity.Property(e => e.SiteLowerName).UseCollation("C.UTF-8");

                entity.Property(e => e.SiteTaskStatus).UseCollation("C.UTF-8");

                entity.Property(e => e.SslThreshold).UseCollation("C.UTF-8");

                entity.Property(e => e.StatusLinkSendAs).UseCollation("C.UTF-8");

                entity.Property(e => e.Subtitle).UseCollation("C.UTF-8");

                entity.Property(e => e.SuppressBackgroundModifications).UseCollation("C.UTF-8");

                entity.Property(e => e.TempStreamAllowancePercent).UseCollation("C.UTF-8");

                entity.Property(e => e.UpgradedAt).UseCollation("C.UTF-8");

                entity.Property(e => e.UserQuota).UseCollation("C.UTF-8");

                entity.Property(e => e.Version).UseCollation("C.UTF-8");

                entity.Property(e => e.WebExtractionAllow).UseCollation("C.UTF-8");

                entity.Property(e => e.WebExtractionCountryPermission).UseCollation("C.UTF-8");

                entity.Property(e => e.WebExtractionCountryPermitted).UseCollation("C.UTF-8");

                entity.Property(e => e.WebNotesEnabled).UseCollation("C.UTF-8");

                entity.Property(e => e.WebPage404).UseCollation("C.UTF-8");

                entity.Property(e => e.WebPage404Redirect).UseCollation("C.UTF-8");

                entity.Property(e => e.WebPageOne).UseCollation("C.UTF-8");

                entity.Property(e => e.WebPageTwo).UseCollation("C.UTF-8");

                entity.Property(e => e.WebPagePre).UseCollation("C.UTF-8");
            });

            // SystemUser's collated columns include email and name fields, so lookups against them
            // match exactly, with no case folding.
            modelBuilder.Entity<SystemUser>(entity =>
            {
                entity.Property(e => e.AgentTrustEnabled).UseCollation("C.UTF-8");

                entity.Property(e => e.CreatedViaApi).UseCollation("C.UTF-8");

                entity.Property(e => e.CreatorIp).UseCollation("C.UTF-8");

                entity.Property(e => e.Email).UseCollation("C.UTF-8");

                entity.Property(e => e.EmailAtUpdate).UseCollation("C.UTF-8");

                entity.Property(e => e.FirstName).UseCollation("C.UTF-8");

                entity.Property(e => e.FriendlyName).UseCollation("C.UTF-8");

                entity.Property(e => e.LastLogin).UseCollation("C.UTF-8");

                entity.Property(e => e.LastName).UseCollation("C.UTF-8");

                entity.Property(e => e.LastPasswordUpdate).UseCollation("C.UTF-8");

                entity.Property(e => e.Locale).UseCollation("C.UTF-8");

                entity.Property(e => e.PasswordResetTimestamp).UseCollation("C.UTF-8");

                entity.Property(e => e.PersonalProjectPath).UseCollation("C.UTF-8");

                entity.Property(e => e.PublisherComputerId).UseCollation("C.UTF-8");

                entity.Property(e => e.SessionActive).UseCollation("C.UTF-8");

                entity.Property(e => e.SessionCreated).UseCollation("C.UTF-8");

                entity.Property(e => e.SessionExpires).UseCollation("C.UTF-8");

                entity.Property(e => e.SessionIp).UseCollation("C.UTF-8");
            });

            modelBuilder.Entity<Task>(entity =>
            {
                entity.Property(e => e.ExecutionDuration).UseCollation("C.UTF-8");

                entity.Property(e => e.IsPartial).UseCollation("C.UTF-8");

                entity.Property(e => e.LastSuccessfulEndTime).UseCollation("C.UTF-8");

                entity.Property(e => e.Priority).UseCollation("C.UTF-8");

                entity.Property(e => e.Progress).UseCollation("C.UTF-8");

                entity.Property(e => e.ResultDetail).UseCollation("C.UTF-8");

                entity.Property(e => e.StartTime).UseCollation("C.UTF-8");

                entity.Property(e => e.StartedAt).UseCollation("C.UTF-8");

                entity.Property(e => e.TaskUid).UseCollation("C.UTF-8");
            });

            // User points at SystemUser through SystemUserId. No OnDelete is given, so deleting a
            // SystemUser follows the convention for that foreign key's nullability.
            modelBuilder.Entity<User>(entity =>
            {
                entity.HasOne(d => d.System).WithMany(p => p.Users).HasForeignKey(d => d.SystemUserId);
            });

            modelBuilder.Entity<View>(entity =>
            {
                entity.Property(e => e.ContentType).UseCollation("C.UTF-8");

                // Views go with their Workbook. A Workbook that cascades from Project or Site
                // takes its Views along.
                entity.HasOne(d => d.Workbook).WithMany(p => p.Views)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<Workbook>(entity =>
            {
                entity.Property(e => e.EmbedUsername).UseCollation("C.UTF-8");

                entity.Property(e => e.IsPublished).UseCollation("C.UTF-8");

                entity.Property(e => e.LastrefreshMode).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthAuthority).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthClientId).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthRedirectUri).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthResourceId).UseCollation("C.UTF-8");

                entity.Property(e => e.OauthThumbprint).UseCollation("C.UTF-8");

                entity.Property(e => e.RevisionType).UseCollation("C.UTF-8");

                entity.Property(e => e.ServerPageDisabled).UseCollation("C.UTF-8");

                entity.Property(e => e.ShowTabs).UseCollation("C.UTF-8");

                entity.Property(e => e.ShowToolbar).UseCollation("C.UTF-8");

                entity.Property(e => e.TemplateType).UseCollation("C.UTF-8");

                entity.Property(e => e.VersionEditedByRun).UseCollation("C.UTF-8");

                entity.Property(e => e.VersionType).UseCollation("C.UTF-8");

                entity.Property(e => e.ViewOrder).UseCollation("C.UTF-8");

                entity.Property(e => e.Views).UseCollation("C.UTF-8");

                entity.Property(e => e.WebpageKey).UseCollation("C.UTF-8");

                // Like Datasource, Workbook cascades from both Project and Site.
                entity.HasOne(d => d.Project).WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.ProjectId)
                    .OnDelete(DeleteBehavior.Cascade);

                entity.HasOne(d => d.Site).WithMany(p => p.Workbooks)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // These sequences live in the "recommendations" schema, not the default one. Schema
            // and name both have to match the database for NEXTVAL-style calls to resolve.
            modelBuilder.HasSequence("connection_fields_id_seq", "recommendations");

            modelBuilder.HasSequence("connection_tables_id_seq", "recommendations");

            modelBuilder.HasSequence("connections_id_seq", "recommendations");

            modelBuilder.HasSequence("datasources_id_seq", "recommendations");

            modelBuilder.HasSequence("fields_id_seq", "recommendations");

            modelBuilder.HasSequence("join_expressions_id_seq", "recommendations");

            modelBuilder.HasSequence("joins_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_association_rules_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_factorization_models_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_last_trained_id_seq", "recommendations");

            modelBuilder.HasSequence("ml_viz_recommendations_models_id_seq", "recommendations");

            // The only sequence in the default schema, and it is cyclic: on reaching its maximum
            // it wraps to its minimum instead of raising an error. Values from it can therefore
            // repeat over time.
            modelBuilder.HasSequence("nlp_lenses_name_unique_sequence").IsCyclic();

            modelBuilder.HasSequence("views_json_id_seq", "recommendations");

            modelBuilder.HasSequence("workbooks_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_field_id_seq", "recommendations");

            modelBuilder.HasSequence("worksheets_id_seq", "recommendations");
        }
    }
}
