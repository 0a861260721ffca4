/*
 * Maps the BackgroundJob entity onto the PostgreSQL table background_jobs for Entity Framework
 * Core. It sets column names and types, database-side defaults, a set of plain, partial and unique
 * indexes, and the required link from each job to its site. Several partial indexes filter on the
 * progress column, so they rely on the -1 default that new rows get. The code only describes the
 * model; it runs no queries.
 */
#nullable disable
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Nested helper that holds the per-entity configuration methods; the code shown here keeps
        /// no state in it.
        /// </summary>
        [Serializable]
        private sealed class ModelConfiguration
        {
            /// <summary>
            /// Takes the builder for BackgroundJob and applies every mapping for it in one pass; it
            /// returns nothing and has effect only through the builder.
            /// </summary>
            internal void ConfigureBackgroundJob(EntityTypeBuilder<BackgroundJob> entity)
            {
                // Every column below is also named explicitly, so the database's snake_case names
                // do not depend on EF Core's naming conventions.
                entity.ToTable("background_jobs");

                // Stored as database metadata, which migrations apply as a table comment; it does
                // not change any query.
                entity.HasComment("Records information about background tasks that are run by a Backgrounder process. These tasks are almost always run according to some schedule, but in a few cases they may also be triggered by some user actions.");

                // Luid is unique only together with SiteId. PostgreSQL treats NULLs as distinct in
                // a unique index by default, so rows whose SiteId is null do not conflict with
                // each other here.
                entity.HasIndex(e => new { e.Luid, e.SiteId }, "background_jobs_luid_sites_id_unique")
                    .IsUnique();

                // The single-column indexes that follow have no filter and cover every row. They
                // only speed up lookups and ordering on that column.
                entity.HasIndex(e => e.JobType, "index_background_jobs_job_type");

                entity.HasIndex(e => e.CompletedAt, "index_background_jobs_on_completed_at");

                entity.HasIndex(e => e.CorrelationId, "index_background_jobs_on_correlation_id");

                entity.HasIndex(e => e.CreatedAt, "index_background_jobs_on_created_at");

                // Covers only rows with progress below zero. A new row gets progress -1 from the
                // default further down, so it enters this index. Once progress is set to 0 or
                // more, the row drops out, which keeps the index limited to jobs that have not
                // started.
                entity.HasIndex(e => e.JobRank, "index_background_jobs_on_job_rank_partial")
                    .HasFilter("(progress < 0)");

                // Excludes only rows at exactly 100, so pending (-1) and running (0 to 99) jobs
                // stay indexed while finished ones fall out.
                entity.HasIndex(e => e.Progress, "index_background_jobs_on_progress")
                    .HasFilter("(progress <> 100)");

                entity.HasIndex(e => e.SiteId, "index_background_jobs_on_site_id");

                // The filter compares job_type as text against two exact literals that end in a
                // carriage return and line feed, so only values stored in exactly that form match.
                // The sort-order array pairs with the key columns in order: args ascending,
                // created_at descending.
                entity.HasIndex(e => new { e.Args, e.CreatedAt }, "partial_idx_background_jobs_args_created_at")
                    .HasFilter("((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\r\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap\r\n'::text))")
                    .HasSortOrder(new[] { SortOrder.Ascending, SortOrder.Descending });

                // Indexes creation time only for rows in the overflow queue. Rows with overflow
                // false or null are left out.
                entity.HasIndex(e => e.CreatedAt, "partial_idx_background_jobs_on_created_at_overflow")
                    .HasFilter("(overflow = true)");

                // Narrows the job_type index to rows that are still unstarted (progress below
                // zero) and not in overflow.
                entity.HasIndex(e => e.JobType, "partial_idx_background_jobs_overflow_progress")
                    .HasFilter("((progress < 0) AND (overflow = false))");

                // At most one row per serial_collection_id may have progress from 0 to 99 at a
                // time. Example: two rows share id 7, one at -1 and one at 40, which is allowed.
                // Setting the first to 0 breaks the unique constraint, and the save fails. Rows at
                // -1 or 100, and rows with a null id, are never in conflict.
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
                    .HasColumnName("backgrounder_id")
                    .HasMaxLength(255)
                    .HasComment("Indicates which backgrounder process ran the job.");

                entity.Property(e => e.CompletedAt)
                    .HasColumnName("completed_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the job finished execution. When set, this should generally agree with the updated_at field.");

                entity.Property(e => e.CorrelationId)
                    .HasColumnName("correlation_id")
                    .HasComment("The ID to correlate occurrences of the same job, which is the foreign key reference to the record in the respective definition table for subscriptions (subscriptions table) and extract-refresh jobs (tasks table).");

                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was created.");

                entity.Property(e => e.CreatedOnWorker)
                    .HasColumnName("created_on_worker")
                    .HasMaxLength(255)
                    .HasComment("Identifies the machine that created this background_jobs record.");

                entity.Property(e => e.CreatorId)
                    .HasColumnName("creator_id")
                    .HasComment("Indicates what user id is the creator of the job");

                // With a default from SQL, EF Core leaves the column out of an INSERT when the
                // property still holds its CLR default. In that case the database supplies 1.
                entity.Property(e => e.FinishCode)
                    .HasColumnName("finish_code")
                    .HasDefaultValueSql("1")
                    .HasComment("Completion status for the job. Will be 0 for success, 1 for failure, and 2 for cancelled.");

                entity.Property(e => e.JobName)
                    .HasColumnName("job_name")
                    .HasMaxLength(255)
                    .HasComment("A nice readable name for this type of job.");

                entity.Property(e => e.JobRank)
                    .HasColumnName("job_rank")
                    .HasComment("Stores the calculated ranking of the job, determines the order it will be run on");

                entity.Property(e => e.JobType)
                    .HasColumnName("job_type")
                    .HasMaxLength(255)
                    .HasComment("The type of job being run. This looks a bit odd because it comes from a serialized symbol.");

                entity.Property(e => e.Language)
                    .HasColumnName("language")
                    .HasMaxLength(255)
                    .HasComment("The language for the job is listed here.");

                entity.Property(e => e.Link)
                    .HasColumnName("link")
                    .HasComment("Used, for certain types of jobs, to record a relevant URL.");

                entity.Property(e => e.Locale)
                    .HasColumnName("locale")
                    .HasMaxLength(255)
                    .HasComment("The locale for the job is listed here.");

                // The database fills in 0 on insert. The configuration shown here sets only the
                // name, default and comment for this column.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                // The default is computed by the database function generate_uuid_safer() at insert
                // time. Together with the unique index above, this gives each new row a luid
                // unless one is supplied.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An identifier that is unique in combination with the site_id.");

                entity.Property(e => e.Notes)
                    .HasColumnName("notes")
                    .HasComment("Can be used to store additional information about the running of the job.");

                entity.Property(e => e.Overflow)
                    .HasColumnName("overflow")
                    .HasComment("Represents if the job is in overflow queue or not");

                // Defaults to 100, the lowest priority on the scale described in the comment.
                entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasDefaultValueSql("100")
                    .HasComment("Controls which background_jobs records are processed first. The highest priority is 0, and the lowest is 100. Integer values in between are also valid.");

                entity.Property(e => e.ProcessedOnWorker)
                    .HasColumnName("processed_on_worker")
                    .HasMaxLength(255)
                    .HasComment("Identifies the machine on which the job is run.");

                // The -1 default is what places a fresh row in the progress < 0 partial indexes
                // above. It also keeps the row outside the serial_collection_conflict range until
                // progress is set to 0 or higher.
                entity.Property(e => e.Progress)
                    .HasColumnName("progress")
                    .HasDefaultValueSql("'-1'::integer")
                    .HasComment("Can be used to indicate percent complete for the job, but in most cases simply gets set to 100 when the job is completed.");

                // Timestamp columns here are stored without a time zone, so whatever offset a
                // DateTime carries is not kept by the column.
                entity.Property(e => e.PromotedAt)
                    .HasColumnName("promoted_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the job is promoted to primary queue from overflow queue. Null for non overflow jobs");

                entity.Property(e => e.QueueId)
                    .HasColumnName("queue_id")
                    .HasComment("Identifier representing which virtual queue this job belongs to");

                entity.Property(e => e.RunNow)
                    .HasColumnName("run_now")
                    .HasComment("Indicates if the job was triggered by run now");

                entity.Property(e => e.SerialCollectionId)
                    .HasColumnName("serial_collection_id")
                    .HasComment("It is possible to designate a job as part of a \"serial collection,\" by setting its serial_collection_id. Two jobs with the same serial_collection_id cannot be processed simultaneously. Note that serial_collection_id is actually a foreign key to the serial_collections table. This is not a capability that sees much use.");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("Links to a site, if one is relevant, otherwise it is left NULL.");

                entity.Property(e => e.StartedAt)
                    .HasColumnName("started_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the execution of the job was started. This is not generally the same as created_at, because it may take some time before a backgrounder \"notices\" the newly created record and begins to process it.");

                entity.Property(e => e.Subtitle)
                    .HasColumnName("subtitle")
                    .HasMaxLength(255)
                    .HasComment("Can be used to provide some additional information about the job.");

                entity.Property(e => e.TaskId)
                    .HasColumnName("task_id")
                    .HasComment("Id of the task associated with the job. Explicitly not a foreign key to allow for tasks to be deleted without deleting related job records.");

                entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasMaxLength(255)
                    .HasComment("Can be used to provide some additional information about the job.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was last updated");

                // Deleting a site deletes its jobs. The cascade applies to tracked entities in EF
                // Core and to the foreign key background_jobs_site_id_fkey that migrations create.
                // Jobs with a null SiteId belong to no site and are not affected.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.BackgroundJobs)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("background_jobs_site_id_fkey");
            }

        }
    }
}
