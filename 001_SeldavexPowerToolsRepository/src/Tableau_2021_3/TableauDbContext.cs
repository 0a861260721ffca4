/*
 * Maps Tableau repository entities onto PostgreSQL tables for Entity Framework Core.
 * OnModelCreating passes one ModelBuilder through a series of configuration calls, each covering
 * one entity or a related group. The container group places both of its tables in the
 * container_service schema and links each content row to its container through the container's
 * luid rather than its numeric id.
 */
using Microsoft.EntityFrameworkCore;

using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        public TableauDbContext()
        {
        }

        public TableauDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// The generic options overload is the one dependency-injection registration through
        /// AddDbContext&lt;TableauDbContext&gt; supplies.
        /// </summary>
        public TableauDbContext(DbContextOptions<TableauDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            ConfigureHistoricalEvent(modelBuilder);
            ConfigureSchedule(modelBuilder);
            ConfigureSystemUser(modelBuilder);
            // This Entity<T>(Action) form hands an EntityTypeBuilder<T> straight to the named
            // method, unlike the neighbouring calls, which receive the whole ModelBuilder.
            modelBuilder.Entity<User>(ConfigureUser);
            modelBuilder.Entity<BackgroundJob>(ConfigureBackgroundJob);
            ConfigureDatasource(modelBuilder);
            ConfigureHistScheduleAndHistTask(modelBuilder);
            ConfigureProject(modelBuilder);
            ConfigureSite(modelBuilder);
            ConfigureTask(modelBuilder);
            ConfigureView(modelBuilder);
            modelBuilder.Entity<Workbook>(ConfigureWorkbook);
            ConfigureDomainAndExtract(modelBuilder);
            ConfigureContainerAndContainerContent(modelBuilder);
        }

        private void ConfigureContainerAndContainerContent(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Container>(entity =>
            {
                entity.ToTable("containers", "container_service");

                entity.HasComment("Table which stores the containers for container service");

                // Luid carries this plain index and also the unique index further down, each under
                // its own database name, so both names belong to the mapped schema.
                entity.HasIndex(e => e.Luid)
                    .HasDatabaseName("containers_on_luid_idx");

                entity.HasIndex(e => e.OwnerLuid)
                    .HasDatabaseName("containers_on_owner_luid_idx");

                entity.HasIndex(e => e.SiteLuid)
                    .HasDatabaseName("containers_on_site_luid_idx");

                entity.HasIndex(e => new { e.Luid, e.SiteLuid })
                    .IsUnique()
                    .HasDatabaseName("containers_unique_luid_site_luid");

                entity.HasIndex(e => e.Luid)
                    .IsUnique()
                    .HasDatabaseName("unique_luid");

                entity.Property(e => e.Id).HasComment("The id which uniquely identifies row in the table").HasColumnName("id");

                // A length of 12 caps container_type at 12 characters; longer values are rejected
                // by the column.
                entity.Property(e => e.ContainerType).IsRequired().HasComment("The type of container being represented by the given row").HasColumnName("container_type").HasMaxLength(12);

                // The column stores no offset, so every writer and reader has to agree on which
                // time zone the values are in.
                entity.Property(e => e.CreatedAt).HasComment("The time at which this record was created.").HasColumnName("created_at").HasColumnType("timestamp without time zone");

                entity.Property(e => e.Description).HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.").HasColumnName("description").HasDefaultValueSql("''::text");

                // The database fills luid from generate_uuid_safer() when an insert leaves it out,
                // so a new row gets its immutable identifier without the caller supplying one.
                entity.Property(e => e.Luid).HasComment("An immutable identifier for the record.").HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()");

                entity.Property(e => e.Name).HasComment("The name of the container.").HasColumnName("name").HasMaxLength(255);

                entity.Property(e => e.OwnerLuid).HasComment("The owner_luid identifies the user owner that the row is indirecty associated with").HasColumnName("owner_luid");

                entity.Property(e => e.SiteLuid).HasComment("The site_luid identifies the site that the row is indirecty associated with").HasColumnName("site_luid");

                entity.Property(e => e.StorageQuota).HasComment("The total (maximum allowed) storage quota of the container in bytes").HasColumnName("storage_quota");

                entity.Property(e => e.UpdatedAt).HasComment("The last time any changes were made to this record.").HasColumnName("updated_at").HasColumnType("timestamp without time zone");
            });

            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.ToTable("container_contents", "container_service");

                entity.HasComment("Table which stores the container contents for container service");

                // Each piece of content, identified by type and luid, can appear at most once per
                // site, so within a site it sits in a single container.
                entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid })
                    .IsUnique()
                    .HasDatabaseName("container_contents_content_type_content_luid_site_luid_unique");

                // The filter limits name uniqueness to datasource rows that require it. For
                // example, two datasources named "Sales" in one container and site clash if both
                // have requires_name_uniqueness true. A workbook and a datasource of the same name
                // never clash, and neither do two datasources where one flag is false.
                entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name })
                    .IsUnique()
                    .HasDatabaseName("container_contents_name_datasource_if_required_unique_idx")
                    .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");

                entity.HasIndex(e => new { e.ContentType, e.ContentLuid })
                    .HasDatabaseName("container_contents_on_content_type_content_luid_idx");

                entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid })
                    .HasDatabaseName("container_luid_site_luid");

                // Identity by default lets the database generate the id while still accepting an
                // explicit value on insert.
                entity.Property(e => e.Id).UseIdentityByDefaultColumn().HasComment("The id which uniquely identifies row in the table").HasColumnName("id");

                entity.Property(e => e.ContainerLuid).IsRequired().HasComment("The LUID of the container").HasColumnName("container_luid");

                entity.Property(e => e.ContentLuid).HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with").HasColumnName("content_luid");

                entity.Property(e => e.ContentType).IsRequired().HasComment("The type of content being represented by the given row").HasColumnName("content_type").HasMaxLength(12);

                entity.Property(e => e.Name).IsRequired().HasComment("The name of the content").HasColumnName("name").HasDefaultValueSql("''::character varying").HasMaxLength(255);

                // Defaulting to true means rows inserted without this flag fall under the filtered
                // unique name index above.
                entity.Property(e => e.RequiresNameUniqueness).IsRequired().HasComment("Whether a piece of content should have a unique name").HasColumnName("requires_name_uniqueness").HasDefaultValueSql("true");

                entity.Property(e => e.SiteLuid).IsRequired().HasComment("The LUID of the site").HasColumnName("site_luid");

                entity.Property(e => e.SizeInBytes).HasComment("The size of the content in bytes").HasColumnName("size_in_bytes");

                // Using Luid as the principal key makes it an alternate key that the foreign key
                // targets. ClientSetNull creates the database constraint without cascade, so
                // deleting a container affects content rows only through EF Core's handling of
                // entities it is tracking.
                entity.HasOne(d => d.ContainerLu).WithMany(p => p.ContainerContents)
                    .HasPrincipalKey(p => p.Luid)
                    .HasForeignKey(d => d.ContainerLuid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("container_contents_container_luid_fkey");
            });
    }
}
}
