/*
 * Maps the Domain and Extract entity classes onto the existing "domains" and "extracts" tables of
 * a PostgreSQL database, with the names, lengths, defaults and column comments EF Core uses for
 * queries and schema generation. ConfigureDomainAndExtract writes both mappings into the
 * ModelBuilder it receives, so it must run while the model is being built, before the context is
 * used. Extract is tied to Datasource, Site and Workbook through three foreign keys, and each of
 * those types exposes an Extracts collection as the other end.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
        {
            // Domain gets no relationships here, only its table, two lookup indexes and the
            // mapping of each column.
            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                // The index names passed here and below must match the names already in the
                // database, or schema comparison will see them as different indexes.
                entity.HasIndex(e => e.Family, "index_domains_on_family");

                entity.HasIndex(e => e.Name, "index_domains_on_name");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record");

                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // HasDefaultValueSql means EF leaves the column out of an INSERT when the property
                // still holds its CLR default, such as a null Family, so the database fills in
                // 'ActiveDirectory'.
                entity.Property(e => e.Family)
                    .HasColumnName("family")
                    .HasDefaultValueSql("'ActiveDirectory'::character varying")
                    .HasMaxLength(255)
                    .HasComment("Either local or ActiveDirectory.");

                // HasMaxLength(255) maps to varchar(255), and the database rejects longer values
                // when changes are saved.
                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The name is either \"local\" or the name of some Active Directory group.");

                entity.Property(e => e.ShortName)
                    .HasColumnName("short_name")
                    .HasMaxLength(80)
                    .HasComment("An alternate shorter form of the name");
            });
            
            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                // SiteId gets two indexes, extracts_site_id_idx and index_extracts_on_site_id, so
                // that both names are part of the model.
                entity.HasIndex(e => e.SiteId, "extracts_site_id_idx");

                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // A "timestamp without time zone" column stores no offset, so a DateTime is saved
                // and read back exactly as given, with no conversion.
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

                // "character varying" with no length puts no limit on the key id string.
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

                // With SetNull, deleting a Datasource clears DatasourceId on its extracts instead
                // of deleting them, both for tracked entities and through the database constraint.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is given, so EF's convention decides the behavior: cascade if SiteId
                // is required, and setting it to null if it is nullable.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");
        
                // Workbook deletion is handled like Datasource deletion: the extract rows remain
                // and WorkbookId becomes NULL.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });
        }  
    }
}
