#pragma warning disable 1591

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    using System;
    using Microsoft.EntityFrameworkCore;
    using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Returns nothing; every call adds to the same builder, so the table, index and constraint
        /// names here must match the existing schema exactly.
        /// </summary>
        private void ConfigureBackgroundJob(ModelBuilder builder)
        {
            #region Entities

            builder.Entity<BackgroundJob>(entity =>
            {
                entity.ToTable("background_jobs");

                entity.HasComment("Records information about background tasks that are run by a Backgrounder process. These tasks are almost always run according to some schedule, but in a few cases they may also be triggered by some user actions.");

                // Luid is unique per site rather than globally. PostgreSQL treats NULLs as
                // distinct in unique indexes by default, so rows with a NULL site_id do not
                // conflict through this index.
                entity.HasIndex(e => new { e.Luid, e.SiteId }, "background_jobs_luid_sites_id_unique")
                    .IsUnique();

                entity.HasIndex(e => e.JobType, "index_background_jobs_job_type");

                entity.HasIndex(e => e.CompletedAt, "index_background_jobs_on_completed_at");

                entity.HasIndex(e => e.CorrelationId, "index_background_jobs_on_correlation_id");

                entity.HasIndex(e => e.CreatedAt, "index_background_jobs_on_created_at");

                // Only rows with progress below zero are indexed. Progress defaults to -1, so a
                // newly inserted row that never sets it is covered here, ordered by job_rank.
                entity.HasIndex(e => e.JobRank, "index_background_jobs_on_job_rank_partial")
                    .HasFilter("(progress < 0)");

                entity.HasIndex(e => e.SiteId, "index_background_jobs_on_site_id");

                // The filter drops rows whose progress is exactly 100. A NULL progress makes the
                // comparison unknown, so such rows are also left out.
                entity.HasIndex(e => new { e.JobType, e.SiteId }, "par_idx_background_jobs_on_job_type_site_id")
                    .HasFilter("(progress <> 100)");

                // The job_type literals include the serialized-symbol prefix and a trailing CRLF,
                // so they only match values stored in that exact form. Args is sorted ascending
                // and created_at descending, in that column order.
                entity.HasIndex(e => new { e.Args, e.CreatedAt }, "partial_idx_background_jobs_args_created_at")
                    .HasFilter("((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\r\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap\r\n'::text))")
                    .HasSortOrder(new[] { SortOrder.Ascending, SortOrder.Descending });

                // Covers only rows whose overflow flag is true, ordered by created_at.
                entity.HasIndex(e => e.CreatedAt, "partial_idx_background_jobs_on_created_at_overflow")
                    .HasFilter("(overflow = true)");

                // Both conditions must hold. For example, a row with progress -1 and overflow
                // false is indexed, but the same row with overflow true is not.
                entity.HasIndex(e => e.JobType, "partial_idx_background_jobs_overflow_progress")
                    .HasFilter("((progress < 0) AND (overflow = false))");

                // This index allows at most one row per serial collection while progress is
                // between 0 inclusive and 100 exclusive. For example, two rows sharing an id at
                // progress 50 violate it. Rows at -1 or 100, or rows with a NULL id, never
                // conflict.
                entity.HasIndex(e => e.SerialCollectionId, "serial_collection_conflict")
                    .IsUnique()
                    .HasFilter("((progress >= 0) AND (progress < 100) AND (serial_collection_id IS NOT NULL))");

                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");

                entity.Property(e => e.Args).HasColumnName("args").HasComment("Used as a means of passing parameters about the background job.  This information is stored in a special serialized format, and thus is not easily readable.");

                entity.Property(e => e.AttemptsRemaining).HasColumnName("attempts_remaining").HasComment("Used track amount of execution attempts remaining for the job. Usually NULL for job that are attempted only once. Number greater than 0 for jobs that will be retried.");

                entity.Property(e => e.BackgrounderId).HasColumnName("backgrounder_id").HasComment("Indicates which backgrounder process ran the job.").HasMaxLength(255);

                // This and the other timestamp columns are mapped to "timestamp without time
                // zone", so no offset is stored with the value.
                entity.Property(e => e.CompletedAt).HasColumnName("completed_at").HasColumnType("timestamp without time zone").HasComment("When the job finished execution. When set, this should generally agree with the updated_at field.");

                entity.Property(e => e.CorrelationId).HasColumnName("correlation_id").HasComment("The ID to correlate occurrences of the same job, which is the foreign key reference to the record in the respective definition table for subscriptions (subscriptions table) and extract-refresh jobs (tasks table).");

                entity.Property(e => e.CreatedAt).HasColumnName("created_at").HasColumnType("timestamp without time zone").HasComment("When this record was created.");

                entity.Property(e => e.CreatedOnWorker).HasColumnName("created_on_worker").HasComment("Identifies the machine that created this background_jobs record.").HasMaxLength(255);

                entity.Property(e => e.CreatorId).HasColumnName("creator_id").HasComment("Indicates what user id is the creator of the job");

                // HasDefaultValueSql supplies 1 only when EF leaves the column out of the INSERT.
                // A value EF actually sends is stored as given.
                entity.Property(e => e.FinishCode).HasColumnName("finish_code").HasDefaultValueSql("1").HasComment("Completion status for the job. Will be 0 for success, 1 for failure, and 2 for cancelled.");

                entity.Property(e => e.JobName).HasColumnName("job_name").HasComment("A nice readable name for this type of job.").HasMaxLength(255);

                entity.Property(e => e.JobRank).HasColumnName("job_rank").HasComment("Stores the calculated ranking of the job, determines the order it will be run on");

                entity.Property(e => e.JobType).HasColumnName("job_type").HasComment("The type of job being run. This looks a bit odd because it comes from a serialized symbol.").HasMaxLength(255);

                entity.Property(e => e.Language).HasColumnName("language").HasComment("The language for the job is listed here.").HasMaxLength(255);

                entity.Property(e => e.Link).HasColumnName("link").HasComment("Used, for certain types of jobs, to record a relevant URL.");

                entity.Property(e => e.Locale).HasColumnName("locale").HasComment("The locale for the job is listed here.").HasMaxLength(255);

                // The database default is 0. Nothing in this mapping marks the property as a
                // concurrency token.
                entity.Property(e => e.LockVersion).HasColumnName("lock_version").HasDefaultValueSql("0").HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // The luid value comes from the generate_uuid_safer() SQL function when the column
                // is omitted on insert, and it feeds the (luid, site_id) unique index above.
                entity.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment("An identifier that is unique in combination with the site_id.");

                entity.Property(e => e.Notes).HasColumnName("notes").HasComment("Can be used to store additional information about the running of the job.");

                entity.Property(e => e.Overflow).HasColumnName("overflow").HasComment("Represents if the job is in overflow queue or not");

                // The default 100 is, by the column comment, the lowest priority on a 0–100 scale.
                entity.Property(e => e.Priority).HasColumnName("priority").HasDefaultValueSql("100").HasComment("Controls which background_jobs records are processed first. The highest priority is 0, and the lowest is 100. Integer values in between are also valid.");

                entity.Property(e => e.ProcessedOnWorker).HasColumnName("processed_on_worker").HasComment("Identifies the machine on which the job is run.").HasMaxLength(255);

                // The default of -1 decides which partial indexes a new row falls into. Until
                // progress is set to 0 or more, the row is in the progress < 0 indexes and outside
                // serial_collection_conflict.
                entity.Property(e => e.Progress).HasColumnName("progress").HasDefaultValueSql("'-1'::integer").HasComment("Can be used to indicate percent complete for the job, but in most cases simply gets set to 100 when the job is completed.");

                entity.Property(e => e.PromotedAt).HasColumnName("promoted_at").HasColumnType("timestamp without time zone").HasComment("When the job is promoted to primary queue from overflow queue. Null for non overflow jobs");

                entity.Property(e => e.QueueId).HasColumnName("queue_id").HasComment("Identifier representing which virtual queue this job belongs to");

                entity.Property(e => e.RunNow).HasColumnName("run_now").HasComment("Indicates if the job was triggered by run now");

                entity.Property(e => e.SerialCollectionId).HasColumnName("serial_collection_id").HasComment("It is possible to designate a job as part of a \"serial collection,\" by setting its serial_collection_id. Two jobs with the same serial_collection_id cannot be processed simultaneously. Note that serial_collection_id is actually a foreign key to the serial_collections table. This is not a capability that sees much use.");

                entity.Property(e => e.SiteId).HasColumnName("site_id").HasComment("Links to a site, if one is relevant, otherwise it is left NULL.");

                entity.Property(e => e.StartedAt).HasColumnName("started_at").HasColumnType("timestamp without time zone").HasComment("When the execution of the job was started. This is not generally the same as created_at, because it may take some time before a backgrounder \"notices\" the newly created record and begins to process it.");

                entity.Property(e => e.Subtitle).HasColumnName("subtitle").HasComment("Can be used to provide some additional information about the job.").HasMaxLength(255);

                // No relationship is configured for task_id, so EF adds no foreign key or cascade
                // for it.
                entity.Property(e => e.TaskId).HasColumnName("task_id").HasComment("Id of the task associated with the job. Explicitly not a foreign key to allow for tasks to be deleted without deleting related job records.");

                entity.Property(e => e.Title).HasColumnName("title").HasComment("Can be used to provide some additional information about the job.").HasMaxLength(255);

                entity.Property(e => e.UpdatedAt).HasColumnName("updated_at").HasColumnType("timestamp without time zone").HasComment("When this record was last updated");

                // Deleting a Site cascades to its background_jobs rows. Jobs whose site_id is NULL
                // have no parent and are unaffected. The constraint name must match the database
                // for migrations to line up.
                entity.HasOne(d => d.Site).WithMany(p => p.BackgroundJobs).HasForeignKey(d => d.SiteId).OnDelete(DeleteBehavior.Cascade).HasConstraintName("background_jobs_site_id_fkey");
            });

            #endregion
        }
    }
}
