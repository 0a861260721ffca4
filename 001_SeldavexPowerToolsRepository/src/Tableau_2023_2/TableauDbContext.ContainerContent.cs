/*
 * Maps the ContainerContent entity to the container_service.container_contents table in the Entity
 * Framework Core model. It sets the columns and their defaults, unique and lookup indexes, and the
 * link from each row to its parent container by LUID.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    using Microsoft.EntityFrameworkCore;
    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Server;
        
    internal partial class TableauDbContext : DbContext
    {
        
        /// <summary>
        /// Only adds configuration to the given builder, so it takes effect only if it runs while
        /// the context's model is being built.
        /// </summary>
        private void ConfigureContainerContent(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ContainerContent>(entity =>
            {
                entity.ToTable("container_contents", "container_service");

                entity.HasComment("Table which stores the container contents for container service");

                // Lets a given content type and LUID appear at most once per site, so the same
                // content cannot sit in two containers of one site.
                entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique")
                    .IsUnique();

                // This PostgreSQL filter limits the rule to datasources whose flag is true. Two
                // datasources named "Sales" in one container of a site collide. Two workbooks with
                // that name do not, and neither does a datasource with the flag false.
                entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx")
                    .IsUnique()
                    .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");

                // Non-unique index that serves lookups by type and LUID without a site.
                entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");

                entity.HasIndex(e => e.SiteLuid, "container_contents_site_luid_index");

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

                // 'datasource', which the filtered index compares against, is 10 characters and
                // fits within 12.
                entity.Property(e => e.ContentType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasComment("The type of content being represented by the given row")
                    .HasColumnName("content_type");

                // The database fills an empty string when an insert omits the name, which
                // satisfies the NOT NULL rule.
                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasDefaultValueSql("''::character varying")
                    .HasComment("The name of the content")
                    .HasColumnName("name");

                // With a default of true, rows inserted without this flag fall under the filtered
                // unique index.
                entity.Property(e => e.RequiresNameUniqueness)
                    .IsRequired()
                    .HasDefaultValueSql("true")
                    .HasComment("Whether a piece of content should have a unique name")
                    .HasColumnName("requires_name_uniqueness");

                entity.Property(e => e.SiteLuid)
                    .HasComment("The LUID of the site")
                    .HasColumnName("site_luid");

                entity.Property(e => e.SizeInBytes)
                    .HasComment("The size of the content in bytes")
                    .HasColumnName("size_in_bytes");

                // Joins on the container's Luid alternate key, not its Id. With ClientSetNull, EF
                // nulls ContainerLuid only on loaded contents, and the database constraint takes
                // no action itself.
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
