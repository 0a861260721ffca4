/*
 * Maps the User entity onto the users table, which ties a system user to a site and holds that
 * user's per-site settings. ConfigureUser sets the table name, five indexes, each column's name,
 * type, database default and comment, and the two foreign keys to Site and SystemUser. It is
 * private on a partial context class, so the mapping takes effect only when another part of the
 * class calls it with the ModelBuilder while the model is being built.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureUser(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>(entity =>
            {
                entity.ToTable("users");

                entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");

                // The filter is raw SQL, so it names the database column site_role_id rather than
                // the property, and renaming that column means editing this string too. It indexes
                // only rows whose role value is 7, which the column comment below maps to Guest.
                entity.HasIndex(e => e.SiteRoleId, "guest_user_index")
                    .HasFilter("(site_role_id = 7)");

                // Column order matters here: login_at comes first, so the index can serve lookups
                // and ordering by login time, with id breaking ties among rows that have equal
                // times.
                entity.HasIndex(e => new { e.LoginAt, e.Id }, "index_users_on_login_at_and_id");

                entity.HasIndex(e => e.Luid, "index_users_on_luid");

                entity.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");

                // Uniqueness is per site: the same luid may appear under two different sites but
                // not twice within one site. The plain luid index above is not unique.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // This column type stores no zone or offset, so every writer must agree on which
                // clock the values are taken in.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("When the record was created.");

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

                // The default is a database function, and because a default SQL is set, Entity
                // Framework treats the value as generated on add and lets the database fill luid
                // when the insert leaves it out.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.");

                // The 32-character limit shapes the column in the schema.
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

                // The constraint names must match the ones already in the database. Users on Site
                // and on SystemUser are the inverse collections of these two links.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Users)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("users_site_id_fkey");

                entity.HasOne(d => d.SystemUser)
                    .WithMany(p => p.Users)
                    .HasForeignKey(d => d.SystemUserId)
                    .HasConstraintName("users_system_user_id_fkey");
            });
        }
    }
}
