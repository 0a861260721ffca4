/*
 * Maps two entity classes onto tables in the PostgreSQL "container_service" schema using the
 * Entity Framework Core fluent API, one configuration method per entity. Each method receives the
 * EntityTypeBuilder for its entity and sets the table name, indexes, column names, types, defaults
 * and database comments. Container content rows point to their container by the container's luid
 * rather than its numeric id, and that relationship is declared on the content side. The methods
 * only record model metadata on the builder and do not touch any rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Seldavex.PowerTools.Server;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Private holder for per-entity configuration methods, reachable only from inside the
        /// partial context class.
        /// </summary>
        [System.Serializable]
        private sealed class EntityConfigurations
        {
            /// <summary>
            /// Sets the containers table layout. Luid is indexed on its own, together with
            /// SiteLuid, and as a unique key that the content relationship below can reference.
            /// </summary>
            internal void ConfigureContainer(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Container> entity)
            {
                entity.ToTable("containers", "container_service");
                entity.HasComment("Table which stores the containers for container service");
                entity.HasIndex((Container e) => e.Luid, "containers_on_luid_idx");
                entity.HasIndex((Container e) => e.OwnerLuid, "containers_on_owner_luid_idx");
                entity.HasIndex((Container e) => e.SiteLuid, "containers_on_site_luid_idx");
                entity.HasIndex((Container e) => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique();
                entity.HasIndex((Container e) => e.Luid, "unique_luid").IsUnique();
                entity.Property((Container e) => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
                // A required column with a length limit of 12, so container type names longer than
                // 12 characters are too long for this column.
                entity.Property((Container e) => e.ContainerType).IsRequired().HasMaxLength(12)
                    .HasColumnName("container_type")
                    .HasComment("The type of container being represented by the given row");
                // The column has no time zone, so no offset is stored with the value and none
                // comes back when it is read.
                entity.Property((Container e) => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");
                // The database fills in an empty text value when an insert supplies no
                // description.
                entity.Property((Container e) => e.Description).HasColumnName("description").HasDefaultValueSql("''::text")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");
                // The database generates the luid through its own SQL function when an insert
                // leaves it out, so a new container gets an identifier without the application
                // creating one.
                entity.Property((Container e) => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");
                entity.Property((Container e) => e.Name).HasMaxLength(255).HasColumnName("name")
                    .HasComment("The name of the container.");
                entity.Property((Container e) => e.OwnerLuid).HasColumnName("owner_luid").HasComment("The owner_luid identifies the user owner that the row is indirecty associated with");
                entity.Property((Container e) => e.SiteLuid).HasColumnName("site_luid").HasComment("The site_luid identifies the site that the row is indirecty associated with");
                entity.Property((Container e) => e.StorageQuota).HasColumnName("storage_quota").HasComment("The total (maximum allowed) storage quota of the container in bytes");
                entity.Property((Container e) => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");
            }
            /// <summary>
            /// Sets the container_contents table layout, its uniqueness rules and its link to
            /// containers.
            /// </summary>
            internal void ConfigureContainerContent(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<ContainerContent> entity)
            {
                entity.ToTable("container_contents", "container_service");
                entity.HasComment("Table which stores the container contents for container service");
                // A given content type and content luid can appear only once per site, so one
                // piece of content sits in at most one container within that site.
                entity.HasIndex((ContainerContent e) => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique").IsUnique();
                // The filter limits name uniqueness to datasource rows that require it. For
                // example, two datasources named "Sales" in the same site and container conflict,
                // unless one has requires_name_uniqueness false. Rows of any other content type
                // are not checked.
                entity.HasIndex((ContainerContent e) => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx").IsUnique().HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");
                entity.HasIndex((ContainerContent e) => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");
                entity.HasIndex((ContainerContent e) => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");
                entity.Property((ContainerContent e) => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
                entity.Property((ContainerContent e) => e.ContainerLuid).HasColumnName("container_luid")
                    .HasComment("The LUID of the container");
                entity.Property((ContainerContent e) => e.ContentLuid).HasColumnName("content_luid")
                    .HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");
                entity.Property((ContainerContent e) => e.ContentType).IsRequired().HasMaxLength(12)
                    .HasColumnName("content_type")
                    .HasComment("The type of content being represented by the given row");
                entity.Property((ContainerContent e) => e.Name).IsRequired().HasMaxLength(255)
                    .HasColumnName("name")
                    .HasDefaultValueSql("''::character varying")
                    .HasComment("The name of the content");
                // Defaults to true in the database, so rows inserted without this value are
                // covered by the filtered name index above.
                entity.Property((ContainerContent e) => e.RequiresNameUniqueness).IsRequired().HasColumnName("requires_name_uniqueness").HasDefaultValueSql("true")
                    .HasComment("Whether a piece of content should have a unique name");
                entity.Property((ContainerContent e) => e.SiteLuid).HasColumnName("site_luid")
                    .HasComment("The LUID of the site");
                entity.Property((ContainerContent e) => e.SizeInBytes).HasColumnName("size_in_bytes")
                    .HasComment("The size of the content in bytes");
                // Joins on Container.Luid instead of Id. ClientSetNull makes EF set ContainerLuid
                // to null on tracked contents when their container is deleted, while the database
                // constraint itself does not cascade.
                entity.HasOne((ContainerContent d) => d.ContainerLu).WithMany((Container p) => p.ContainerContents).HasPrincipalKey((Container p) => p.Luid)
                    .HasForeignKey((ContainerContent d) => d.ContainerLuid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("container_contents_container_luid_fkey");
            }
        }
    }
}
