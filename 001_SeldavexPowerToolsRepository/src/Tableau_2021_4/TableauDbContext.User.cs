/*
 * Maps the User entity onto the "users" table through the EF Core fluent API, declaring its
 * indexes, per-column names, types, database defaults and comments, and its links to Site and
 * SystemUser. All mapping happens in Configure, which must be given the EntityTypeBuilder for
 * User. It only records model metadata; nothing touches the database here.
 */
using System;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    using System;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Nested and private, so only code inside TableauDbContext can create it.
        /// </summary>
        [Serializable]
        private sealed class UserConfiguration
        {
            /// <summary>
            /// Every call below configures the same builder, so they can be reordered without
            /// changing the model.
            /// </summary>
            internal void Configure(EntityTypeBuilder<User> builder)
            {
                builder.ToTable("users");
                builder.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");
                // Partial index covering only rows with site_role_id = 7, which the column comment
                // below maps to Guest. The filter is raw SQL, so it must stay valid for the
                // database.
                builder.HasIndex(e => e.SiteRoleId, "guest_user_index").HasFilter("(site_role_id = 7)");
                builder.HasIndex(e => e.SiteId, "index_users_on_site_id");
                builder.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");
                builder.HasIndex(e => e.UpdatedAt, "index_users_updated_at");
                // Luid is unique per site, not globally: (site 1, luid X) and (site 2, luid X) may
                // both exist, but a second (site 1, luid X) is rejected.
                builder.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique").IsUnique();

                builder.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
                builder.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("When the record was created.");
                // Defaults given as SQL text are evaluated by the database on insert, not by EF in
                // memory.
                builder.Property(e => e.ExtractsRequired).HasColumnName("extracts_required").HasDefaultValueSql("true").HasComment("SUPPRESS_DOC_OUTPUT");
                builder.Property(e => e.LockVersion).HasColumnName("lock_version").HasDefaultValueSql("1").HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
                builder.Property(e => e.LoginAt).HasColumnType("timestamp without time zone").HasColumnName("login_at").HasComment("The time of the most recent login for this user.");
                // The default calls generate_uuid_safer(), so that function must exist in the
                // target database.
                builder.Property(e => e.Luid).HasColumnName("luid").HasDefaultValueSql("generate_uuid_safer()").HasComment("An immutable identifier for the record.");
                builder.Property(e => e.Nonce).HasColumnName("nonce").HasMaxLength(32).HasComment("SUPPRESS_DOC_OUTPUT");
                builder.Property(e => e.RawDataSuppressorTristate).HasColumnName("raw_data_suppressor_tristate").HasDefaultValueSql("0").HasComment("SUPPRESS_DOC_OUTPUT");
                builder.Property(e => e.RowLimit).HasColumnName("row_limit").HasComment("SUPPRESS_DOC_OUTPUT");
                builder.Property(e => e.SiteId).HasColumnName("site_id").HasComment("A foreign key reference to the site that the user belongs to.");
                // The role mapping text contains literal \r\n breaks, so it is stored as a
                // multi-line comment.
                builder.Property(e => e.SiteRoleId).HasColumnName("site_role_id").HasComment("The ID of the site role for this user. The mapping is below.\r\n0 = SiteAdministrator\r\n1 = SupportUser\r\n2 = Publisher\r\n3 = Interactor\r\n4 = ViewerWithPublish\r\n5 = Viewer\r\n6 = UnlicensedWithPublish\r\n7 = Guest\r\n8 = Unlicensed\r\n9 = BasicUser");
                builder.Property(e => e.StorageLimit).HasColumnName("storage_limit").HasComment("SUPPRESS_DOC_OUTPUT");
                builder.Property(e => e.SystemAdminAuto).HasColumnName("system_admin_auto").HasDefaultValueSql("false").HasComment("A flag indicating if the user is a system_admin that is not explicitly a member of the site.");
                builder.Property(e => e.SystemUserId).HasColumnName("system_user_id").HasComment("A foreign key reference to the system user that this user is identified with.");
                builder.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment("When the record was last updated.");

                // Site must expose a Users collection, which WithMany binds as the inverse side of
                // SiteId.
                builder.HasOne(d => d.Site).WithMany(p => p.Users).HasForeignKey(d => d.SiteId).HasConstraintName("users_site_id_fkey");
                // Same pattern as Site, linking SystemUserId to SystemUser and its Users
                // collection.
                builder.HasOne(d => d.SystemUser).WithMany(p => p.Users).HasForeignKey(d => d.SystemUserId).HasConstraintName("users_system_user_id_fkey");
            }
        }
    }
}
