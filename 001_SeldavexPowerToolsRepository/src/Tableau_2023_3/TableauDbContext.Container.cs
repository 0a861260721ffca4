/*
 * Maps the Container entity onto the container_service.containers table for Entity Framework Core,
 * declaring its indexes, column names and types, length limits, database-side defaults and column
 * comments.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    /// <summary>
    /// Database context for the Tableau Server repository database.
    /// </summary>
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureContainer(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Container>(entity =>
            {
                entity.ToTable("containers", "container_service");
                entity.HasComment(@"Table which stores the containers for container service");

                // Index names are given explicitly so the model refers to these exact database
                // index names; luid is covered by a plain index, a unique index and a unique
                // composite with site_luid.
                entity.HasIndex(e => e.Luid, "containers_on_luid_idx");
                entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");
                entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");
                entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique(true);
                entity.HasIndex(e => e.Luid, "unique_luid").IsUnique(true);

                entity.Property(e => e.Id).HasColumnName("id").HasComment(@"The id which uniquely identifies row in the table");
                // Required and limited to 12 characters, so Entity Framework validates and sizes
                // the column accordingly.
                entity.Property(e => e.ContainerType).IsRequired(true).HasMaxLength(12).HasColumnName("container_type").HasComment(@"The type of container being represented by the given row");
                // Stored without an offset, so values carry no time zone information.
                entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment(@"The time at which this record was created.");
                // When the property holds its CLR default on insert, EF omits it and the database
                // default SQL supplies the value.
                entity.Property(e => e.Description).HasColumnName("description").HasDefaultValueSql("''::text").HasComment(@"SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");
                // The database generates the luid through generate_uuid_safer() when EF leaves the
                // column out of an insert.
                entity.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment(@"An immutable identifier for the record.");
                entity.Property(e => e.Name).HasMaxLength(255).HasColumnName("name").HasComment(@"The name of the container.");
                entity.Property(e => e.OwnerLuid).HasColumnName("owner_luid").HasComment(@"The owner_luid identifies the user owner that the row is indirecty associated with");
                entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment(@"The site_luid identifies the site that the row is indirecty associated with");
                // Measured in bytes.
                entity.Property(e => e.StorageQuota).HasColumnName("storage_quota").HasComment(@"The total (maximum allowed) storage quota of the container in bytes");
                entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment(@"The last time any changes were made to this record.");
            });
        }
    }
}
