/*
 * Maps the ContainerContent entity onto the container_contents table in the container_service
 * schema as one part of a partial DbContext's model setup, and must be given the context's
 * ModelBuilder. It sets column names, lengths, defaults and comments, declares plain, unique and
 * filtered indexes, and links each row's ContainerLuid to a container's Luid.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureContainerContent(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.ToTable("container_contents", "container_service");

                entity.HasComment("Table which stores the container contents for container service");

                entity.HasIndex(e => new { e.ContainerLuid, e.ContentType, e.SiteLuid, e.Name }, "container_contents_container_luid_content_type_site_luid_name")
                    .IsUnique();

                // Each content LUID of a given type may appear only once per site, so one piece of
                // content cannot sit in two containers.
                entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique")
                    .IsUnique();

                // Raw SQL filter: the index covers only datasource rows whose
                // requires_name_uniqueness is true, so its text must keep matching the column
                // names set below.
                entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx")
                                    .IsUnique()
                    .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");
            
                  entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");

                entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("The id which uniquely identifies row in the table");

                entity.Property(e => e.ContainerLuid)
                    .HasColumnName("container_luid")
                    .HasComment("The LUID of the container");

                entity.Property(e => e.ContentLuid)
                    .HasColumnName("content_luid")
                    .HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");

                // Twelve characters holds the 'datasource' value (ten characters) used in the
                // filter above.
                entity.Property(e => e.ContentType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("content_type")
                    .HasComment("The type of content being represented by the given row");

                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasDefaultValueSql("''::character varying")
                    .HasColumnName("name")
                    .HasComment("The name of the content");

                // The database default is true, so a datasource row inserted without this value
                // falls under the filtered unique index.
                entity.Property(e => e.RequiresNameUniqueness)
                    .IsRequired()
                    .HasDefaultValueSql("true")
                    .HasColumnName("requires_name_uniqueness")
                    .HasComment("Whether a piece of content should have a unique name");

                entity.Property(e => e.SiteLuid)
                    .HasColumnName("site_luid")
                    .HasComment("The LUID of the site");

                // The key targets Luid, not Id, so Luid serves as an alternate key. ClientSetNull
                // nulls ContainerLuid only on contents the context tracks when their container is
                // deleted; the database adds no cascade.
                entity.HasOne(d => d.ContainerLu)
                    .WithMany(p => p.ContainerContents)
                    .HasForeignKey(d => d.ContainerLuid)
                    .HasPrincipalKey(p => p.Luid)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("container_contents_container_luid_fkey");
            });
        }
    }
}
