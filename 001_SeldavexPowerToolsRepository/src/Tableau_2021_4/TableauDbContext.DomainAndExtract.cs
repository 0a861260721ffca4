/*
 * Maps the Domain and Extract entity types onto the PostgreSQL tables "domains" and "extracts"
 * through EF Core's fluent model builder, fixing column names, lengths, defaults, indexes and the
 * comments stored in the database. Each method registers one entity on the ModelBuilder it is
 * given, so both must be called while the model is being built, before the context first uses it.
 * The Extract mapping also links each extract row to a datasource, a site and a workbook, and sets
 * what happens to extracts when one of those is deleted.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql;
using Seldavex.PowerTools.Data;

#nullable enable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    partial class TableauDbContext
    {
        /// <summary>
        /// Registers the domains table; each HasIndex sets the exact index name, so a generated
        /// schema matches the names already used in the database.
        /// </summary>
        private void ConfigureDomain(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                entity.HasIndex(e => e.Family, "index_domains_on_family");

                entity.HasIndex(e => e.Name, "index_domains_on_name");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record");

                // The database, not EF Core, supplies true here when an insert leaves the column
                // out.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // HasMaxLength(255) makes the column character varying(255); the default is cast
                // to that same type so the literal matches the column.
                entity.Property(e => e.Family)
                    .HasColumnName("family")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'ActiveDirectory'::character varying")
                    .HasComment("Either local or ActiveDirectory.");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The name is either \"local\" or the name of some Active Directory group.");

                // Limited to 80 characters, so a longer ShortName is rejected by the database when
                // the row is saved.
                entity.Property(e => e.ShortName)
                    .HasColumnName("short_name")
                    .HasMaxLength(80)
                    .HasComment("An alternate shorter form of the name");
            });
        }

        /// <summary>
        /// Registers the extracts table, its indexes and its three relationships; it is built the
        /// same way as ConfigureDomain.
        /// </summary>
        private void ConfigureExtract(ModelBuilder modelBuilder)
        {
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

                // Stored as timestamp without time zone, so no offset is kept and readers must
                // agree on which zone the values are in.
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

                // Declared as character varying with no length, so unlike Descriptor this column
                // has no size limit.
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

                // SetNull means deleting a datasource keeps its extracts and clears their
                // datasource_id instead of deleting them.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is given, so the delete behaviour comes from EF Core's convention,
                // which depends on whether SiteId is nullable.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // Same rule as for datasources: deleting a workbook sets workbook_id to NULL on
                // its extracts and leaves the rows in place.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });
        }
    }
}
