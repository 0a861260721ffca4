/*
 * Maps two tables of a PostgreSQL repository schema into the EF Core model: "domains", and
 * "extracts" with its links to datasources, sites and workbooks. ConfigureDomainAndExtract
 * registers both entities on the ModelBuilder it receives: table names, comments, named indexes,
 * column names, types, SQL defaults and foreign-key constraints. Being private, it can only be
 * called from inside TableauDbContext, with that context's ModelBuilder.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
        internal partial class TableauDbContext : DbContext
    {

#pragma warning disable
        /// <summary>
        /// Adds table and column settings only and returns nothing; the index and constraint names
        /// are fixed so they match the existing database objects rather than EF's generated names.
        /// </summary>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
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

                // The default is SQL run by the database, so it applies only when EF leaves the
                // column out of an INSERT, not when a value is sent.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // The default uses PostgreSQL's cast syntax, so a new row that omits family is
                // stored as 'ActiveDirectory' rather than null.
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

            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                entity.HasIndex(e => e.SiteId, "extracts_site_id_idx");

                entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

                // SiteId is indexed a second time under its own name, so two indexes on site_id
                // are declared, the first being extracts_site_id_idx.
                entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // timestamp without time zone stores no offset, so readers and writers must agree
                // on which zone these values use.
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

                // The column type has no length, unlike the other string columns here, which are
                // capped with HasMaxLength.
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

                // SetNull means deleting a datasource clears datasource_id on its extracts instead
                // of deleting those extract rows.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // No OnDelete is given, so EF picks the delete behaviour for site_id from whether
                // SiteId is nullable.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                // Like the datasource link, deleting a workbook nulls workbook_id and keeps the
                // extract row, so an extract can end up tied to neither a workbook nor a
                // datasource.
                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });

            
       }

        #pragma warning restore
    }
}
