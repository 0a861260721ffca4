/*
 * Maps the User entity onto the users table for Entity Framework Core, setting its column names
 * and types, database defaults, indexes and its links to a site and a system user. The single
 * method receives the context's ModelBuilder while the model is built and adds all of this in one
 * entity callback. It holds no state of its own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    /// <remarks>
    /// <para>THIS CLASS IS AUTO GENERATED</para>
    /// </remarks>
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Works only by changing the passed builder. It makes sense only during model creation,
        /// because EF Core fixes the model once it is built.
        /// </summary>
        private void ConfigureUser(ModelBuilder modelBuilder)
        {
			modelBuilder.Entity<User>(entity =>
			{
				entity.ToTable("users");

				entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");

				entity.HasIndex(e => e.SiteId, "index_users_on_site_id");

				entity.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");

				entity.HasIndex(e => e.UpdatedAt, "index_users_updated_at");

				// Luid is unique per site rather than globally. Rows (site 1, L) and (site 2, L)
				// may both exist, but the database refuses a second (site 1, L).
				entity.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique")
					.IsUnique();

				entity.Property(e => e.Id)
					.HasColumnName("id")
					.HasComment("Primary key for the record.");

				entity.Property(e => e.CreatedAt)
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone")
					.HasComment("When the record was created.");

				// A database default applies when EF Core leaves the column out of the insert,
				// which it does while the property still holds its CLR default.
				entity.Property(e => e.ExtractsRequired)
					.HasColumnName("extracts_required")
					.HasDefaultValueSql("true")
					.HasComment("SUPPRESS_DOC_OUTPUT");

				entity.Property(e => e.LockVersion)
					.HasColumnName("lock_version")
					.HasDefaultValueSql("1")
					.HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

				// The column stores no time zone, so it cannot tell UTC from local time, and
				// callers must agree on one.
				entity.Property(e => e.LoginAt)
					.HasColumnName("login_at")
					.HasColumnType("timestamp without time zone")
					.HasComment("The time of the most recent login for this user.");

				// The value comes from a database function, so a new entity only holds it after
				// SaveChanges reads it back.
				entity.Property(e => e.Luid)
					.HasColumnName("luid")
					.HasDefaultValueSql("generate_uuid_safer()")
					.HasComment("An immutable identifier for the record.");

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

				// The foreign keys point each user at one site and one system user. The
				// collections named here are the inverse sides, so a site's Users are loaded
				// through this same key.
				entity.HasOne(d => d.Site)
					.WithMany(p => p.Users)
					.HasForeignKey(d => d.SiteId)
					.HasConstraintName("users_site_id_fkey");

				// No delete behavior is set for either link, so EF Core's default for the key's
				// nullability applies.
				entity.HasOne(d => d.SystemUser)
					.WithMany(p => p.Users)
					.HasForeignKey(d => d.SystemUserId)
					.HasConstraintName("users_system_user_id_fkey");
			});
		}
	}
}
