/*
 * Maps the BackgroundJob entity onto the PostgreSQL table background_jobs for Entity Framework
 * Core. It sets the table name and comment, the unique and filtered indexes, column names, types,
 * lengths, database defaults and descriptive comments, and the cascading link to a site.
 * ConfigureBackgroundJob takes the shared ModelBuilder, registers all of this inside one
 * Entity<BackgroundJob> block, then passes the same builder to OnModelCreatingPartial. Several
 * filtered indexes key on the progress column, whose database default is -1 and whose usual end
 * value is 100.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1;

using System;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Only adds model metadata to the builder passed in and touches no data. Its effect shows up
    /// in the built model and in any schema or migration generated from it.
    /// </summary>
    private void ConfigureBackgroundJob(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<BackgroundJob>(entity =>
        {
            entity.ToTable("background_jobs");

            // HasComment stores this text as metadata on the table. The three literals are joined
            // into one string, so each continuation needs its own leading space.
            entity.HasComment("Records information about background tasks that are run by a Backgrounder process." +
                " These tasks are almost always run according to some schedule, but in" +
                " a few cases they may also be triggered by some user actions.");

            // Luid alone need not be unique, only the pair with SiteId is, so the same luid may
            // recur under different sites.
            entity.HasIndex(e => new { e.Luid, e.SiteId }, "background_jobs_luid_sites_id_unique")
                .IsUnique();

            entity.HasIndex(e => e.JobType, "index_background_jobs_job_type");

            entity.HasIndex(e => e.CompletedAt, "index_background_jobs_on_completed_at");

            entity.HasIndex(e => e.CorrelationId, "index_background_jobs_on_correlation_id");

            entity.HasIndex(e => e.CreatedAt, "index_background_jobs_on_created_at");

            // The filter keeps only rows whose progress is below zero, such as those still holding
            // the -1 default. Lookups by rank then scan just those rows instead of the whole job
            // history.
            entity.HasIndex(e => e.JobRank, "index_background_jobs_on_job_rank_partial")
                .HasFilter("(progress < 0)");

            entity.HasIndex(e => e.SiteId, "index_background_jobs_on_site_id");

            // Only rows with progress exactly 100 are left out, so this index covers every other
            // job, including rows at -1 and rows in flight.
            entity.HasIndex(e => new { e.JobType, e.SiteId }, "par_idx_background_jobs_on_job_type_site_id")
                .HasFilter("(progress <> 100)");

            // Args is sorted ascending and CreatedAt descending. The filter compares job_type
            // against two exact strings, trailing line break included, so only rows with exactly
            // one of those two values enter the index, and a value differing even in its trailing
            // characters falls outside.
            entity.HasIndex(e => new { e.Args, e.CreatedAt }, "partial_idx_background_jobs_args_created_at")
                .HasSortOrder(SortOrder.Ascending, SortOrder.Descending)
                .HasFilter("((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\r\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap\r\n'::text))");

            // Only rows flagged overflow = true are indexed by creation time.
            entity.HasIndex(e => e.CreatedAt, "partial_idx_background_jobs_on_created_at_overflow")
                .HasFilter("(overflow = true)");

            // Covers the opposite set from the previous index: rows with progress below zero that
            // are not in overflow, keyed by job type.
            entity.HasIndex(e => e.JobType, "partial_idx_background_jobs_overflow_progress")
                .HasFilter("((progress < 0) AND (overflow = false))");

            // Enforces the serial collection rule in the database, so at most one row per
            // serial_collection_id may have progress from 0 through 99. For example, with id 7,
            // one row at progress 50 and another at -1 can coexist. Moving the second to 0
            // violates the index until the first leaves the 0–99 band. Rows with a NULL id are
            // filtered out, so jobs outside any collection never conflict.
            entity.HasIndex(e => e.SerialCollectionId, "serial_collection_conflict")
                .IsUnique()
                .HasFilter("((progress >= 0) AND (progress < 100) AND (serial_collection_id IS NOT NULL))");

            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record.");
            entity.Property(e => e.Args)
                .HasColumnName("args")
                .HasComment("Used as a means of passing parameters about the background job." +
                    "  This information is stored in a special serialized format," +
                    " and thus is not easily readable.");
            entity.Property(e => e.AttemptsRemaining)
                .HasColumnName("attempts_remaining")
                .HasComment("Used track amount of execution attempts remaining for the job. " +
                    "Usually NULL for job that are attempted only once. " +
                    "Number greater than 0 for jobs that will be retried.");
            entity.Property(e => e.BackgrounderId)
                .HasMaxLength(255)
                .HasColumnName("backgrounder_id")
                .HasComment("Indicates which backgrounder process ran the job.");
            entity.Property(e => e.CompletedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("completed_at")
                .HasComment("When the job finished execution." +
                    " When set, this should generally agree" +
                    " with the updated_at field.");
            entity.Property(e => e.CorrelationId)
                .HasColumnName("correlation_id")
                .HasComment("The ID to correlate occurrences of the same job, which is the" +
                    " foreign key reference to the record in the respective definition" +
                    " table for subscriptions (subscriptions table) and extract-refresh" +
                    " jobs (tasks table).");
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
            // The database default of 1 means a row inserted without a finish code reads as a
            // failure until something writes 0 or 2.
            entity.Property(e => e.FinishCode)
                .HasDefaultValueSql("1")
                .HasColumnName("finish_code")
                .HasComment("Completion status for the job. Will be 0 for success," +
                    " 1 for failure, and 2 for cancelled.");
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
                .HasComment("The type of job being run. This looks a bit odd because it" +
                    " comes from a serialized symbol.");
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
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("0")
                .HasColumnName("lock_version")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this" +
                    " or mess with it, it's all handled automatically.");
            // When an insert leaves luid out, the database fills it by calling
            // generate_uuid_safer(). The result, together with site_id, must still satisfy the
            // unique index above.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid")
                .HasComment("An identifier that is unique in combination with the site_id.");
            entity.Property(e => e.Notes)
                .HasColumnName("notes")
                .HasComment("Can be used to store additional information about the running" +
                    " of the job.");
            entity.Property(e => e.Overflow)
                .HasColumnName("overflow")
                .HasComment("Represents if the job is in overflow queue or not");
            // Lower numbers run first, so 0 is the highest priority and the default of 100 is the
            // lowest. A job inserted without a priority therefore lands at the bottom.
            entity.Property(e => e.Priority)
                .HasDefaultValueSql("100")
                .HasColumnName("priority")
                .HasComment("Controls which background_jobs records are processed first." +
                    " The highest priority is 0, and the lowest is 100." +
                    " Integer values in between are also valid.");
            entity.Property(e => e.ProcessedOnWorker)
                .HasMaxLength(255)
                .HasColumnName("processed_on_worker")
                .HasComment("Identifies the machine on which the job is run.");
            // The default of -1 puts every new row into the progress < 0 filtered indexes above.
            // Reaching exactly 100 drops it from the job_type/site_id index. The 0–99 band is what
            // the serial_collection_conflict index constrains.
            entity.Property(e => e.Progress)
                .HasDefaultValueSql("'-1'::integer")
                .HasColumnName("progress")
                .HasComment("Can be used to indicate percent complete for the job," +
                    " but in most cases simply gets set to 100 when the job is" +
                    " completed.");
            entity.Property(e => e.PromotedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("promoted_at")
                .HasComment("When the job is promoted to primary queue from overflow queue." +
                    " Null for non overflow jobs");
            entity.Property(e => e.QueueId)
                .HasColumnName("queue_id")
                .HasComment("Identifier representing which virtual queue this job belongs to");
            entity.Property(e => e.RunNow)
                .HasColumnName("run_now")
                .HasComment("Indicates if the job was triggered by run now");
            entity.Property(e => e.SerialCollectionId)
                .HasColumnName("serial_collection_id")
                .HasComment("It is possible to designate a job as part of a \"serial" +
                    " collection,\" by setting its serial_collection_id. Two jobs" +
                    " with the same serial_collection_id cannot be processed" +
                    " simultaneously. Note that serial_collection_id is actually a" +
                    " foreign key to the serial_collections table. This is not a" +
                    " capability that sees much use.");
            entity.Property(e => e.SiteId)
                .HasColumnName("site_id")
                .HasComment("Links to a site, if one is relevant, otherwise it is left NULL.");
            entity.Property(e => e.StartedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("started_at")
                .HasComment("When the execution of the job was started. This is not" +
                    " generally the same as created_at, because it may take some" +
                    " time before a backgrounder \"notices\" the newly created record" +
                    " and begins to process it.");
            entity.Property(e => e.Subtitle)
                .HasMaxLength(255)
                .HasColumnName("subtitle")
                .HasComment("Can be used to provide some additional information about the job.");
            entity.Property(e => e.TaskId)
                .HasColumnName("task_id")
                .HasComment("Id of the task associated with the job. Explicitly not" +
                    " a foreign key to allow for tasks to be deleted without deleting" +
                    " related job records.");
            entity.Property(e => e.Title)
                .HasMaxLength(255)
                .HasColumnName("title")
                .HasComment("Can be used to provide some additional information about the job.");
            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at")
                .HasComment("When this record was last updated");

            // Deleting a site also deletes its background_jobs rows through
            // background_jobs_site_id_fkey. Rows whose site_id is NULL belong to no site and are
            // untouched.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.BackgroundJobs)
                .HasForeignKey(d => d.SiteId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("background_jobs_site_id_fkey");
        });

        // Runs after the entity block closes and passes the same builder on, so further
        // configuration can add to or override what is set above.
        OnModelCreatingPartial(modelBuilder);
    }

    /// <summary>
    /// A partial method with no implementing declaration is a no-op. The call above therefore does
    /// nothing unless another part of this class supplies a body, and the method must stay void
    /// with no access modifier for that to hold.
    /// </summary>
    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
