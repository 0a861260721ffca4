/*
 * Maps the User entity onto the PostgreSQL "users" table for the Entity Framework Core model.
 * ConfigureUser takes the ModelBuilder and sets, all inside one Entity<User> block, the table
 * name, the indexes, the column names and types, the database-side defaults, the database
 * comments, and the two foreign-key links to Site and SystemUser.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Repository.Tableau_2022_2;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Only describes the model and reads or writes no rows, so it has an effect only while the
        /// ModelBuilder is still building the model.
        /// </summary>
        private void ConfigureUser(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>(entity =>
            {
                entity.ToTable("users");

                entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");

                // The filter is raw SQL, so it names the database column rather than the property.
                // It keeps only rows with site_role_id 7, which the SiteRoleId comment maps to
                // Guest.
                entity.HasIndex(e => e.SiteRoleId, "guest_user_index").HasFilter("(site_role_id = 7)");

                entity.HasIndex(e => e.LoginAt, "index_users_on_login_at");

                // Putting id after login_at gives a distinct order to rows that share the same
                // login time.
                entity.HasIndex(e => new { e.LoginAt, e.Id }, "index_users_on_login_at_and_id");

                entity.HasIndex(e => e.Luid, "index_users_on_luid");

                entity.HasIndex(e => e.SiteId, "index_users_on_site_id");

                entity.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");

                // A luid may appear only once per site, so saving a second row with the same
                // site_id and luid pair fails in the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique").IsUnique();

                entity.Property(e => e.Id)
                    .HasComment("Primary key for the record.")
                    .HasColumnName("id");

                // The column holds no time zone, so whatever DateTime is saved is kept without any
                // offset.
                entity.Property(e => e.CreatedAt)
                    .HasComment("When the record was created.")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at");

                // The database fills in true when the INSERT leaves this column out, which EF Core
                // does when the property holds its CLR default.
                entity.Property(e => e.ExtractsRequired)
                    .HasDefaultValueSql("true")
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("extracts_required");

                // New rows start at 1 through the database default, not through application code.
                entity.Property(e => e.LockVersion)
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                    .HasColumnName("lock_version");

                entity.Property(e => e.LoginAt)
                    .HasComment("The time of the most recent login for this user.")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("login_at");

                // When no value is sent, the database calls generate_uuid_safer() to create the
                // identifier.
                entity.Property(e => e.Luid)
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("An immutable identifier for the record.")
                    .HasColumnName("luid");

                // Limits the column to 32 characters.
                entity.Property(e => e.Nonce)
                    .HasMaxLength(32)
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("nonce");

                entity.Property(e => e.RawDataSuppressorTristate)
                    .HasDefaultValueSql("0")
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("raw_data_suppressor_tristate");

                entity.Property(e => e.RowLimit)
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("row_limit");

                entity.Property(e => e.SiteId)
                    .HasComment("A foreign key reference to the site that the user belongs to.")
                    .HasColumnName("site_id");

                // The number-to-role mapping exists only in this comment, and the guest index
                // filter above depends on the value 7.
                entity.Property(e => e.SiteRoleId)
                    .HasComment("The ID of the site role for this user. The mapping is below.\r\n0 = SiteAdministrator\r\n1 = SupportUser\r\n2 = Publisher\r\n3 = Interactor\r\n4 = ViewerWithPublish\r\n5 = Viewer\r\n6 = UnlicensedWithPublish\r\n7 = Guest\r\n8 = Unlicensed\r\n9 = BasicUser")
                    .HasColumnName("site_role_id");

                entity.Property(e => e.StorageLimit)
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("storage_limit");

                entity.Property(e => e.SystemAdminAuto)
                    .HasDefaultValueSql("false")
                    .HasComment("A flag indicating if the user is a system_admin that is not explicitly a member of the site.")
                    .HasColumnName("system_admin_auto");

                entity.Property(e => e.SystemUserId)
                    .HasComment("A foreign key reference to the system user that this user is identified with.")
                    .HasColumnName("system_user_id");

                entity.Property(e => e.UpdatedAt)
                    .HasComment("When the record was last updated.")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at");

                // Each user points to one site, and Site.Users is the inverse collection, joined
                // through the users_site_id_fkey constraint.
                entity.HasOne(d => d.Site).WithMany(p => p.Users)
                        .HasForeignKey(d => d.SiteId)
                            .HasConstraintName("users_site_id_fkey");

                // Same pattern for the system user: SystemUser.Users is the inverse collection,
                // and the constraint is users_system_user_id_fkey.
                entity.HasOne(d => d.SystemUser).WithMany(p => p.Users)
                        .HasForeignKey(d => d.SystemUserId)
                            .HasConstraintName("users_system_user_id_fkey");
            });
        }
    }
}
