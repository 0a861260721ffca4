/*
 * Maps the BackgroundJob entity onto the PostgreSQL table background_jobs as part of the partial
 * TableauDbContext. ConfigureBackgroundJob receives the entity's builder and only records metadata
 * on it: the table name and comment, a set of plain and partial indexes, column names, types,
 * lengths, database-side defaults and comments, and the cascading link to Site. Several
 * partial-index filters test progress and overflow, so they depend on the -1 default given to
 * progress further down. The raw SQL strings are used as written when the schema is generated from
 * this model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Every call below configures the same builder. The index names passed as strings become
        /// the database index names, so each one must stay unique within the schema.
        /// </summary>
        void ConfigureBackgroundJob(EntityTypeBuilder<BackgroundJob> entity)
            {
                entity.ToTable("background_jobs");

                entity.HasComment("Records information about background tasks that are run by a Backgrounder process. These tasks are almost always run according to some schedule, but in a few cases they may also be triggered by some user actions.");

                // Pairs luid with site_id, so a luid may repeat across sites but not within one
                // site. PostgreSQL treats NULLs as distinct in unique indexes, so rows whose
                // site_id is NULL are not checked against each other.
                entity.HasIndex(e => new {e.Luid, e.SiteId }, "background_jobs_luid_sites_id_unique")
                    .IsUnique();

                entity.HasIndex(e => e.JobType, "index_background_jobs_job_type");

                entity.HasIndex(e => e.CompletedAt, "index_background_jobs_on_completed_at");

                entity.HasIndex(e => e.CorrelationId, "index_background_jobs_on_correlation_id");

                entity.HasIndex(e => e.CreatedAt, "index_background_jobs_on_created_at");

                // Only rows with progress below zero enter this index. With the -1 default, a
                // newly inserted job is indexed by rank, and it leaves the index once its progress
                // is set to 0 or higher.
                entity.HasIndex(e => e.JobRank, "index_background_jobs_on_job_rank_partial")
                    .HasFilter("(progress < 0)");

                entity.HasIndex(e => e.SiteId, "index_background_jobs_on_site_id");

                // Keeps every row whose progress is not exactly 100, including queued rows at -1,
                // in a job_type and site lookup.
                entity.HasIndex(e => new { e.JobType, e.SiteId }, "par_idx_background_jobs_on_job_type_site_id")
                    .HasFilter("(progress <> 100)");

                // The filter compares job_type, under the default collation, to two literal
                // serialized values that include a trailing CRLF. Rows match only when the stored
                // text is identical byte for byte. The two sort orders apply one per key column in
                // the order given: args ascending, created_at descending.
                entity.HasIndex(e => new { e.Args, e.CreatedAt }, "partial_idx_background_jobs_args_created_at")
                    .HasFilter("((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\r\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap\r\n'::text))")
                    .HasSortOrder(new[] { SortOrder.Ascending, SortOrder.Descending })
;

                // Indexes creation time only for rows flagged as overflow.
                entity.HasIndex(e => e.CreatedAt, "partial_idx_background_jobs_on_created_at_overflow")
                    .HasFilter("(overflow = true)");

                // Covers rows that have not started (progress below zero) and are not in overflow.
                // A row leaves this index when it starts or is moved to overflow.
                entity.HasIndex(e => e.JobType, "partial_idx_background_jobs_overflow_progress")
                    .HasFilter("((progress < 0) AND (overflow = false))");

                // A unique constraint that applies only while a job is in the 0 to 99 progress
                // range. For example, two rows with collection 7 at progress 0 and 50 conflict. A
                // second row at -1 (queued) or at 100 does not conflict, so many queued or
                // finished jobs may share an id but only one may be mid-run.
                entity.HasIndex(e => e.SerialCollectionId, "serial_collection_conflict")
                    .IsUnique()
                    .HasFilter("((progress >= 0) AND (progress < 100) AND (serial_collection_id IS NOT NULL))");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                entity.Property(e => e.Args)
                    .HasColumnName("args")
                    .HasComment("Used as a means of passing parameters about the background job.  This information is stored in a special serialized format, and thus is not easily readable.");

                entity.Property(e => e.AttemptsRemaining)
                    .HasColumnName("attempts_remaining")
                    .HasComment("Used track amount of execution attempts remaining for the job. Usually NULL for job that are attempted only once. Number greater than 0 for jobs that will be retried.");

                entity.Property(e => e.BackgrounderId)
                    .HasMaxLength(255)
                    .HasColumnName("backgrounder_id")
                    .HasComment("Indicates which backgrounder process ran the job.");

                // The column stores no zone offset, so every writer and reader of these timestamps
                // must use the same clock reference.
                entity.Property(e => e.CompletedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("completed_at")
                    .HasComment("When the job finished execution. When set, this should generally agree with the updated_at field.");

                entity.Property(e => e.CorrelationId)
                    .HasColumnName("correlation_id")
                    .HasComment("The ID to correlate occurrences of the same job, which is the foreign key reference to the record in the respective definition table for subscriptions (subscriptions table) and extract-refresh jobs (tasks table).");

                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.CreatedOnWorker)
                    .HasMaxLength(255)
                    .HasColumnName("created_on_worker")
                    .HasComment("Identifies the machine that created this background_jobs record.");

                entity.Property(e => e.CreatorId)
                    .HasColumnName("creator_id")
                    .HasComment("Indicates what user id is the creator of the job");

                // The database supplies 1 when an insert leaves this column out.
                entity.Property(e => e.FinishCode)
                    .HasDefaultValueSql("1")
                    .HasColumnName("finish_code")
                    .HasComment("Completion status for the job. Will be 0 for success, 1 for failure, and 2 for cancelled.");

                entity.Property(e => e.JobName)
                    .HasMaxLength(255)
                    .HasColumnName("job_name")
                    .HasComment("A nice readable name for this type of job.");

                entity.Property(e => e.JobRank)
                    .HasColumnName("job_rank")
                    .HasComment("Stores the calculated ranking of the job, determines the order it will be run on");

                entity.Property(e => e.JobType)
                    .HasMaxLength(255)
                    .HasColumnName("job_type")
                    .HasComment("The type of job being run. This looks a bit odd because it comes from a serialized symbol.");

                entity.Property(e => e.Language)
                    .HasMaxLength(255)
                    .HasColumnName("language")
                    .HasComment("The language for the job is listed here.");

                entity.Property(e => e.Link)
                    .HasColumnName("link")
                    .HasComment("Used, for certain types of jobs, to record a relevant URL.");

                entity.Property(e => e.Locale)
                    .HasMaxLength(255)
                    .HasColumnName("locale")
                    .HasComment("The locale for the job is listed here.");

                // The database starts new rows at 0. This block configures no concurrency check on
                // this property.
                entity.Property(e => e.LockVersion)
                    .HasDefaultValueSql("0")
                    .HasColumnName("lock_version")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // The database generates the luid when an insert omits it, so the
                // generate_uuid_safer() function must exist in the target database.
                entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasColumnName("luid")
                    .HasComment("An identifier that is unique in combination with the site_id.");

                entity.Property(e => e.Notes)
                    .HasColumnName("notes")
                    .HasComment("Can be used to store additional information about the running of the job.");

                // Works together with promoted_at and the two overflow partial indexes above.
                entity.Property(e => e.Overflow)
                    .HasColumnName("overflow")
                    .HasComment("Represents if the job is in overflow queue or not");

                entity.Property(e => e.Priority)
                    .HasDefaultValueSql("100")
                    .HasColumnName("priority")
                    .HasComment("Controls which background_jobs records are processed first. The highest priority is 0, and the lowest is 100. Integer values in between are also valid.");

                entity.Property(e => e.ProcessedOnWorker)
                    .HasMaxLength(255)
                    .HasColumnName("processed_on_worker")
                    .HasComment("Identifies the machine on which the job is run.");

                // The -1 default puts new rows in the "not started" state that the partial indexes
                // on job_rank, job type with overflow, and serial_collection_id test for.
                entity.Property(e => e.Progress)
                    .HasDefaultValueSql("'-1'::integer")
                    .HasColumnName("progress")
                    .HasComment("Can be used to indicate percent complete for the job, but in most cases simply gets set to 100 when the job is completed.");

                entity.Property(e => e.PromotedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("promoted_at")
                    .HasComment("When the job is promoted to primary queue from overflow queue. Null for non overflow jobs");

                entity.Property(e => e.QueueId)
                    .HasColumnName("queue_id")
                    .HasComment("Identifier representing which virtual queue this job belongs to");

                entity.Property(e => e.RunNow)
                    .HasColumnName("run_now")
                    .HasComment("Indicates if the job was triggered by run now");

                // No relationship is configured here. The only rule enforced on this column from
                // this mapping is the partial unique index above.
                entity.Property(e => e.SerialCollectionId)
                    .HasColumnName("serial_collection_id")
                    .HasComment("It is possible to designate a job as part of a \"serial collection,\" by setting its serial_collection_id. Two jobs with the same serial_collection_id cannot be processed simultaneously. Note that serial_collection_id is actually a foreign key to the serial_collections table. This is not a capability that sees much use.");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("Links to a site, if one is relevant, otherwise it is left NULL.");

                entity.Property(e => e.StartedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("started_at")
                    .HasComment("When the execution of the job was started. This is not generally the same as created_at, because it may take some time before a backgrounder \"notices\" the newly created record and begins to process it.");

                entity.Property(e => e.Subtitle)
                    .HasMaxLength(255)
                    .HasColumnName("subtitle")
                    .HasComment("Can be used to provide some additional information about the job.");

                // No HasOne is configured for this column, so the model creates no foreign key or
                // cascade for it.
                entity.Property(e => e.TaskId)
                    .HasColumnName("task_id")
                    .HasComment("Id of the task associated with the job. Explicitly not a foreign key to allow for tasks to be deleted without deleting related job records.");

                entity.Property(e => e.Title)
                    .HasMaxLength(255)
                    .HasColumnName("title")
                    .HasComment("Can be used to provide some additional information about the job.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("When this record was last updated");

                // Deleting a site deletes its background_jobs rows through the named foreign key.
                // Rows whose site_id is NULL are not tied to any site and are unaffected.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.BackgroundJobs)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("background_jobs_site_id_fkey");
            }

    }
}
