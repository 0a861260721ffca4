/*
 * Maps the User entity onto the PostgreSQL users table, where each row ties a system user to a
 * site. ConfigureUser registers everything on the ModelBuilder it is given: the table name, its
 * indexes, each column's name, type, schema comment and database default, and the two foreign keys
 * to Site and SystemUser. The indexes decide which lookups are indexed and which uniqueness rule
 * the database enforces.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using NpgsqlTypes;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Adds the users mapping to the builder, so it has to run before the model is finalized for
    /// any of this configuration to take effect.
    /// </summary>
    private void ConfigureUser(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<User>(entity =>
        {
            entity.ToTable("users");

            entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");

            // The filtered index holds only rows whose site_role_id is 7, the Guest role in the
            // column mapping below, so it stays small and covers only guest rows.
            entity.HasIndex(e => e.SiteRoleId, "guest_user_index").HasFilter("(site_role_id = 7)");

            entity.HasIndex(e => e.LoginAt, "index_users_on_login_at");

            // Orders rows by login time and then by id, so rows with equal login times still have
            // a definite order within the index.
            entity.HasIndex(e => new { e.LoginAt, e.Id }, "index_users_on_login_at_and_id");

            entity.HasIndex(e => e.Luid, "index_users_on_luid");

            entity.HasIndex(e => e.SiteId, "index_users_on_site_id");

            entity.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");

            // A luid may repeat across sites but not within one site, so the database rejects a
            // second row with the same SiteId and Luid.
            entity.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique").IsUnique();

            entity.Property(e => e.Id)
                .HasComment("Primary key for the record.")
                .HasColumnName("id");
            entity.Property(e => e.CreatedAt)
                .HasComment("When the record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");
            entity.Property(e => e.ExtractsRequired)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasDefaultValueSql("true")
                .HasColumnName("extracts_required");
            entity.Property(e => e.LockVersion)
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasDefaultValueSql("1")
                .HasColumnName("lock_version");
            entity.Property(e => e.LoginAt)
                .HasComment("The time of the most recent login for this user.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("login_at");
            entity.Property(e => e.Luid)
                .HasComment("An immutable identifier for the record.")
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid");
            entity.Property(e => e.Nonce)
                .HasMaxLength(32)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("nonce");
            entity.Property(e => e.RawDataSuppressorTristate)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasDefaultValueSql("0")
                .HasColumnName("raw_data_suppressor_tristate");
            entity.Property(e => e.RowLimit)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("row_limit");
            entity.Property(e => e.SiteId)
                .HasComment("A foreign key reference to the site that the user belongs to.")
                .HasColumnName("site_id");
            entity.Property(e => e.SiteRoleId)
                .HasComment("The ID of the site role for this user. The mapping is below.\r\n0 = SiteAdministrator\r\n1 = SupportUser\r\n2 = Publisher\r\n3 = Interactor\r\n4 = ViewerWithPublish\r\n5 = Viewer\r\n6 = UnlicensedWithPublish\r\n7 = Guest\r\n8 = Unlicensed\r\n9 = BasicUser")
                .HasColumnName("site_role_id");
            entity.Property(e => e.StorageLimit)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("storage_limit");
            entity.Property(e => e.SystemAdminAuto)
                .HasComment("A flag indicating if the user is a system_admin that is not explicitly a member of the site.")
                .HasDefaultValueSql("false")
                .HasColumnName("system_admin_auto");
            entity.Property(e => e.SystemUserId)
                .HasComment("A foreign key reference to the system user that this user is identified with.")
                .HasColumnName("system_user_id");
            entity.Property(e => e.UpdatedAt)
                .HasComment("When the record was last updated.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");

            // Each user belongs to one site, reached through Site, and appears in that site's
            // Users collection, with SiteId holding the key.
            entity.HasOne(d => d.Site).WithMany(p => p.Users)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("users_site_id_fkey");

            // Links the user to one system user in the same way, whose Users collection gathers
            // that system user's rows across sites.
            entity.HasOne(d => d.SystemUser).WithMany(p => p.Users)
                .HasForeignKey(d => d.SystemUserId)
                .HasConstraintName("users_system_user_id_fkey");
        });
    }
}
