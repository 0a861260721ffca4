/*
 * Maps two entity types onto PostgreSQL tables with Entity Framework Core's fluent API: Domain
 * goes to "domains" and Extract goes to "extracts", each with column names, lengths, defaults,
 * indexes and comments stored in the database. ConfigureDomainAndExtract only records this
 * configuration on the ModelBuilder it is given, so it takes effect only if it is called while the
 * context's model is being built. Extract also gets foreign keys to Datasource, Site and Workbook,
 * whose delete settings decide what happens to extract rows when a parent row is deleted.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Seldavex.PowerTools.Server;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Designer Generated Code.")]
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Keeps the Domain and Extract mappings in one private helper of the partial context, so
        /// that part of the model is registered by a single call with the shared builder.
        /// </summary>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
        {
            // Domain keeps EF Core's key convention for Id, so this block only adds names,
            // defaults, lengths and indexes.
            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                // Passing an explicit index name makes the database index carry that name instead
                // of one EF Core would generate from the table and columns.
                entity.HasIndex(e => e.Family, "index_domains_on_family");

                entity.HasIndex(e => e.Name, "index_domains_on_name");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record");

                // The database fills in true only when an insert leaves this column out. A value
                // EF Core sends explicitly is stored as given.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // The default is a PostgreSQL literal cast to character varying. It must fit the
                // 255-character limit set on the same column.
                entity.Property(e => e.Family)
                    .HasColumnName("family")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'ActiveDirectory'::character varying")
                    .HasComment("Either local or ActiveDirectory.");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The name is either \"local\" or the name of some Active Directory group.");

                entity.Property(e => e.ShortName)
                    .HasColumnName("short_name")
                    .HasMaxLength(80)
                    .HasComment("An alternate shorter form of the name");
            });

            // Extract is the dependent side of three relationships, so its key columns and delete
            // behaviour are configured here.
            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                entity.HasIndex(e => e.SiteId, "extracts_site_id_idx");

                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // A timestamp without time zone keeps no offset, so values are stored and read
                // back exactly as written.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DatasourceId)
                    .HasColumnName("datasource_id")
                    .HasComment("If the extracts are associated with a datasource, then this is a foreign key link to that datasource, otherwise it is NULL.");

                entity.Property(e => e.Descriptor)
                    .HasColumnName("descriptor")
                    .HasMaxLength(255)
                    .HasComment("The UUID that is the name of the directory where the extracts are saved.");

                // Declaring "character varying" with no length leaves the column unbounded in
                // PostgreSQL, unlike the 255-limited Descriptor.
                entity.Property(e => e.EncryptionKeyId)
                    .HasColumnName("encryption_key_id")
                    .HasColumnType("character varying")
                    .HasComment("If not null, id of the extract encryption key (KEK) with which these extracts are encrypted.");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("Site ID of the extract.");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasComment("Size of the extract(s) in bytes.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.WorkbookId)
                    .HasColumnName("workbook_id")
                    .HasComment("If the extracts are associated with a workbook, then this is a foreign key link to that workbook, otherwise it is NULL.");

                // SetNull means deleting a datasource clears DatasourceId on its extracts instead
                // of deleting those rows. This requires the column to accept NULL.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is given here, so EF Core applies its default for this key's
                // nullability when a site is deleted.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // Works like the datasource link: deleting a workbook sets WorkbookId to NULL on
                // its extracts.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });
        }
    }
}
