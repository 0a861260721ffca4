/*
 * Maps two PostgreSQL tables, domains and extracts, onto the Domain and Extract entity types for
 * Entity Framework Core. It does this as one part of a partial TableauDbContext. The method has to
 * be called with the context's ModelBuilder while the model is being built, and its only effect is
 * on that builder. Each entity gets its table name, column names, types, lengths, defaults,
 * comments and named indexes, and Extract also gets its three foreign-key relationships.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Only configures the model here, and no queries run. The HasComment texts are kept as
        /// table and column comments for schema generation.
        /// </summary>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
        {
              modelBuilder.Entity<Domain>(entity =>
              {
                  entity.ToTable("domains");

                  entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                  // Index names are given explicitly so they match the existing names. No IsUnique
                  // is called, so duplicate families and names are allowed.
                  entity.HasIndex(e => e.Family, "index_domains_on_family");

                  entity.HasIndex(e => e.Name, "index_domains_on_name");

                  // No HasKey is called, so EF's convention makes the property named Id the
                  // primary key.
                  entity.Property(e => e.Id)
                      .HasColumnName("id")
                      .HasComment("Primary key for the record");

                  // The database, not EF, fills in true when an INSERT leaves this column out.
                  entity.Property(e => e.Active)
                      .HasColumnName("active")
                      .HasDefaultValueSql("true")
                      .HasComment("Indicates if the domain is active or not.");

                  // The default is a PostgreSQL literal cast to character varying, which is the
                  // same column type HasMaxLength(255) produces.
                  entity.Property(e => e.Family)
                      .HasMaxLength(255)
                      .HasColumnName("family")
                      .HasDefaultValueSql("'ActiveDirectory'::character varying")
                      .HasComment("Either local or ActiveDirectory.");

                  entity.Property(e => e.Name)
                      .HasMaxLength(255)
                      .HasColumnName("name")
                      .HasComment("The name is either \"local\" or the name of some Active Directory group.");

                  entity.Property(e => e.ShortName)
                      .HasMaxLength(80)
                      .HasColumnName("short_name")
                      .HasComment("An alternate shorter form of the name");
              });

            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                // These four named indexes back lookups by the three foreign keys and by
                // descriptor.
                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // Without a time zone, no offset is stored, so callers must agree on which clock
                // the value uses.
                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DatasourceId)
                    .HasColumnName("datasource_id")
                    .HasComment("If the extracts are associated with a datasource, then this is a foreign key link to that datasource, otherwise it is NULL.");

                entity.Property(e => e.Descriptor)
                    .HasMaxLength(255)
                    .HasColumnName("descriptor")
                    .HasComment("The UUID that is the name of the directory where the extracts are saved.");

                // No length is given, so this is unbounded varchar, unlike the 255-character
                // descriptor.
                entity.Property(e => e.EncryptionKeyId)
                    .HasColumnType("character varying")
                    .HasColumnName("encryption_key_id")
                    .HasComment("If not null, id of the extract encryption key (KEK) with which these extracts are encrypted.");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("Site ID of the extract.");

                entity.Property(e => e.Size)
                    .HasColumnName("size")
                    .HasComment("Size of the extract(s) in bytes.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.WorkbookId)
                    .HasColumnName("workbook_id")
                    .HasComment("If the extracts are associated with a workbook, then this is a foreign key link to that workbook, otherwise it is NULL.");

                // Deleting a datasource clears DatasourceId on extracts that EF is tracking
                // instead of deleting them, which needs a nullable key. The constraint name
                // matches the database's own.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is given, so EF's convention decides the behavior: cascade if SiteId
                // is required, client-side set-null if it is optional.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // This works the same way as the datasource link: deleting a workbook sets
                // WorkbookId to null on tracked extracts.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });

        }
    }
}
