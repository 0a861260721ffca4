/*
 * Maps the Domain and Extract entities onto the PostgreSQL tables "domains" and "extracts" through
 * the EF Core fluent API. ConfigureDomainAndExtract takes the context's ModelBuilder and declares,
 * for each entity, its table, named indexes, column names, types, lengths, database defaults and
 * comments. For extracts it also wires three relationships to datasources, sites and workbooks. It
 * only shapes the model, so it must run while the model is being built, before any query or save
 * uses these entities.
 */
#pragma warning disable RCS1035 // Remove trailing white-space.
#pragma warning disable RCS1015 // Add new line at end of file.
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data.EntityFramework;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Fills in part of the model on the given builder and returns nothing. The index, column
        /// and constraint names are spelled out so the model matches the existing snake_case schema
        /// rather than EF's naming conventions.
        /// </summary>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder) {
            modelBuilder.Entity<Domain>(entity => {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                entity.HasIndex(e => e.Family, "index_domains_on_family");

                entity.HasIndex(e => e.Name, "index_domains_on_name");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record");

                // With a default SQL configured, EF Core leaves a property still at its CLR
                // default out of the INSERT, so the database's true is stored instead of that
                // value.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // The cast is PostgreSQL syntax, so the server fills in 'ActiveDirectory' whenever
                // an insert omits family. The 255 limit maps to character varying(255).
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

            modelBuilder.Entity<Extract>(entity => {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                // SiteId gets two separately named indexes, one here and one below, so the model
                // reproduces both index names.
                entity.HasIndex(e => e.SiteId, "extracts_site_id_idx");

                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // Without time zone, the column stores no offset, so readers must agree on which
                // clock the values use.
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

                // Mapped as unbounded character varying with no length, unlike descriptor, which
                // is capped at 255.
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

                // With SetNull, deleting a datasource clears DatasourceId on its tracked extracts,
                // so the extract rows outlive the datasource.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is set here, so EF Core's default delete behaviour for this
                // relationship applies, unlike the two SetNull links.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // Same SetNull rule as the datasource link, so removing a workbook leaves its
                // extract rows with a null WorkbookId.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });
        }
    }
}
