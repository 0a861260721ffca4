/*
 * Maps the BackgroundJob entity onto the PostgreSQL table background_jobs with the EF Core fluent
 * API. It sets the table name, table and column comments, plain and partial indexes, column names,
 * lengths, types and server-side defaults, and a cascading link to Site. Nothing here runs a
 * query. These settings shape the model EF builds, the SQL it generates and the schema it would
 * create. Several partial-index filters rely on progress starting at its database default of -1,
 * so the defaults and the filters should be changed together.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Npgsql;
namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureBackgroundJob(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<BackgroundJob> entity)
        {
            // Column names are all set explicitly below because EF would otherwise use property
            // names such as JobRank, which do not match these snake_case columns.
            entity.ToTable("background_jobs");

            // HasComment only becomes a PostgreSQL table comment when EF creates the schema, and
            // it has no effect on queries.
            entity.HasComment("Records information about background tasks that are run by a Backgrounder process. These tasks are almost always" +
                    " run according to some schedule, but in a few cases they may also be triggered by some user" +
                    " actions.");

            // A luid may repeat across sites but not within one. PostgreSQL treats NULLs as
            // distinct in a unique index by default, so rows whose site_id is NULL do not collide
            // on it.
            entity.HasIndex(e => new { e.Luid, e.SiteId }, "background_jobs_luid_sites_id_unique")
                    .IsUnique();

            entity.HasIndex(e => e.CompletedAt, "index_background_jobs_on_completed_at");

            entity.HasIndex(e => e.CorrelationId, "index_background_jobs_on_correlation_id");

            entity.HasIndex(e => e.CreatedAt, "index_background_jobs_on_created_at");

            // Only rows with progress below zero are indexed here. A job inserted with the default
            // progress of -1 is in this index until something sets progress to 0 or higher.
            entity.HasIndex(e => e.JobRank, "index_background_jobs_on_job_rank_partial")
                    .HasFilter("(progress < 0)");

            // This covers every row not yet at 100, including fresh rows at -1. The filter is raw
            // SQL and must keep matching the progress column's name and meaning.
            entity.HasIndex(e => e.Progress, "index_background_jobs_on_progress")
                    .HasFilter("(progress <> 100)");

            entity.HasIndex(e => e.SiteId, "index_background_jobs_on_site_id");

            // The three sort orders apply by position to JobType, Args and CreatedAt, so only
            // created_at is descending. The filter compares job_type text exactly against two
            // literal values, including their leading prefix and trailing carriage return and
            // newline. A stored value differing by any character, such as a lone newline, is not
            // indexed.
            _ = entity.HasIndex(e => new { e.JobType, e.Args, e.CreatedAt }, "partial_idx_background_jobs_job_type_args_created_at")
                    .HasSortOrder(Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.SortOrder.Ascending, Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.SortOrder.Ascending, Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.SortOrder.Descending)
                    .HasFilter("((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\r\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap\r\n'::text))");

            // At most one job per serial collection may have progress from 0 to 99, while -1 and
            // 100 are excluded. For example, with two rows in collection 7, one at 50 and one at
            // -1 are allowed. Setting the second to 0 fails with a unique violation.
            entity.HasIndex(e => e.SerialCollectionId, "serial_collection_conflict")
                    .IsUnique()
                    .HasFilter("((progress >= 0) AND (progress < 100) AND (serial_collection_id IS NOT NULL))");

            // Id is the primary key by EF convention, since no HasKey call appears here.
            entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

            entity.Property(e => e.Args)
                    .HasColumnName("args")
                    .HasComment("Used as a means of passing parameters about the background job.  This information is stored i" +
                        "n a special serialized format, and thus is not easily readable.");

            entity.Property(e => e.AttemptsRemaining)
                    .HasColumnName("attempts_remaining")
                    .HasComment("Used track amount of execution attempts remaining for the job. Usually NULL for job that are" +
                        " attempted only once. Number greater than 0 for jobs that will be retried.");

            // With Npgsql, HasMaxLength(255) maps to character varying(255), so a longer string is
            // rejected by the database rather than truncated.
            entity.Property(e => e.BackgrounderId)
                    .HasColumnName("backgrounder_id")
                    .HasMaxLength(255)
                    .HasComment("Indicates which backgrounder process ran the job.");

            // This is timestamp without time zone, so no offset is stored. Writers must agree on
            // the clock used for completed_at, created_at and the other timestamps.
            entity.Property(e => e.CompletedAt)
                    .HasColumnName("completed_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the job finished execution. When set, this should generally agree with the updated_at" +
                        " field.");

            entity.Property(e => e.CorrelationId)
                    .HasColumnName("correlation_id")
                    .HasComment("The ID to correlate occurrences of the same job, which is the foreign key reference to the" +
                        " record in the respective definition table for subscriptions (subscriptions table) a" +
                        "nd extract-refresh jobs (tasks table).");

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

            // The database supplies 1 only when EF omits the column on insert. EF omits it when
            // the property holds its CLR default, so a default value set in code is not sent.
            entity.Property(e => e.FinishCode)
                    .HasColumnName("finish_code")
                    .HasDefaultValueSql("1")
                    .HasComment("Completion status for the job. Will be 0 for success, 1 for failure, and 2 for cancelled.");

            entity.Property(e => e.JobName)
                    .HasColumnName("job_name")
                    .HasMaxLength(255)
                    .HasComment("A nice readable name for this type of job.");

            // job_rank is indexed only for rows with progress below zero; see the partial index
            // above.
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

            // New rows start at 0 through the database default. This method sets only the name,
            // default and comment for this column.
            entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("0")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled " +
                        "automatically.");

            // The default calls the database function generate_uuid_safer(), which has to exist in
            // the target database for inserts that omit luid. Together with the composite unique
            // index, the result must not repeat within a site.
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

            // Lower numbers mean higher priority, per the column comment. Rows inserted without a
            // value get 100, the lowest.
            entity.Property(e => e.Priority)
                    .HasColumnName("priority")
                    .HasDefaultValueSql("100")
                    .HasComment("Controls which background_jobs records are processed first. The highest priority is 0, an" +
                        "d the lowest is 100. Integer values in between are also valid.");

            entity.Property(e => e.ProcessedOnWorker)
                    .HasColumnName("processed_on_worker")
                    .HasMaxLength(255)
                    .HasComment("Identifies the machine on which the job is run.");

            // The -1 default puts every new row inside the progress < 0 and progress <> 100
            // partial indexes and outside the serial-collection unique index. Changing this
            // default changes which indexes a new job lands in.
            entity.Property(e => e.Progress)
                    .HasColumnName("progress")
                    .HasDefaultValueSql("'-1'::integer")
                    .HasComment("Can be used to indicate percent complete for the job, but in most cases simply gets set to " +
                        "100 when the job is completed.");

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

            // Uniqueness of serial_collection_id is enforced only by the filtered unique index
            // above, not for every row.
            entity.Property(e => e.SerialCollectionId)
                    .HasColumnName("serial_collection_id")
                    .HasComment("It is possible to designate a job as part of a \"serial collection,\" by setting its serial" +
                        "_collection_id. Two jobs with the same serial_collection_id cannot be processed si" +
                        "multaneously. Note that serial_collection_id is actually a foreign key to the seri" +
                        "al_collections table. This is not a capability that sees much use.");

            entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("Links to a site, if one is relevant, otherwise it is left NULL.");

            entity.Property(e => e.StartedAt)
                    .HasColumnName("started_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the execution of the job was started. This is not generally the same as created_at," +
                        " because it may take some time before a backgrounder \"notices\" the newly created r" +
                        "ecord and begins to process it.");

            entity.Property(e => e.Subtitle)
                    .HasColumnName("subtitle")
                    .HasMaxLength(255)
                    .HasComment("Can be used to provide some additional information about the job.");

            // No relationship is configured for TaskId, so deleting a task leaves job rows
            // untouched.
            entity.Property(e => e.TaskId)
                    .HasColumnName("task_id")
                    .HasComment("Id of the task associated with the job. Explicitly not a foreign key to allow for tasks t" +
                        "o be deleted without deleting related job records.");

            entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasMaxLength(255)
                    .HasComment("Can be used to provide some additional information about the job.");

            entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was last updated");

            // Site has many BackgroundJobs through site_id, and deleting a site deletes its jobs.
            // EF applies this to tracked jobs, and the named constraint carries ON DELETE CASCADE
            // when EF creates the schema.
            _ = entity.HasOne(d => d.Site)
                    .WithMany(p => p.BackgroundJobs)
                    .HasForeignKey(d => d.SiteId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("background_jobs_site_id_fkey");
        }
    }
}
