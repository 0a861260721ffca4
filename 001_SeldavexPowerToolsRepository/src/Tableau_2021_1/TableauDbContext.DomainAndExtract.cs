/*
 * Maps the Domain and Extract entities onto the PostgreSQL tables "domains" and "extracts" using
 * EF Core's fluent API. Each static helper takes the builder for one entity and sets table and
 * column names, string lengths, database defaults, column comments and named indexes. For Extract
 * it also wires foreign keys to datasource, site and workbook, each with its own delete behaviour.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Two single-column indexes back lookups by family and by name. The two defaults are SQL
        /// expressions that the database evaluates on insert.
        /// </summary>
        static void ConfigureDomain(EntityTypeBuilder<Domain> entity)
        {
            entity.ToTable("domains");
            entity.HasComment("Records represent either an Active Directory domain or an authenticate system.");
            entity.HasIndex(e => e.Family, "index_domains_on_family");
            entity.HasIndex(e => e.Name, "index_domains_on_name");
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record");
            // EF Core leaves a property that still holds its CLR default out of the INSERT, so a
            // new Domain with Active false is stored with the database default true.
            entity.Property(e => e.Active).HasColumnName("active").HasDefaultValueSql("true").HasComment("Indicates if the domain is active or not.");
            // This default is a PostgreSQL cast literal and is used only when family is not
            // supplied.
            entity.Property(e => e.Family).HasMaxLength(255).HasColumnName("family").HasDefaultValueSql("'ActiveDirectory'::character varying")
                .HasComment("Either local or ActiveDirectory.");
            entity.Property(e => e.Name)
                .HasMaxLength(255).HasColumnName("name").HasComment("The name is either \"local\" or the name of some Active Directory group.");
            entity.Property(e => e.ShortName)
                .HasMaxLength(80).HasColumnName("short_name").HasComment("An alternate shorter form of the name");
        }


        /// <summary>
        /// A row can point to a datasource, a workbook or neither, and it always carries a site id.
        /// </summary>
        static void ConfigureExtract(EntityTypeBuilder<Extract> entity)
        {
            entity.ToTable("extracts");
            entity.HasComment("Each record corresponds to a directory that contains one or more extract files associated with either a workbook or datasource.");
            entity.HasIndex(e => e.SiteId, "extracts_site_id_idx");

            entity.HasIndex(e => e.DatasourceId, "index_extracts_on_datasource_id");

            entity.HasIndex(e => e.Descriptor, "index_extracts_on_descriptor");

            entity.HasIndex(e => e.SiteId, "index_extracts_on_site_id");

            entity.HasIndex(e => e.WorkbookId, "index_extracts_on_workbook_id");

            entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for this record.");
            // This column type stores no offset, so values are kept exactly as written, with no
            // time zone conversion.
            entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("When this record was created.");
            entity.Property(e => e.DatasourceId).HasColumnName("datasource_id").HasComment("If the extracts are associated with a datasource, then this is a foreign key link to that datasource, otherwise it is NULL.");
            entity.Property(e => e.Descriptor).HasMaxLength(255).HasColumnName("descriptor").HasComment("The UUID that is the name of the directory where the extracts are saved.");
            // With no max length, the column is unbounded character varying.
            entity.Property(e => e.EncryptionKeyId).HasColumnType("character varying").HasColumnName("encryption_key_id").HasComment("If not null, id of the extract encryption key (KEK) with which these extracts are encrypted.");
            entity.Property(e => e.SiteId).HasColumnName("site_id").HasComment($"Site ID of the extract.");
            entity.Property(e => e.Size).HasColumnName("size").HasComment("Size of the extract(s) in bytes.");
            entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment("When this record was last updated.");
            entity.Property(e => e.WorkbookId).HasColumnName("workbook_id").HasComment($"If the extracts are associated with a workbook, then this is a foreign key link to that workbook, otherwise it is NULL.");

            // When a datasource is deleted, datasource_id on its extracts is set to NULL, so the
            // extracts remain.
            entity.HasOne(d => d.Datasource)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.DatasourceId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("extracts_datasource_id_fkey");

            // No OnDelete is set, so EF Core's convention applies: cascade if SiteId is required,
            // client-side set-null if it is nullable.
            entity.HasOne(d => d.Site)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("extracts_site_id_fkey");

            // Like the datasource link, deleting a workbook sets workbook_id to NULL on its
            // extracts.
            entity.HasOne(d => d.Workbook)
                .WithMany(p => p.Extracts)
                .HasForeignKey(d => d.WorkbookId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("extracts_workbook_id_fkey");
        }

    }
}
