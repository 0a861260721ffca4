/*
 * Maps the Container entity onto the container_service.containers PostgreSQL table through the EF
 * Core fluent API, using the ModelBuilder passed to ConfigureContainer. It sets the table and
 * column names, database comments, indexes, length limits and SQL defaults so that the model
 * matches the existing schema.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2;

internal partial class TableauDbContext : DbContext
{
    private void ConfigureContainer(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Container>(entity =>
        {
            entity.ToTable("containers", "container_service");

            entity.HasComment("Table which stores the containers for container service");

            // EF Core uses these index names as the database names in migrations, so they must
            // match the names in the schema.
            entity.HasIndex(e => e.Luid, "containers_on_luid_idx");

            entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");

            entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");

            // Together with the unique index below, a row that reuses an existing Luid is rejected
            // even when its SiteLuid is different.
            entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique();

            entity.HasIndex(e => e.Luid, "unique_luid").IsUnique();

            entity.Property(e => e.Id)
                .HasComment("The id which uniquely identifies row in the table")
                .HasColumnName("id");
            // The column is non-null and capped at 12 characters, so the database column rejects a
            // 13-character type value.
            entity.Property(e => e.ContainerType)
                .IsRequired()
                .HasMaxLength(12)
                .HasComment("The type of container being represented by the given row")
                .HasColumnName("container_type");
            // The column stores no offset, so the time zone of a written value is not kept.
            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasComment("The time at which this record was created.")
                .HasColumnName("created_at");
            // When an insert leaves this value at its CLR default, EF Core omits the column and
            // PostgreSQL fills in an empty text.
            entity.Property(e => e.Description)
                .HasDefaultValueSql("''::text")
                .HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.")
                .HasColumnName("description");
            // In the same way, a Luid left at its CLR default is generated on insert by the
            // database function.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasComment("An immutable identifier for the record.")
                .HasColumnName("luid");
            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasComment("The name of the container.")
                .HasColumnName("name");
            entity.Property(e => e.OwnerLuid)
                .HasComment("The owner_luid identifies the user owner that the row is indirecty associated with")
                .HasColumnName("owner_luid");
            entity.Property(e => e.SiteLuid)
                .HasComment("The site_luid identifies the site that the row is indirecty associated with")
                .HasColumnName("site_luid");
            entity.Property(e => e.StorageQuota)
                .HasComment("The total (maximum allowed) storage quota of the container in bytes")
                .HasColumnName("storage_quota");
            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasComment("The last time any changes were made to this record.")
                .HasColumnName("updated_at");
        });
    }
}
