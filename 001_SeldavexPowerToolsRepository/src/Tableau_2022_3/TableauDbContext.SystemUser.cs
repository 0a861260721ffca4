/*
 * Maps the SystemUser entity onto the system_users table through the EF Core fluent API. It sets
 * the table name and table comment, seven named indexes, and each property's column name, type,
 * length, default and comment, then links every user to a Domain by DomainId. The method only
 * records configuration on the ModelBuilder it is given, so it has effect only when invoked while
 * the model is being built.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class TableauDbContext : DbContext
	{
		private void ConfigureSystemUser(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<SystemUser>(entity =>
			{
				// Property names differ from the snake_case column names, so every property below
				// sets HasColumnName explicitly; dropping one would make EF look for a column with
				// the property's own name.
				entity.ToTable("system_users");

				entity.HasComment("Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table.");

				// Unique across the pair only: two users may share an AuthUserId if their DomainId
				// differs, but a second row with the same DomainId and AuthUserId is rejected by
				// the database.
				entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
					.IsUnique();

				// Index names are given explicitly so the model matches the names already in the
				// database; changing a name here makes EF treat it as a different index when
				// comparing models.
				entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

				entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

				// Unlike the DomainId and AuthUserId pair, this pair is not unique, so this
				// mapping does not stop two users in one domain from having the same Name.
				entity.HasIndex(e => new { e.DomainId, e.Name }, "index_system_users_on_domain_id_and_name");

				entity.HasIndex(e => e.Email, "index_system_users_on_email");

				entity.HasIndex(e => e.FriendlyName, "index_system_users_on_friendly_name");

				entity.HasIndex(e => new { e.FriendlyName, e.Name }, "index_system_users_on_friendly_name_and_name");

				entity.Property(e => e.Id)
					.HasComment("Primary key for the record.")
					.HasColumnName("id");

				// A timestamp without time zone stores no offset, so every reader and writer of
				// these timestamp columns must agree on which zone the values are in.
				entity.Property(e => e.ActivatedAt)
					.HasComment("SUPPRESS_DOC_OUTPUT")
					.HasColumnName("activated_at")
					.HasColumnType("timestamp without time zone");

				entity.Property(e => e.ActivationCode)
					.HasComment("SUPPRESS_DOC_OUTPUT")
					.HasMaxLength(255)
					.HasColumnName("activation_code");

				entity.Property(e => e.AdminLevel)
					.HasComment("Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin")
					.HasColumnName("admin_level");

				entity.Property(e => e.AssetKeyId)
					.HasComment("The id for the asset encryption key used to encrypt the keychain for this user.")
					.HasColumnName("asset_key_id");

				entity.Property(e => e.AuthUserId)
					.HasComment("An external, immutable identifier for the user provided by an external authorization system.")
					.HasMaxLength(255)
					.HasColumnName("auth_user_id");

				entity.Property(e => e.CreatedAt)
					.HasComment("The time at which this record was created.")
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone");

				// With a database default on a bool, EF leaves the column out of an insert when
				// the value is false and lets the database fill it in. Because the default is also
				// false, the stored result is the same either way.
				entity.Property(e => e.CustomDisplayName)
					.HasComment("If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done.")
					.HasDefaultValueSql("false")
					.HasColumnName("custom_display_name");

				entity.Property(e => e.DeletedAt)
					.HasComment("SUPPRESS_DOC_OUTPUT")
					.HasColumnName("deleted_at")
					.HasColumnType("timestamp without time zone");

				entity.Property(e => e.DomainId)
					.HasComment("The domain for this user.")
					.HasColumnName("domain_id");

				entity.Property(e => e.Email)
					.HasComment("The email of the user.")
					.HasMaxLength(255)
					.HasColumnName("email");

				entity.Property(e => e.FailedLoginAttempts)
					.HasComment("Integer that represents the number of failed attempts since the last successful login.")
					.HasColumnName("failed_login_attempts");

				entity.Property(e => e.ForcePasswordUpdate)
					.HasComment("Boolean that represents if we want to force a password reset on the user the next time it tries to log in.")
					.HasColumnName("force_password_update");

				entity.Property(e => e.FriendlyName)
					.HasComment("A friendly name that might be used in the GUI to refer to the user.")
					.HasMaxLength(255)
					.HasColumnName("friendly_name");

				entity.Property(e => e.HashedPassword)
					.HasComment("Hashed password - only used for local authentication.")
					.HasMaxLength(255)
					.HasColumnName("hashed_password");

				entity.Property(e => e.Keychain)
					.HasComment("The encyrpted keychain for the user.")
					.HasDefaultValueSql("''::text")
					.HasColumnName("keychain");

				entity.Property(e => e.LastFailedLogin)
					.HasComment("Date that represents the last time the user had an unsuccessful login.")
					.HasColumnName("last_failed_login")
					.HasColumnType("timestamp without time zone");

				entity.Property(e => e.LastPasswordUpdate)
					.HasComment("Date that represents the last time the user updated the password to the current value.")
					.HasColumnName("last_password_update")
					.HasColumnType("timestamp without time zone");

				// Only a default of 1 is configured here; nothing in this mapping makes EF compare
				// or increment this column when it saves changes.
				entity.Property(e => e.LockVersion)
					.HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
					.HasDefaultValueSql("1")
					.HasColumnName("lock_version");

				entity.Property(e => e.Name)
					.HasComment("The username of the user.")
					.HasMaxLength(255)
					.HasColumnName("name");

				// Declared as character varying with no length, so unlike the 255-limited strings
				// above this column has no size cap from the model.
				entity.Property(e => e.ProtectedPassword)
					.HasComment("Protected form of the user password - only used for local authentication.")
					.HasColumnType("character varying")
					.HasColumnName("protected_password");

				entity.Property(e => e.ProtectedPasswordBadFormat)
					.HasComment("Set to true if protected password format unrecognized")
					.HasColumnName("protected_password_bad_format");

				entity.Property(e => e.Salt)
					.HasComment("The salt used when hashing the password - only used for local authentication.")
					.HasMaxLength(255)
					.HasColumnName("salt");

				// When an insert omits State, the database stores 'passive'; any value written
				// must also fit within 255 characters.
				entity.Property(e => e.State)
					.HasComment("SUPPRESS_DOC_OUTPUT")
					.HasMaxLength(255)
					.HasDefaultValueSql("'passive'::character varying")
					.HasColumnName("state");

				entity.Property(e => e.Sys)
					.HasComment("SUPPRESS_DOC_OUTPUT: Is this ever anything but false?")
					.HasDefaultValueSql("false")
					.HasColumnName("sys");

				entity.Property(e => e.UpdatedAt)
					.HasComment("The last time any changes were made to this record.")
					.HasColumnName("updated_at")
					.HasColumnType("timestamp without time zone");

				// One Domain owns many system users through DomainId. No OnDelete is set, so EF's
				// default delete behaviour for this relationship applies, and the constraint name
				// matches the existing foreign key.
				entity.HasOne(d => d.Domain)
					.WithMany(p => p.SystemUsers)
					.HasForeignKey(d => d.DomainId)
					.HasConstraintName("system_users_domain_id_fkey");
			});
		}
	}
}
