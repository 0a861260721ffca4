/*
 * Entity Framework Core mappings for the Container and ContainerContent entities onto the
 * container_service tables, with their indexes, column defaults and comments. Each method only
 * describes the model through the builder it receives. ContainerContent rows point at a Container
 * through the container's Luid rather than its Id.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.ValueGeneration;

#pragma warning disable 1591
namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Maps Container to container_service.containers. The HasComment texts are stored in the
        /// model and go into the schema as table and column comments.
        /// </summary>
        internal void ConfigureContainer(EntityTypeBuilder<Container> entity)
        {
            entity.ToTable("containers", "container_service");
            entity.HasComment("Table which stores the containers for container service");
            // Luid has both this plain index and the unique index further down; each one is a
            // separate database index under its own name.
            entity.HasIndex(e => e.Luid, "containers_on_luid_idx");
            entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");
            entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");
            entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique(true);
            entity.HasIndex(e => e.Luid, "unique_luid").IsUnique(true);
            entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
            entity.Property(e => e.ContainerType).IsRequired().HasMaxLength(12).HasColumnName("container_type").HasComment("The type of container being represented by the given row");
            // The column stores no time zone or offset, so timestamps are saved and read back
            // exactly as given.
            entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("The time at which this record was created.");
            entity.Property(e => e.Description).HasColumnName("description").HasDefaultValueSql("''::text").HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");
            // When an insert leaves Luid out, the database fills it from its own
            // generate_uuid_safer() function.
            entity.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment("An immutable identifier for the record.");
            entity.Property(e => e.Name).HasMaxLength(255).HasColumnName("name").HasComment("The name of the container.");
            entity.Property(e => e.OwnerLuid).HasColumnName("owner_luid").HasComment("The owner_luid identifies the user owner that the row is indirecty associated with");
            entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The site_luid identifies the site that the row is indirecty associated with");
            entity.Property(e => e.StorageQuota).HasColumnName("storage_quota").HasComment("The total (maximum allowed) storage quota of the container in bytes");
            entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment("The last time any changes were made to this record.");
        }

        /// <summary>
        /// Maps ContainerContent to container_service.container_contents. Rows point at their
        /// container through ContainerLuid, which is configured at the end of this method.
        /// </summary>
        internal void ConfigureContainerContent(EntityTypeBuilder<ContainerContent> entity)
        {
            entity.ToTable("container_contents", "container_service");
            entity.HasComment("Table which stores the container contents for container service");
            entity.HasIndex(e => new {e.ContentType, e.ContentLuid, e.SiteLuid}, "container_contents_content_type_content_luid_site_luid_unique").IsUnique(true);
            // The unique rule only covers datasource rows with requires_name_uniqueness true. Two
            // such datasources named "Sales" in the same container and site are rejected. Two
            // workbooks with that name are allowed, and so is a datasource with the flag set to
            // false.
            entity.HasIndex(e => new {e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name}, "container_contents_name_datasource_if_required_unique_idx").IsUnique(true).HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");
            entity.HasIndex(e => new {e.ContentType, e.ContentLuid}, "container_contents_on_content_type_content_luid_idx");
            entity.HasIndex(e => new {e.ContainerLuid, e.SiteLuid}, "container_luid_site_luid");
            entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
            entity.Property(e => e.ContainerLuid).HasColumnName("container_luid").HasComment("The LUID of the container");
            entity.Property(e => e.ContentLuid).HasColumnName("content_luid").HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");
            entity.Property(e => e.ContentType).IsRequired().HasMaxLength(12).HasColumnName("content_type").HasComment("The type of content being represented by the given row");
            entity.Property(e => e.Name).IsRequired().HasMaxLength(255).HasColumnName("name").HasDefaultValueSql("''::character varying").HasComment("The name of the content");
            // The database default is true, so rows inserted without this column fall under the
            // filtered unique index above.
            entity.Property(e => e.RequiresNameUniqueness).IsRequired().HasColumnName("requires_name_uniqueness").HasDefaultValueSql("true").HasComment("Whether a piece of content should have a unique name");
            entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The LUID of the site");
            entity.Property(e => e.SizeInBytes).HasColumnName("size_in_bytes").HasComment("The size of the content in bytes");
            // Luid becomes an alternate key of Container and the target of the foreign key. With
            // ClientSetNull, EF clears ContainerLuid only on tracked contents when their container
            // is deleted, and the database does not cascade the delete.
            entity.HasOne(d => d.ContainerLu).WithMany(p => p.ContainerContents).HasPrincipalKey(p => (object?)p.Luid).HasForeignKey(d => (object?)d.ContainerLuid).HasConstraintName("container_contents_container_luid_fkey").OnDelete(DeleteBehavior.ClientSetNull);
        }
    }
}
#pragma warning restore 1591
