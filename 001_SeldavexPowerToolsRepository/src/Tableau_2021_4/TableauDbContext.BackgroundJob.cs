/*
 * Maps the BackgroundJob entity onto the PostgreSQL table background_jobs for Entity Framework
 * Core: its indexes, column names, types, lengths, database defaults, schema comments, and a
 * cascading foreign key to Site. Everything is registered on the ModelBuilder passed to
 * ConfigureBackgroundJob in a single call, and nothing is returned. Several partial indexes filter
 * on the progress column, so they depend on the database default of -1 for progress and on
 * finished jobs reaching 100. That default and those filters must be changed together.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

// ReSharper disable RedundantDbSetInitializer
// ReSharper disable VirtualMemberCallInConstructor
#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4 {
    internal partial class TableauDbContext : DbContext {
        /// <summary>
        /// Adds every mapping rule for BackgroundJob to the given builder; the order of the calls
        /// inside the lambda does not affect the resulting model.
        /// </summary>
        private void ConfigureBackgroundJob( ModelBuilder modelBuilder ) {
            modelBuilder.Entity<BackgroundJob>( entity => {
                // Luid is unique only together with SiteId, so two sites may each hold a job with
                // the same luid; under PostgreSQL's default handling of NULL in unique indexes,
                // rows whose site_id is NULL never conflict with each other.
                entity.HasIndex( e => new { e.Luid, e.SiteId } ).IsUnique()
                    .HasDatabaseName( "background_jobs_luid_sites_id_unique" );

                entity.HasIndex( e => e.CompletedAt )
                    .HasDatabaseName( "index_background_jobs_on_completed_at" );

                entity.HasIndex( e => e.CorrelationId )
                    .HasDatabaseName( "index_background_jobs_on_correlation_id" );

                entity.HasIndex( e => e.CreatedAt )
                    .HasDatabaseName( "index_background_jobs_on_created_at" );

                // Indexes job_rank only for rows whose progress is negative, which includes every
                // row still at the default of -1, so ranking lookups over waiting jobs stay small.
                entity.HasIndex( e => e.JobRank )
                    .HasDatabaseName( "index_background_jobs_on_job_rank_partial" )
                    .HasFilter( "(progress < 0)" );

                // Rows with progress exactly 100 are left out, and so are rows where progress is
                // NULL, because NULL <> 100 is not true in SQL.
                entity.HasIndex( e => e.Progress )
                    .HasDatabaseName( "index_background_jobs_on_progress" )
                    .HasFilter( "(progress <> 100)" );

                entity.HasIndex( e => e.SiteId )
                    .HasDatabaseName( "index_background_jobs_on_site_id" );

                // The filter matches job_type under the default collation against two exact
                // literals. The C# escapes \r\n put a real carriage return and line feed inside
                // each SQL literal, and the concatenation splits one literal across two C#
                // strings. Any edit must keep those characters byte for byte, or matching rows
                // drop out of the index. HasSortOrder matches the key columns by position: JobType
                // ascending, Args ascending, CreatedAt descending.
                entity.HasIndex( e => new { e.JobType, e.Args, e.CreatedAt } )
                    .HasDatabaseName( "partial_idx_background_jobs_job_type_args_created_at" )
                    .HasFilter( "((((job_type)::text COLLATE \"default\") = '--- :sos_reconcile\r\n'::text) OR (((job_type)::text COLLATE \"default\") = '--- :sos_reap" +
                              "\r\n'::text))" )
                    .HasSortOrder(SortOrder.Ascending, SortOrder.Ascending, SortOrder.Descending);

                // Allows at most one row per serial_collection_id among jobs with progress from 0
                // to 99. For example, two rows sharing an id at progress 50 and -1 are allowed,
                // but two rows at 50 conflict. Rows waiting at -1, finished rows at 100, and rows
                // with a NULL id are never checked.
                entity.HasIndex( e => e.SerialCollectionId ).IsUnique()
                    .HasDatabaseName( "serial_collection_conflict" )
                    .HasFilter( "((progress >= 0) AND (progress < 100) AND (serial_collection_id IS NOT NULL))" );

                entity.ToTable( "background_jobs" );

                // HasComment text becomes the table or column comment in the generated schema. It
                // does not change how queries run.
                entity.HasComment(
                    "Records information about background tasks that are run by a Backgrounder process. These tasks are almost always run according to some schedule, but in a few cases they may also be triggered by some user actions." );

                entity.Property( e => e.Id ).HasColumnName( "id" ).HasComment( "Primary key for the record." );

                entity.Property( e => e.Args ).HasColumnName( "args" ).HasComment(
                    "Used as a means of passing parameters about the background job.  This information is stored in a special serialized format, and thus is not easily readable." );

                entity.Property( e => e.AttemptsRemaining ).HasColumnName( "attempts_remaining" )
                    .HasComment(
                        "Used track amount of execution attempts remaining for the job. Usually NULL for job that are attempted only once. Number greater than 0 for jobs that will be retried." );

                entity.Property( e => e.BackgrounderId ).HasColumnName( "backgrounder_id" )
                    .HasMaxLength( 255 ).HasComment( "Indicates which backgrounder process ran the job." );

                // Columns typed timestamp without time zone store no offset, so every writer and
                // reader must agree on which clock the values use.
                entity.Property( e => e.CompletedAt ).HasColumnName( "completed_at" )
                    .HasColumnType( "timestamp without time zone" ).HasComment(
                        "When the job finished execution. When set, this should generally agree with the updated_at field." );

                entity.Property( e => e.CorrelationId ).HasColumnName( "correlation_id" ).HasComment(
                    "The ID to correlate occurrences of the same job, which is the foreign key reference to the record in the respective definition table for subscriptions (subscriptions table) and extract-refresh jobs (tasks table)." );

                entity.Property( e => e.CreatedAt ).HasColumnName( "created_at" )
                    .HasColumnType( "timestamp without time zone" ).HasComment(
                        "When this record was created." );

                entity.Property( e => e.CreatedOnWorker ).HasColumnName( "created_on_worker" )
                    .HasMaxLength( 255 ).HasComment( "Identifies the machine that created this background_jobs record." );
                
                entity.Property( e => e.CreatorId ).HasColumnName( "creator_id" )
                    .HasComment( "Indicates what user id is the creator of the job" );
                
                // The database supplies 1 only when an insert leaves finish_code out. A value that
                // EF Core sends is stored as given.
                entity.Property( e => e.FinishCode ).HasColumnName( "finish_code" ).HasDefaultValueSql( "1" )
                    .HasComment(
                        "Completion status for the job. Will be 0 for success, 1 for failure, and 2 for cancelled." );

                entity.Property( e => e.JobName ).HasColumnName( "job_name" ).HasMaxLength( 255 ).HasComment(
                    "A nice readable name for this type of job." );

                entity.Property( e => e.JobRank ).HasColumnName( "job_rank" ).HasComment(
                    "Stores the calculated ranking of the job, determines the order it will be run on" );

                entity.Property( e => e.JobType ).HasColumnName( "job_type" ).HasMaxLength( 255 ).HasComment(
                    "The type of job being run. This looks a bit odd because it comes from a serialized symbol." );

                entity.Property( e => e.Language ).HasColumnName( "language" ).HasMaxLength( 255 ).HasComment(
                    "The language for the job is listed here." );

                entity.Property( e => e.Link ).HasColumnName( "link" ).HasComment(
                    "Used, for certain types of jobs, to record a relevant URL." );

                entity.Property( e => e.Locale ).HasColumnName( "locale" ).HasMaxLength( 255 ).HasComment(
                    "The locale for the job is listed here." );

                entity.Property( e => e.LockVersion ).HasColumnName( "lock_version" ).HasDefaultValueSql( "0" )
                    .HasComment(
                        "Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically." );

                // The default calls the database function generate_uuid_safer(), which must exist
                // in the target database for any insert that omits luid.
                entity.Property( e => e.Luid ).HasColumnName( "luid" ).HasDefaultValueSql( "generate_uuid_safer()" )
                    .HasComment(
                        "An identifier that is unique in combination with the site_id." );

                entity.Property( e => e.Notes ).HasColumnName( "notes" ).HasComment(
                    "Can be used to store additional information about the running of the job." );

                entity.Property( e => e.Overflow ).HasColumnName( "overflow" ).HasComment(
                    "Represents if the job is in overflow queue or not");

                // With 0 as the highest priority, the default of 100 puts new jobs last unless the
                // caller sets a lower number.
                entity.Property( e => e.Priority ).HasColumnName( "priority" ).HasDefaultValueSql( "100" )
                    .HasComment(
                        "Controls which background_jobs records are processed first. The highest priority is 0, and the lowest is 100. Integer values in between are also valid." );

                entity.Property( e => e.ProcessedOnWorker ).HasColumnName( "processed_on_worker" )
                    .HasMaxLength( 255 ).HasComment( "Identifies the machine on which the job is run." );

                // The default of -1 places a new row in the job_rank and progress partial indexes
                // above. It also keeps the row out of the serial_collection_conflict check until
                // progress is set to 0 or more.
                entity.Property( e => e.Progress ).HasColumnName( "progress" ).HasDefaultValueSql(
                        "'-1'::integer" )
                    .HasComment(
                        "Can be used to indicate percent complete for the job, but in most cases simply gets set to 100 when the job is completed." );
                
                entity.Property( e => e.PromotedAt ).HasColumnName( "promoted_at" )
                    .HasColumnType( "timestamp without time zone" ).HasComment(
                        "When the job is promoted to primary queue from overflow queue. Null for non overflow jobs" );

                entity.Property( e => e.QueueId ).HasColumnName( "queue_id" ).HasComment(
                    "Identifier representing which virtual queue this job belongs to" );

                entity.Property( e => e.RunNow ).HasColumnName( "run_now" ).HasComment(
                    "Indicates if the job was triggered by run now" );

                entity.Property( e => e.SerialCollectionId ).HasColumnName( "serial_collection_id" ).HasComment(
                    "It is possible to designate a job as part of a \"serial collection,\" by setting its serial_collection_id. Two jobs with the same serial_collection_id cannot be processed simultaneously. Note that serial_collection_id is actually a foreign key to the serial_collections table. This is not a capability that sees much use." );

                entity.Property( e => e.SiteId ).HasColumnName( "site_id" ).HasComment(
                    "Links to a site, if one is relevant, otherwise it is left NULL." );

                entity.Property( e => e.StartedAt ).HasColumnName( "started_at" )
                    .HasColumnType( "timestamp without time zone" ).HasComment(
                        "When the execution of the job was started. This is not generally the same as created_at, because it may take some time before a backgrounder \"notices\" the newly created record and begins to process it." );

                entity.Property( e => e.Subtitle ).HasColumnName( "subtitle" ).HasMaxLength( 255 ).HasComment(
                    "Can be used to provide some additional information about the job." );

                // No relationship is configured for TaskId here, so the model adds no foreign key
                // constraint for task_id.
                entity.Property( e => e.TaskId ).HasColumnName( "task_id" ).HasComment(
                    "Id of the task associated with the job. Explicitly not a foreign key to allow for tasks to be deleted without deleting related job records." );

                entity.Property( e => e.Title ).HasColumnName( "title" ).HasMaxLength( 255 ).HasComment(
                    "Can be used to provide some additional information about the job." );

                entity.Property( e => e.UpdatedAt ).HasColumnName( "updated_at" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "When this record was last updated" );

                // Deleting a Site removes its jobs, both through the database constraint and for
                // tracked entities in the context. Jobs whose SiteId is NULL have no Site and are
                // not affected.
                entity.HasOne( d => d.Site ).WithMany( p => p.BackgroundJobs ).HasForeignKey( d => d.SiteId )
                    .OnDelete( DeleteBehavior.Cascade ).HasConstraintName( "background_jobs_site_id_fkey" );
            } );
        }
    }
}
