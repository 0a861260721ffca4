/*
 * Maps the ContainerContent entity onto the container_contents table in the container_service
 * schema, setting its columns, comments, defaults, indexes and its link to a container.
 * ConfigureContainerContent takes the ModelBuilder and registers all of this in a single Entity
 * call, so it must run while the model is being built.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureContainerContent(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.ToTable("container_contents", "container_service");

                entity.HasComment("Table which stores the container contents for container service");

                // Unique index so that a content item of a given type is recorded at most once per
                // site.
                entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique")
                    .IsUnique();

                // Names must be unique within a container and site only for rows whose
                // content_type is 'datasource' and whose requires_name_uniqueness is true. Rows of
                // any other type may share a name, and so may datasources with the flag false.
                entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx")
                    .IsUnique()
                    .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");

                entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");

                entity.HasIndex(e => e.SiteLuid, "container_contents_site_luid_index");

                entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");

                entity.Property(e => e.Id).HasColumnName("id")
                    .HasComment("The id which uniquely identifies row in the table");

                entity.Property(e => e.ContainerLuid).HasColumnName("container_luid")
                    .HasComment("The LUID of the container");

                entity.Property(e => e.ContentLuid).HasColumnName("content_luid")
                    .HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");

                // The column holds at most 12 characters, which fits 'datasource' (10) as used in
                // the filter above.
                entity.Property(e => e.ContentType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("content_type")
                    .HasComment("The type of content being represented by the given row");

                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasDefaultValueSql("''::character varying")
                    .HasComment("The name of the content");

                // Defaults to true in the database, so new datasource rows fall under the filtered
                // name index.
                entity.Property(e => e.RequiresNameUniqueness)
                    .IsRequired()
                    .HasColumnName("requires_name_uniqueness")
                    .HasDefaultValueSql("true")
                    .HasComment("Whether a piece of content should have a unique name");

                entity.Property(e => e.SiteLuid).HasColumnName("site_luid")
                    .HasComment("The LUID of the site");

                entity.Property(e => e.SizeInBytes).HasColumnName("size_in_bytes")
                    .HasComment("The size of the content in bytes");

                // The foreign key points at the container's Luid rather than its primary key. With
                // ClientSetNull, deleting a container clears ContainerLuid only on contents the
                // context is tracking; the database itself does not cascade.
                entity.HasOne(d => d.ContainerLu)
                    .WithMany(p => p.ContainerContents)
                    .HasPrincipalKey(p => p.Luid)
                    .HasForeignKey(d => d.ContainerLuid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("container_contents_container_luid_fkey");
            });
        }
    }
}
