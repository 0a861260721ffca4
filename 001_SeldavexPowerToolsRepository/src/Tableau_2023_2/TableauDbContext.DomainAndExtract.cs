/*
 * Maps the Domain and Extract entity types onto the PostgreSQL tables domains and extracts by
 * adding configuration to the ModelBuilder it is given. For each entity it sets the table, the
 * snake_case column names, the lengths, required flags, SQL defaults and database comments.
 * Extract also gets its three foreign-key relationships. Nothing is read or written here; the
 * settings only take effect once EF Core builds the model from this builder.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    #region <<Class>> TableauDbContext
    internal partial class TableauDbContext : DbContext
    {
        #region <<Methods>> OnModelCreating()

        /// <summary>
        /// Both entity blocks change the same builder, so calling this twice only re-applies the
        /// same settings to the entries already there.
        /// </summary>
        private void ConfigureDomainAndExtract(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Domain>(entity =>
            {
                entity.ToTable("domains");

                entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");

                // HasDatabaseName pins the generated index names to the index_domains_on_* form,
                // so migrations and diffs against the existing schema use those exact names. These
                // indexes are non-unique, so duplicate families or names are allowed.
                entity.HasIndex(e => e.Family)
                    .HasDatabaseName("index_domains_on_family");

                entity.HasIndex(e => e.Name)
                    .HasDatabaseName("index_domains_on_name");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record");

                // The default is SQL text that the database evaluates, not a C# value, so it
                // applies only when an insert leaves the column out.
                entity.Property(e => e.Active)
                    .HasColumnName("active")
                    .HasDefaultValueSql("true")
                    .HasComment("Indicates if the domain is active or not.");

                // The default is a PostgreSQL cast literal written out as SQL. IsRequired makes
                // the column NOT NULL, so an explicit null is rejected rather than replaced by the
                // default.
                entity.Property(e => e.Family)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("family")
                    .HasDefaultValueSql("'ActiveDirectory'::character varying")
                    .HasComment("Either local or ActiveDirectory.");

                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("name")
                    .HasComment("The name is either \"local\" or the name of some Active Directory group.");

                // This limit of 80 is tighter than the 255 used for name, so a shortened name
                // longer than 80 characters fails validation or the database insert.
                entity.Property(e => e.ShortName)
                    .IsRequired()
                    .HasMaxLength(80)
                    .HasColumnName("short_name")
                    .HasComment("An alternate shorter form of the name");
            });

            // Extract depends on the Datasource, Site and Workbook entities through its
            // navigations and their Extracts collections.
            modelBuilder.Entity<Extract>(entity =>
            {
                entity.ToTable("extracts");

                entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");

                // There is one single-column, non-unique index for each lookup key; Descriptor is
                // indexed even though it is not a foreign key.
                entity.HasIndex(e => e.DatasourceId)
                    .HasDatabaseName("index_extracts_on_datasource_id");

                entity.HasIndex(e => e.Descriptor)
                    .HasDatabaseName("index_extracts_on_descriptor");

                entity.HasIndex(e => e.SiteId)
                    .HasDatabaseName("index_extracts_on_site_id");

                entity.HasIndex(e => e.WorkbookId)
                    .HasDatabaseName("index_extracts_on_workbook_id");

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for this record.");

                // The timestamp without time zone type stores no offset, so the stored value
                // carries no time-zone information.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When this record was created.");

                entity.Property(e => e.DatasourceId)
                    .HasColumnName("datasource_id")
                    .HasComment("If the extracts are associated with a datasource, then this is a foreign key link to that datasource, otherwise it is NULL.");

                entity.Property(e => e.Descriptor)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("descriptor")
                    .HasComment("The UUID that is the name of the directory where the extracts are saved.");

                // The bare character varying type has no length limit, unlike the 255-character
                // columns above.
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

                // With SetNull, deleting a datasource clears DatasourceId on its extracts rather
                // than deleting them; the workbook relationship below does the same.
                entity.HasOne(d => d.Datasource)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.DatasourceId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_datasource_id_fkey");

                // This relationship sets no OnDelete, so EF Core's conventional delete behaviour
                // applies, based on whether SiteId is nullable.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("extracts_site_id_fkey");

                entity.HasOne(d => d.Workbook)
                    .WithMany(p => p.Extracts)
                    .HasForeignKey(d => d.WorkbookId)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("extracts_workbook_id_fkey");
            });
        }
        #endregion

    }
    #endregion
}
