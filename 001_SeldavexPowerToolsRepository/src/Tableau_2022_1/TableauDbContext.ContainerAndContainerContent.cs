/*
 * Maps the container service's two tables onto the Container and ContainerContent entities, as
 * part of the partial TableauDbContext. Each static method receives an EntityTypeBuilder and sets
 * the table, schema, indexes, column names, lengths, defaults and database comments for one
 * entity. The two entities are linked through the container's Luid rather than its Id, so the
 * second method's relationship depends on the Luid key set up in the first.
 */
#nullable disable

using Microsoft.EntityFrameworkCore;

#pragma warning disable RCS1201, SA1623, SA1643, SA1649

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>Configures the 'containers' entity (container_service.containers table).</summary>
        /// <param name="entity">Database entity 'containers'.</param>
        private static void ConfigureContainer(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Container> entity)
        {
            // Both tables live in the container_service schema, not the default schema.
            entity.ToTable("containers", "container_service");
            entity.HasComment("Table which stores the containers for container service");
            entity.HasIndex(e => e.Luid, "containers_on_luid_idx");
            entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");
            entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");
            // Because Luid alone is also unique (next line), each Luid and site pair is unique as
            // well; this index records that rule under its own name.
            entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique();
            entity.HasIndex(e => e.Luid, "unique_luid").IsUnique();
            entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
            // IsRequired and a length of 12 map to a non-null column holding at most 12
            // characters.
            entity.Property(e => e.ContainerType).IsRequired().HasMaxLength(12).HasColumnName("container_type").HasComment("The type of container being represented by the given row");
            // The timestamp is stored without any offset, so the stored value carries no time zone
            // information.
            entity.Property(e => e.CreatedAt).HasColumnName("created_at").HasColumnType("timestamp without time zone").HasComment("The time at which this record was created.");
            entity.Property(e => e.Description).HasDefaultValueSql("''::text").HasColumnName("description").HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");
            // The database fills Luid through the generate_uuid_safer() SQL function when an
            // insert leaves it out.
            entity.Property(e => e.Luid).HasDefaultValueSql("generate_uuid_safer()").HasColumnName("luid").HasComment("An immutable identifier for the record.");
            entity.Property(e => e.Name).HasMaxLength(255).HasColumnName("name").HasComment("The name of the container.");
            entity.Property(e => e.OwnerLuid).HasColumnName("owner_luid").HasComment("The owner_luid identifies the user owner that the row is indirecty associated with");
            entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The site_luid identifies the site that the row is indirecty associated with");
            entity.Property(e => e.StorageQuota).HasColumnName("storage_quota").HasComment("The total (maximum allowed) storage quota of the container in bytes");
            entity.Property(e => e.UpdatedAt).HasColumnName("updated_at").HasColumnType("timestamp without time zone").HasComment("The last time any changes were made to this record.");
        }

        /// <summary>Configures the 'container_contents' entity (container_service.container_contents table).</summary>
        /// <param name="entity">Database entity 'container_contents'.</param>
        private static void ConfigureContainerContent(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<ContainerContent> entity)
        {
            entity.ToTable("container_contents", "container_service");
            entity.HasComment("Table which stores the container contents for container service");
            // A content item, identified by its type and Luid, can be listed only once per site.
            entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique").IsUnique();
            // The filter narrows name uniqueness to datasource rows that have
            // requires_name_uniqueness set. For example, two datasources named "Sales" in the same
            // container and site clash if both require uniqueness, while two workbooks with that
            // name do not.
            entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx").IsUnique().HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");
            entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");
            entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");
            entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
            entity.Property(e => e.ContainerLuid).HasColumnName("container_luid").HasComment("The LUID of the container");
            entity.Property(e => e.ContentLuid).HasColumnName("content_luid").HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");
            entity.Property(e => e.ContentType).IsRequired().HasMaxLength(12).HasColumnName("content_type").HasComment("The type of content being represented by the given row");
            entity.Property(e => e.Name).IsRequired().HasMaxLength(255).HasDefaultValueSql("''::character varying").HasColumnName("name").HasComment("The name of the content");
            // The database default of true applies when an insert leaves this column out.
            entity.Property(e => e.RequiresNameUniqueness).IsRequired().HasDefaultValueSql("true").HasColumnName("requires_name_uniqueness").HasComment("Whether a piece of content should have a unique name");
            entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The LUID of the site");
            entity.Property(e => e.SizeInBytes).HasColumnName("size_in_bytes").HasComment("The size of the content in bytes");

            // Contents point to their container by Luid, which is the principal key here, and not
            // by Id. With ClientSetNull, deleting a container clears ContainerLuid only on
            // contents the context is tracking; the database constraint is given no delete action
            // here.
            entity.HasOne(d => d.ContainerLu).WithMany(p => p.ContainerContents)
                .HasPrincipalKey(p => p.Luid)
                .HasForeignKey(d => d.ContainerLuid)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("container_contents_container_luid_fkey");
        }
    }
}
