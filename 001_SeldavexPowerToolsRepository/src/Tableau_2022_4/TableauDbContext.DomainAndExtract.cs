/*
 * Maps two entity types, Domain and Extract, onto the PostgreSQL tables "domains" and "extracts"
 * through the EF Core fluent API. ConfigureDomainAndExtract works on the ModelBuilder it is given
 * and sets table names, comments, indexes, column names, lengths, types and defaults. For Extract
 * it also sets up three relationships with their foreign key constraint names.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    /// <summary>
    /// The Tableau Database Context
    /// </summary>
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Develop Model
        /// </summary>
        /// <param name="modelBuilder">Model Builder</param>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
        {
            // Both indexes are declared without IsUnique, so duplicate family or name values are
            // allowed.
            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                entity.HasIndex(e => e.Family, "index_domains_on_family");

                entity.HasIndex(e => e.Name, "index_domains_on_name");

                // Only the column name is set here; Id becomes the key by EF Core's naming
                // convention.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record");

                // The default is a SQL expression, so the database supplies true when an insert
                // leaves this column out.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // HasMaxLength(255) maps to character varying(255), and the default literal is
                // cast to that type in PostgreSQL syntax.
                entity.Property(e => e.Family)
                    .HasColumnName("family")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'ActiveDirectory'::character varying")
                    .HasComment("Either local or ActiveDirectory.");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The name is either \"local\" or the name of some Active Directory group.");

                // This limit is 80, shorter than the 255 used for name, so longer values are
                // rejected by the database.
                entity.Property(e => e.ShortName)
                    .HasColumnName("short_name")
                    .HasMaxLength(80)
                    .HasComment("An alternate shorter form of the name");
            });

            // Three of the four indexes cover foreign key columns, which speeds lookups of
            // extracts by datasource, site or workbook.
            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                   .HasComment("Primary key for this record.");

                // A column without time zone stores no offset, so the value is saved as given,
                // with no conversion.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at").HasColumnType("timestamp without time zone")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DatasourceId)
                    .HasColumnName("datasource_id")
                    .HasComment("If the extracts are associated with a datasource, then this is a foreign key link to that datasource, otherwise it is NULL.");

                entity.Property(e => e.Descriptor)
                    .HasColumnName("descriptor")
                    .HasMaxLength(255)
                    .HasComment("The UUID that is the name of the directory where the extracts are saved.");

                // The column type is given with no length, so this column is unbounded character
                // varying, unlike the 255-limited columns.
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
                    .HasColumnName("updated_at").HasColumnType("timestamp without time zone")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.WorkbookId)
                    .HasColumnName("workbook_id")
                    .HasComment("If the extracts are associated with a workbook, then this is a foreign key link to that workbook, otherwise it is NULL.");

                // Deleting a datasource sets DatasourceId to null on its extracts instead of
                // deleting them, which needs a nullable foreign key.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is set here, so EF Core's default applies: cascade if SiteId is
                // required, client-side set-null if it is optional.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // This matches the datasource link, so removing a workbook leaves its extract rows
                // in place with WorkbookId set to null.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });
        }
    }
}
