/*
 * Maps the Container and ContainerContent entities onto PostgreSQL tables in the container_service
 * schema through EF Core's fluent API, setting column names, types, lengths, defaults, database
 * comments and indexes. The method takes the ModelBuilder being built for this context and only
 * records configuration, returning nothing. Contents link to containers by the container's Luid
 * rather than its numeric Id, so the uniqueness of containers.luid is what the relationship at the
 * end rests on.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4;

internal partial class TableauDbContext : DbContext
{
    ///<inheritdoc/>
    private void ConfigureContainerAndContainerContent(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Container>(entity =>
        {
            entity.ToTable("containers", "container_service");

            entity.HasComment("Table which stores the containers for container service");

            entity.HasIndex(e => e.Luid, "containers_on_luid_idx");

            entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");

            entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");

            entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique();

            // Uniqueness of luid on its own is what lets the relationship below use Luid as the
            // principal key for ContainerContent rows.
            entity.HasIndex(e => e.Luid, "unique_luid").IsUnique();

            entity.Property(e => e.Id)
                .HasComment("The id which uniquely identifies row in the table")
                .HasColumnName("id");
            // The type string is capped at 12 characters, so any new container type name longer
            // than that will be rejected by the column.
            entity.Property(e => e.ContainerType)
                .IsRequired()
                .HasMaxLength(12)
                .HasComment("The type of container being represented by the given row")
                .HasColumnName("container_type");
            entity.Property(e => e.CreatedAt)
                .HasComment("The time at which this record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");
            entity.Property(e => e.Description)
                .HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.")
                .HasDefaultValueSql("''::text")
                .HasColumnName("description");
            // Because a database-side default is declared, EF treats Luid as generated on add:
            // when the entity's value is the CLR default, EF leaves it out of the INSERT and reads
            // back the value the database function produced.
            entity.Property(e => e.Luid)
                .HasComment("An immutable identifier for the record.")
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid");
            entity.Property(e => e.Name)
                .HasComment("The name of the container.")
                .HasMaxLength(255)
                .HasColumnName("name");
            entity.Property(e => e.OwnerLuid)
                .HasComment("The owner_luid identifies the user owner that the row is indirecty associated with")
                .HasColumnName("owner_luid");
            entity.Property(e => e.SiteLuid)
                .HasComment("The site_luid identifies the site that the row is indirecty associated with")
                .HasColumnName("site_luid");
            entity.Property(e => e.StorageQuota)
                .HasComment("The total (maximum allowed) storage quota of the container in bytes")
                .HasColumnName("storage_quota");
            entity.Property(e => e.UpdatedAt)
                .HasComment("The last time any changes were made to this record.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");
        });
        modelBuilder.Entity<ContainerContent>(entity =>
        {
            entity.ToTable("container_contents", "container_service");

            entity.HasComment("Table which stores the container contents for container service");

            // Including ContentType and SiteLuid in the key means one piece of content, identified
            // by type plus LUID, can belong to at most one container row within a site.
            entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique").IsUnique();

            // The filter limits this constraint to datasource rows whose requires_name_uniqueness
            // is true. For example, two datasources both named Sales in the same container and
            // site conflict only if both carry the flag. Other content types and unflagged
            // datasources are not constrained by name at all.
            entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx")
                .IsUnique()
                .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");

            entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");

            entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");

            entity.Property(e => e.Id)
                .HasComment("The id which uniquely identifies row in the table")
                .HasColumnName("id");
            entity.Property(e => e.ContainerLuid)
                .HasComment("The LUID of the container")
                .HasColumnName("container_luid");
            entity.Property(e => e.ContentLuid)
                .HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with")
                .HasColumnName("content_luid");
            entity.Property(e => e.ContentType)
                .IsRequired()
                .HasMaxLength(12)
                .HasComment("The type of content being represented by the given row")
                .HasColumnName("content_type");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(255)
                .HasComment("The name of the content")
                .HasDefaultValueSql("''::character varying")
                .HasColumnName("name");
            // The database default of true puts newly inserted rows under the filtered name index
            // unless a false value actually reaches the database.
            entity.Property(e => e.RequiresNameUniqueness)
                .IsRequired()
                .HasComment("Whether a piece of content should have a unique name")
                .HasDefaultValueSql("true")
                .HasColumnName("requires_name_uniqueness");
            entity.Property(e => e.SiteLuid)
                .HasComment("The LUID of the site")
                .HasColumnName("site_luid");
            entity.Property(e => e.SizeInBytes)
                .HasComment("The size of the content in bytes")
                .HasColumnName("size_in_bytes");

            // The foreign key targets Container.Luid instead of Id. ClientSetNull makes EF null
            // out ContainerLuid only on contents it is tracking when a container is deleted. The
            // database constraint gets no delete action, so deleting a container that still has
            // untracked contents is refused by the database.
            entity.HasOne(d => d.ContainerLu).WithMany(p => p.ContainerContents)
                .HasPrincipalKey(p => p.Luid)
                .HasForeignKey(d => d.ContainerLuid)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("container_contents_container_luid_fkey");
        });
    }
}
