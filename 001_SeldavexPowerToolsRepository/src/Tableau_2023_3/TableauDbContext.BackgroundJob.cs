/*
 * Registers how the BackgroundJob entity maps onto the PostgreSQL background_jobs table in the EF
 * Core model. ConfigureBackgroundJob takes the ModelBuilder it is given and only records metadata:
 * the table name and comment, unique and filtered indexes, column names, types, defaults and
 * descriptions, and the required link to Site. It runs no queries itself; the mapping shapes the
 * SQL that EF Core generates for this context and the schema a migration would emit.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server;
using Seldavex.PowerTools.Server.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
	internal partial class TableauDbContext : DbContext
	{ 
		/// <summary>
		/// Each call adds configuration to the same builder, so it should run once, while the model
		/// is being created and before the model is finalised.
		/// </summary>
		private void ConfigureBackgroundJob(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<BackgroundJob>(entity =>
			{
				entity.ToTable("background_jobs");

				// HasComment is stored as model metadata and is emitted as a table comment when
				// the schema is created from this model; it does not affect queries.
				entity.HasComment("Records information about background tasks that are run by a Backgrounder process. These tasks are almost always run according to some schedule, but in a few cases they may also be triggered by some user actions.");

				// PostgreSQL treats NULLs as distinct in a unique index, so several rows with the
				// same luid and a NULL site_id do not conflict here.
				entity.HasIndex(e => new { e.Luid, e.SiteId }, "background_jobs_luid_sites_id_unique")
					.IsUnique();

				entity.HasIndex(e => e.JobType, "index_background_jobs_job_type");

				entity.HasIndex(e => e.CompletedAt, "index_background_jobs_on_completed_at");

				entity.HasIndex(e => e.CorrelationId, "index_background_jobs_on_correlation_id");

				entity.HasIndex(e => e.CreatedAt, "index_background_jobs_on_created_at");

				// Filter strings are raw SQL and refer to the snake_case column names set further
				// down, so renaming a column means editing these filters by hand. Rows stay in
				// this index while progress is negative, which includes every row still at the
				// column default of -1.
				entity.HasIndex(e => e.JobRank, "index_background_jobs_on_job_rank_partial")
					.HasFilter("(progress < 0)");

				entity.HasIndex(e => e.SiteId, "index_background_jobs_on_site_id");

				// Covers every row whose progress has not yet reached exactly 100, so rows at -1
				// and rows partway through are both indexed.
				entity.HasIndex(e => new { e.JobType, e.SiteId }, "par_idx_background_jobs_on_job_type_site_id")
					.HasFilter("(progress <> 100)");

				// The two sort orders pair up by position: args ascending, created_at descending.
				// The filter compares job_type text exactly, including the trailing newline inside
				// each literal.
				entity.HasIndex(e => new { e.Args, e.CreatedAt }, "partial_idx_background_jobs_args_created_at")
					.HasFilter("((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap\n'::text))")
					.HasSortOrder(new SortOrder[] { SortOrder.Ascending, SortOrder.Descending });

				// Only overflow rows are indexed, ordered by creation time.
				entity.HasIndex(e => e.CreatedAt, "partial_idx_background_jobs_on_created_at_overflow")
					.HasFilter("(overflow = true)");

				// A narrower form of the job_rank filter: negative progress and not in overflow.
				entity.HasIndex(e => e.JobType, "partial_idx_background_jobs_overflow_progress")
					.HasFilter("((progress < 0) AND (overflow = false))");

				// The database itself limits each serial_collection_id to one row whose progress
				// lies in [0, 100). For example, with id 7, a row at 0 and another at 50 cannot
				// both exist, so the second insert or update fails. A row at -1 can sit beside a
				// row at 40, and any number of rows at 100 can share the id.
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

				// A timestamp without time zone column stores no offset, so the DateTime values
				// written here are kept exactly as given, whatever their Kind.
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

				// Because the default is declared through HasDefaultValueSql, EF Core leaves this
				// column out of an insert when the property holds its CLR default, and the
				// database value is read back. A new row saved without a finish code therefore
				// reads as 1 until it is updated.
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

				// Only a database default is set here; nothing in this mapping marks the column as
				// a concurrency token.
				entity.Property(e => e.LockVersion)
					.HasColumnName("lock_version")
					.HasDefaultValueSql("0")
					.HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

				// The default comes from a database function, so the key value is known only after
				// the insert returns.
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

				entity.Property(e => e.Priority)
					.HasColumnName("priority")
					.HasDefaultValueSql("100")
					.HasComment("Controls which background_jobs records are processed first. The highest priority is 0, and the lowest is 100. Integer values in between are also valid.");

				entity.Property(e => e.ProcessedOnWorker)
					.HasColumnName("processed_on_worker")
					.HasMaxLength(255)
					.HasComment("Identifies the machine on which the job is run.");

				// A starting value of -1 keeps new rows inside the negative-progress filtered
				// indexes above. Setting progress to 0 or higher moves a row into the
				// serial_collection_conflict check, and setting it to 100 drops the row from
				// par_idx_background_jobs_on_job_type_site_id.
				entity.Property(e => e.Progress)
					.HasColumnName("progress")
					.HasDefaultValueSql("'-1'::integer")
					.HasComment("Can be used to indicate percent complete for the job, but in most cases simply gets set to 100 when the job is completed.");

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

				// Deleting a site removes its job rows through this foreign key; rows with a NULL
				// site_id belong to no site and are untouched. The plain site_id index above
				// serves lookups by this key.
				entity.HasOne(d => d.Site)
					.WithMany(p => p.BackgroundJobs)
					.HasForeignKey(d => d.SiteId)
					.OnDelete(DeleteBehavior.Cascade)
					.HasConstraintName("background_jobs_site_id_fkey");
			});
		}
	}
}
