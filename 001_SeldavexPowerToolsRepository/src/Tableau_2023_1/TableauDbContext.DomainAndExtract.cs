/*
 * Maps two entity types onto PostgreSQL tables: domain records and extract-directory records, with
 * their column names, lengths, defaults, indexes and the comments stored in the database.
 * ConfigureDomainAndExtract registers both mappings on the ModelBuilder it is handed, and then
 * calls OnModelCreatingPartial. Each Extract row is tied to a site, and may also be tied to a
 * datasource or a workbook, through foreign keys whose constraint names are given explicitly.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1 { 
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Records represent either an Active Directory domain or an authenticate system.
        /// </summary>
        public virtual DbSet<Domain> Domains { get; set; } = null!;
        /// <summary>
        /// Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.
        /// </summary>
        public virtual DbSet<Extract> Extracts { get; set; } = null!;

        /// <summary>
        /// Must run while the model is being built; EF Core caches the finished model per context
        /// type, so changes made here reach a running application only after it restarts.
        /// </summary>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                // Family and Name get separate, non-unique indexes because IsUnique is not called,
                // so duplicate names are allowed by this mapping.
                entity.HasIndex(e => e.Family, "index_domains_on_family");

                entity.HasIndex(e => e.Name, "index_domains_on_name");

                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record");

                // The default is produced by the database, so it applies only when an insert
                // leaves this column out.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // The default is a PostgreSQL literal cast to character varying, and values longer
                // than 255 characters are rejected by the column.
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

                // Each foreign key column has its own index, so lookups of extracts by datasource,
                // site or workbook do not scan the whole table.
                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for this record.");

                // A timestamp without time zone stores no offset, so every writer and reader must
                // agree on which clock these values use.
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

                // No length is given, so this character varying column is unbounded, unlike the
                // 255-character descriptor.
                entity.Property(e => e.EncryptionKeyId)
                    .HasColumnType("character varying")
                    .HasColumnName("encryption_key_id")
                    .HasComment("If not null, id of the extract encryption key (KEK) with which these extracts are encrypted.");

                entity.Property(e => e.SiteId).HasColumnName("site_id").HasComment("Site ID of the extract.");

                entity.Property(e => e.Size).HasColumnName("size").HasComment("Size of the extract(s) in bytes.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("When this record was last updated.");

                entity.Property(e => e.WorkbookId)
                    .HasColumnName("workbook_id")
                    .HasComment("If the extracts are associated with a workbook, then this is a foreign key link to that workbook, otherwise it is NULL.");

                // With SetNull, deleting a datasource clears DatasourceId on its extracts and
                // keeps the extract rows.
                entity.HasOne(d => d.Datasource).WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No delete behaviour is set here, so EF Core's convention chooses it from whether
                // SiteId is required.
                entity.HasOne(d => d.Site).WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // Like the datasource link, deleting a workbook clears WorkbookId on its extracts
                // and keeps the rows.
                entity.HasOne(d => d.Workbook).WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });

            // Called after both entities are mapped, so anything it configures can build on these
            // settings or override them.
            OnModelCreatingPartial(modelBuilder);
        }
    }
}
