/*
 * Maps the Container and ContainerContent entities onto PostgreSQL tables in the container_service
 * schema, setting their column names, database comments, defaults and indexes. It also links each
 * content row to its container through the container's Luid rather than its Id. The method takes
 * the ModelBuilder it is given and is meant to run while the context's model is being built.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureContainerAndContainerContent(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Container> (entity =>
            {
                entity.ToTable("containers", "container_service");
                entity.HasComment("Table which stores the containers for container service");

                entity.HasIndex(e => e.Luid, "containers_on_luid_idx");

                entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");

                entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");

                // Together with the unique index on Luid alone, this means a container's Luid
                // cannot repeat, whether or not the site differs.
                entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid")
                    .IsUnique();

                entity.HasIndex(e => e.Luid, "unique_luid")
                    .IsUnique();

                entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");

                // The length limit of 12 applies to the stored type text, so a longer value is
                // rejected by the database column.
                entity.Property(e => e.ContainerType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("container_type")
                    .HasComment("The type of container being represented by the given row");

                // The column stores no offset, so the time is kept exactly as written, with no
                // conversion between zones.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");

                // An insert that omits the description gets an empty text value from the database
                // rather than null.
                entity.Property(e => e.Description)
                    .HasDefaultValueSql("''::text")
                    .HasColumnName("description")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");

                // The database function fills luid when an insert leaves it out; EF reads the
                // generated value back after saving.
                entity.Property(e => e.Luid).HasDefaultValueSql("generate_uuid_safer()")
                    .HasColumnName("luid").HasComment("An immutable identifier for the record.");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the container.");

                entity.Property(e => e.OwnerLuid).HasColumnName("owner_luid").HasComment("The owner_luid identifies the user owner that the row is indirecty associated with");

                entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The site_luid identifies the site that the row is indirecty associated with");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");

            });

            modelBuilder.Entity<ContainerContent> (entity =>
            {
                entity.ToTable("container_contents", "container_service");
                entity.HasComment("Table which stores the container contents for container service");

                // Within one container and site, two contents of the same type cannot share a
                // name, but the same name with a different content type is allowed.
                entity.HasIndex(e => new { e.ContainerLuid, e.ContentType, e.SiteLuid, e.Name }, "container_contents_container_luid_content_type_site_luid_name")
                    .IsUnique();

                // A given content, identified by type and Luid, can appear only once per site, so
                // it sits in at most one container on that site.
                entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique")
                    .IsUnique();

                entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");

                entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");

                entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");

                entity.Property(e => e.ContainerLuid).HasColumnName("container_luid").HasComment("The LUID of the container");

                entity.Property(e => e.ContentLuid).HasColumnName("content_luid").HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");

                entity.Property(e => e.ContentType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("content_type")
                    .HasComment("The type of content being represented by the given row");

                // Because of the empty default, a row inserted without a name gets an empty
                // string, which still satisfies the required rule.
                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasDefaultValueSql("''::character varying")
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name of the content");

                entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The LUID of the site");

                // The relationship targets Container.Luid as an alternate key, so ContainerLuid
                // holds a container's Luid, not its Id. With ClientSetNull, deleting a tracked
                // container makes EF set ContainerLuid to null on tracked contents; the database
                // itself does not cascade the delete.
                entity.HasOne(d => d.ContainerLu)
                    .WithMany(p => p.ContainerContents)
                    .HasPrincipalKey(p => p.Luid)
                    .HasForeignKey(d => d.ContainerLuid)
                    .HasConstraintName("container_contents_container_luid_fkey")
                    .OnDelete(DeleteBehavior.ClientSetNull);

            });
        }
    }
}
