/*
 * Maps the Container entity onto the containers table in the container_service schema for Entity
 * Framework Core, setting its indexes and each column's name, type, length, default and database
 * comment. Being private, the method only takes effect when another part of TableauDbContext calls
 * it with the ModelBuilder while the model is being built.
 */
#pragma warning disable 1591
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata;


    internal partial class TableauDbContext : DbContext
    {
        /// <summary>Override of 'OnModelCreating'.</summary>
        /// <param name="modelBuilder">The modelBuilder<see cref="ModelBuilder"/>.</param>
        private void ConfigureContainer(ModelBuilder modelBuilder)
        {

            modelBuilder.Entity<Container>(entity =>
            {
                entity.ToTable("containers", schema: "container_service");

                entity.HasComment(
                    "Table which stores the containers for container service");

                // Luid has a plain index and, below, two unique indexes; each index name is fixed
                // here, so migrations create exactly these names.
                entity.HasIndex(e => e.Luid, "containers_on_luid_idx");

                entity.HasIndex(e => e.OwnerLuid, "containers_on_owner_luid_idx");

                entity.HasIndex(e => e.SiteLuid, "containers_on_site_luid_idx");

                // Rejects a second row with the same Luid and SiteLuid pair.
                entity.HasIndex(e => new { e.Luid, e.SiteLuid }, "containers_unique_luid_site_luid").IsUnique();

                // Makes Luid unique across the whole table, whatever the site.
                entity.HasIndex(e => e.Luid, "unique_luid").IsUnique();

                entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");


                // IsRequired makes the column NOT NULL, and the database rejects values longer
                // than 12 characters.
                entity.Property(e => e.ContainerType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("container_type")
                    .HasComment("The type of container being represented by the given row");

                // A timestamp without time zone stores no offset, so writers and readers must
                // agree on which zone the values mean.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");

                // When an insert leaves Description at its default, EF omits the column and the
                // database fills in an empty string.
                entity.Property(e => e.Description)
                    .HasDefaultValueSql("''::text")
                    .HasColumnName("description").HasComment("SUPPRESS_DOC_OUTPUT: Description of container, but possibly not used.");

                // A Luid left at its type's default on insert is generated by the database
                // function instead.
                entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasColumnName("luid").HasComment("An immutable identifier for the record.");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasColumnName("name").HasComment("The name of the container.");

                entity.Property(e => e.OwnerLuid)
                    .HasColumnName("owner_luid").HasComment("The owner_luid identifies the user owner that the row is indirecty associated with" );

                entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The site_luid identifies the site that the row is indirecty associated with");

                entity.Property(e => e.StorageQuota).HasColumnName("storage_quota")
                    .HasComment("The total (maximum allowed) storage quota of the container in bytes");

                // Neither timestamp has a default or generated value here, so the code that saves
                // a row must set them itself.
                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");

            });

        }

    }
}
#nullable enable
#pragma warning restore 1591
