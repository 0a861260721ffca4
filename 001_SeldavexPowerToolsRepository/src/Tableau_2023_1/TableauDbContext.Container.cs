/*
 * Maps the Container entity to the "containers" table in the "container_service" schema for EF
 * Core, setting its table and column comments, names, indexes, lengths, column types and
 * database-side defaults. This private static method only applies fluent configuration to the
 * builder it receives and keeps no state.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1 {
    internal partial class TableauDbContext : DbContext
    {
        private static void ConfigureContainer(EntityTypeBuilder<Container> entity)
        {
            entity.ToTable("containers"
                        , "container_service"
                        )
                .HasComment("Table which stores the containers for container service");

            entity.HasIndex(e => e.Luid
            , "containers_on_luid_idx");

            entity.HasIndex(e => e.OwnerLuid
            , "containers_on_owner_luid_idx");

            entity.HasIndex(e => e.SiteLuid
            , "containers_on_site_luid_idx");

            // Luid is indexed three ways under separate names: a plain index, this composite
            // unique index paired with SiteLuid, and the single-column unique index below.
            entity.HasIndex(e => new {
                e.Luid,
            e.SiteLuid,
            }, "containers_unique_luid_site_luid")
            .IsUnique();

            entity.HasIndex(e => e.Luid
            , "unique_luid")
            .IsUnique();

            entity.Property(e => e.Id).HasColumnName("id")
                .HasComment("The id which uniquely identifies row in the table");

            // IsRequired makes the column non-nullable, and HasMaxLength(12) sets the column size,
            // so a longer type string is rejected by the database when saving.
            entity.Property(e => e.ContainerType).IsRequired().HasMaxLength(12)
                .HasColumnName("container_type")
                .HasComment("The type of container being represented by the given row");

            // This column type keeps no time zone offset, so timestamps are stored exactly as the
            // values are given.
            entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at")
                .HasComment("The time at which this record was created.");

            entity.Property(e => e.Description).HasDefaultValueSql("''::text").HasColumnName("description")
                .HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");

            // The default comes from the generate_uuid_safer() database function, so an insert
            // that sends no Luid gets one generated by the database.
            entity.Property(e => e.Luid).HasDefaultValueSql("generate_uuid_safer()").HasColumnName("luid")
                .HasComment("An immutable identifier for the record.");

            entity.Property(e => e.Name).HasMaxLength(255).HasColumnName("name")
                .HasComment("The name of the container.");

            entity.Property(e => e.OwnerLuid).HasColumnName("owner_luid")
                .HasComment("The owner_luid identifies the user owner that the row is indirecty associated with");

            entity.Property(e => e.SiteLuid).HasColumnName("site_luid")
                .HasComment("The site_luid identifies the site that the row is indirecty associated with");

            entity.Property(e => e.StorageQuota).HasColumnName("storage_quota")
                .HasComment("The total (maximum allowed) storage quota of the container in bytes");

            entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at")
                .HasComment("The last time any changes were made to this record.");

        }
    }
}
