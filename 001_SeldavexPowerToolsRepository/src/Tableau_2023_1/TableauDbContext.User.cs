/*
 * Maps the User entity onto the PostgreSQL "users" table as one part of the partial
 * TableauDbContext. ConfigureUser does all of its work inside a single Entity<User> callback. That
 * callback sets the table name, indexes, column names and types, defaults and database comments,
 * and links each user row to a Site and a SystemUser.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
	internal partial class TableauDbContext : DbContext
	{
		/// <summary>
		/// Only configures the model builder it is given and returns nothing; every builder result
		/// is discarded because each call changes the shared entity configuration in place.
		/// </summary>
		private void ConfigureUser(ModelBuilder modelBuilder)
		{
			_ = modelBuilder.Entity<User>(delegate(EntityTypeBuilder<User> entity)
			{
				_ = entity.ToTable("users");
				_ = entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");
				// The filter limits this index to rows whose site_role_id is 7, which the mapping
				// on SiteRoleId lists as Guest, so other users add no entries.
				_ = entity.HasIndex((User e) => e.SiteRoleId, "guest_user_index").HasFilter("(site_role_id = 7)");
				_ = entity.HasIndex((User e) => e.Luid, "index_users_on_luid");
				_ = entity.HasIndex((User e) => e.SystemUserId, "index_users_on_system_users_id");
				// Being unique, this pair lets a system user hold at most one users row per site;
				// a second insert for the same pair fails in the database.
				_ = entity.HasIndex((User e) => new
				{
					e.SystemUserId,
					e.SiteId
				}, "index_users_system_user_id_site_id").IsUnique();
				// Luid is unique only within a site, while the plain index above serves lookups on
				// luid alone.
				_ = entity.HasIndex((User e) => new
				{
					e.SiteId,
					e.Luid
				}, "users_luid_sites_id_unique").IsUnique();
				_ = entity.Property((User e) => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
				_ = entity.Property((User e) => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at")
					.HasComment("When the record was created.");
				// With HasDefaultValueSql, Entity Framework can leave the column out of an insert,
				// so the database expression supplies the value.
				_ = entity.Property((User e) => e.ExtractsRequired).HasDefaultValueSql("true").HasColumnName("extracts_required")
					.HasComment("SUPPRESS_DOC_OUTPUT");
				_ = entity.Property((User e) => e.LockVersion).HasDefaultValueSql("1").HasColumnName("lock_version")
					.HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
				_ = entity.Property((User e) => e.LoginAt).HasColumnType("timestamp without time zone").HasColumnName("login_at")
					.HasComment("The time of the most recent login for this user.");
				// The database function supplies the luid on insert, so new entities need not set
				// it.
				_ = entity.Property((User e) => e.Luid).HasDefaultValueSql("generate_uuid_safer()").HasColumnName("luid")
					.HasComment("An immutable identifier for the record.");
				_ = entity.Property((User e) => e.Nonce).HasMaxLength(32).HasColumnName("nonce")
					.HasComment("SUPPRESS_DOC_OUTPUT");
				_ = entity.Property((User e) => e.RawDataSuppressorTristate).HasDefaultValueSql("0").HasColumnName("raw_data_suppressor_tristate")
					.HasComment("SUPPRESS_DOC_OUTPUT");
				_ = entity.Property((User e) => e.RowLimit).HasColumnName("row_limit").HasComment("SUPPRESS_DOC_OUTPUT");
				_ = entity.Property((User e) => e.SiteId).HasColumnName("site_id").HasComment("A foreign key reference to the site that the user belongs to.");
				_ = entity.Property((User e) => e.SiteRoleId).HasColumnName("site_role_id").HasComment("The ID of the site role for this user. The mapping is below.\r\n0 = SiteAdministrator\r\n1 = SupportUser\r\n2 = Publisher\r\n3 = Interactor\r\n4 = ViewerWithPublish\r\n5 = Viewer\r\n6 = UnlicensedWithPublish\r\n7 = Guest\r\n8 = Unlicensed\r\n9 = BasicUser");
				_ = entity.Property((User e) => e.StorageLimit).HasColumnName("storage_limit").HasComment("SUPPRESS_DOC_OUTPUT");
				_ = entity.Property((User e) => e.SystemAdminAuto).HasDefaultValueSql("false").HasColumnName("system_admin_auto")
					.HasComment("A flag indicating if the user is a system_admin that is not explicitly a member of the site.");
				_ = entity.Property((User e) => e.SystemUserId).HasColumnName("system_user_id").HasComment("A foreign key reference to the system user that this user is identified with.");
				_ = entity.Property((User e) => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at")
					.HasComment("When the record was last updated.");
				// Each user row belongs to one Site, reachable from the Site side through its
				// Users collection.
				_ = entity.HasOne((User d) => d.Site).WithMany((Site p) => p.Users).HasForeignKey((User d) => d.SiteId)
					.HasConstraintName("users_site_id_fkey");
				// SystemUser likewise exposes all of its per-site rows through Users, joined on
				// system_user_id.
				_ = entity.HasOne((User d) => d.SystemUser).WithMany((SystemUser p) => p.Users).HasForeignKey((User d) => d.SystemUserId)
					.HasConstraintName("users_system_user_id_fkey");
			});
		}
	}
}
