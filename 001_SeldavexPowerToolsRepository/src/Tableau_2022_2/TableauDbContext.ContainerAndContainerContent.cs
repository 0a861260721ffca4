#pragma warning disable CS1591, CS0108, CS1573, CS3021, CS8019, CS8618, CS8603, CS8604, CS8620

using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    using System.Linq.Expressions;

    /// <summary>
    /// A class which represents the TableauDbContext
    /// </summary>
    internal partial class TableauDbContext : Microsoft.EntityFrameworkCore.DbContext
    {
        
        private void ConfigureContainerAndContainerContent(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Seldavex.PowerTools.Repository.Tableau_2022_2.Container>(entity =>
            {
                entity.ToTable("containers", "container_service");

                entity.HasComment(@"Table which stores the containers for container service");

                entity.HasIndex(e => e.Luid)
                    .HasDatabaseName("containers_on_luid_idx");

                entity.HasIndex(e => e.OwnerLuid)
                    .HasDatabaseName("containers_on_owner_luid_idx");

                entity.HasIndex(e => e.SiteLuid)
                    .HasDatabaseName("containers_on_site_luid_idx");

                entity.HasIndex(e => new { e.Luid, e.SiteLuid })
                    .HasDatabaseName("containers_unique_luid_site_luid")
                    .IsUnique();

                entity.HasIndex(e => e.Luid)
                    .HasDatabaseName("unique_luid")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment(@"The id which uniquely identifies row in the table");

                entity.Property(e => e.ContainerType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("container_type")
                    .HasComment(@"The type of container being represented by the given row");

                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment(@"The time at which this record was created.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasDefaultValueSql("''::text")
                    .HasComment(@"SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");

                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment(@"An immutable identifier for the record.");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment(@"The name of the container.");

                entity.Property(e => e.OwnerLuid)
                    .HasColumnName("owner_luid")
                    .HasComment(@"The owner_luid identifies the user owner that the row is indirecty associated with");

                entity.Property(e => e.SiteLuid)
                    .HasColumnName("site_luid")
                    .HasComment(@"The site_luid identifies the site that the row is indirecty associated with");

                entity.Property(e => e.StorageQuota)
                    .HasColumnName("storage_quota")
                    .HasComment(@"The total (maximum allowed) storage quota of the container in bytes");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment(@"The last time any changes were made to this record.");
            });
            
            modelBuilder.Entity<Seldavex.PowerTools.Repository.Tableau_2022_2.ContainerContent>(entity =>
            {
                entity.ToTable("container_contents", "container_service");

                entity.HasComment(@"Table which stores the container contents for container service");

                entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid })
                    .HasDatabaseName("container_contents_content_type_content_luid_site_luid_unique")
                    .IsUnique();

                entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name })
                    .HasDatabaseName("container_contents_name_datasource_if_required_unique_idx")
                    .IsUnique()
                    .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");

                entity.HasIndex(e => new { e.ContentType, e.ContentLuid })
                    .HasDatabaseName("container_contents_on_content_type_content_luid_idx");

                entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid })
                    .HasDatabaseName("container_luid_site_luid");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment(@"The id which uniquely identifies row in the table");

                entity.Property(e => e.ContainerLuid)
                    .HasColumnName("container_luid")
                    .HasComment(@"The LUID of the container");

                entity.Property(e => e.ContentLuid)
                    .HasColumnName("content_luid")
                    .HasComment(@"The content_luid identifies the content from a monolith that the row is indirecty associated with");

                entity.Property(e => e.ContentType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("content_type")
                    .HasComment(@"The type of content being represented by the given row");

                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasDefaultValueSql("''::character varying")
                    .HasComment(@"The name of the content");

                entity.Property(e => e.RequiresNameUniqueness)
                    .IsRequired()
                    .HasColumnName("requires_name_uniqueness")
                    .HasDefaultValueSql("true")
                    .HasComment(@"Whether a piece of content should have a unique name");

                entity.Property(e => e.SiteLuid)
                    .HasColumnName("site_luid")
                    .HasComment(@"The LUID of the site");

                entity.Property(e => e.SizeInBytes)
                    .HasColumnName("size_in_bytes")
                    .HasComment(@"The size of the content in bytes");

                entity.HasOne(d => d.ContainerLu)
                    .WithMany(p => p.ContainerContents)
                    .HasPrincipalKey(p => p.Luid)
                    .HasForeignKey(d => d.ContainerLuid)
                    .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                    .HasConstraintName("container_contents_container_luid_fkey");
            });
        }
    }
}
#pragma warning restore CS1591, CS0108, CS1573, CS3021, CS8019, CS8618, CS8603, CS8604, CS8620
