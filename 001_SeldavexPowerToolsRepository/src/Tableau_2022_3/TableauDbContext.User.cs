/*
 * Describes to Entity Framework Core how the User entity maps onto the "users" table: its comment,
 * indexes, column names, types, database defaults and its links to Site and SystemUser.
 * ConfigureUser is a private member of the partial TableauDbContext that keeps no state of its own
 * and only changes the ModelBuilder it is passed.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal partial class TableauDbContext : DbContext
    { 
        private void ConfigureUser(ModelBuilder modelBuilder)

        {
            modelBuilder.Entity<User>(entity =>
            {
                entity.ToTable("users");

                entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");

                // Filtered index: only rows whose site_role_id is 7 (Guest, per the column comment
                // below) are indexed; the filter is raw SQL, so it must keep using the database
                // column name.
                entity.HasIndex(e => e.SiteRoleId, "guest_user_index")
                    .HasFilter("(site_role_id = 7)");

                entity.HasIndex(e => e.LoginAt, "index_users_on_login_at");

                // The composite (login_at, id) key orders rows by login time, with id separating
                // rows that share the same login_at value.
                entity.HasIndex(e => new { e.LoginAt, e.Id }, "index_users_on_login_at_and_id");

                entity.HasIndex(e => e.Luid, "index_users_on_luid");

                entity.HasIndex(e => e.SiteId, "index_users_on_site_id");

                entity.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");
               
                // Unique per pair: the same luid may not appear twice within one site, so a
                // duplicate (site_id, luid) insert is rejected by the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique")
                    .IsUnique();

                // Allows at most one users row per system user per site; a second row for the same
                // pair fails at the database.
                entity.HasIndex(e => new { e.SystemUserId, e.SiteId }, "users_system_user_id_site_id_unique")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // A PostgreSQL timestamp without time zone stores the value with no offset, so
                // readers must agree on which zone it means.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the record was created.");

                // With a SQL default, EF Core omits the column on insert when the property still
                // holds its CLR default, and the database expression then supplies the value.
                entity.Property(e => e.ExtractsRequired)
                    .HasColumnName("extracts_required")
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                entity.Property(e => e.LoginAt)
                    .HasColumnName("login_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time of the most recent login for this user.");

                // The database function generate_uuid_safer() fills luid on insert when none is
                // sent, so that function must exist in the target database.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

                // Limits the column to 32 characters.
                entity.Property(e => e.Nonce)
                    .HasColumnName("nonce")
                    .HasMaxLength(32)
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.RawDataSuppressorTristate)
                    .HasColumnName("raw_data_suppressor_tristate")
                    .HasDefaultValueSql("0")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.RowLimit)
                    .HasColumnName("row_limit")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.SiteId)
                    .HasColumnName("site_id")
                    .HasComment("A foreign key reference to the site that the user belongs to.");

                // The stored values 0 to 9 follow the mapping in the comment; the filtered guest
                // index above depends on value 7.
                entity.Property(e => e.SiteRoleId)
                    .HasColumnName("site_role_id")
                    .HasComment("The ID of the site role for this user. The mapping is below.\r\n0 = SiteAdministrator\r\n1 = SupportUser\r\n2 = Publisher\r\n3 = Interactor\r\n4 = ViewerWithPublish\r\n5 = Viewer\r\n6 = UnlicensedWithPublish\r\n7 = Guest\r\n8 = Unlicensed\r\n9 = BasicUser");

                entity.Property(e => e.StorageLimit)
                    .HasColumnName("storage_limit")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.SystemAdminAuto)
                    .HasColumnName("system_admin_auto")
                    .HasDefaultValueSql("false")
                    .HasComment("A flag indicating if the user is a system_admin that is not explicitly a member of the site.");

                entity.Property(e => e.SystemUserId)
                    .HasColumnName("system_user_id")
                    .HasComment("A foreign key reference to the system user that this user is identified with.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the record was last updated.");

                // Each user belongs to one site, reachable back through Site.Users; the constraint
                // name must match the name in the existing database.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Users)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("users_site_id_fkey");

                // Same shape as the site link, tying the row to its system user through
                // system_user_id.
                entity.HasOne(d => d.SystemUser)
                    .WithMany(p => p.Users)
                    .HasForeignKey(d => d.SystemUserId)
                    .HasConstraintName("users_system_user_id_fkey");
            });

        }

    }
}
