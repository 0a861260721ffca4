/*
 * Maps the SystemUser entity onto the PostgreSQL system_users table through EF Core's fluent model
 * API. The mapping covers the table name and comment, the indexes, each column's name, type,
 * length, default and comment, and the foreign key to the user's domain. ConfigureSystemUser only
 * records this configuration on the ModelBuilder it is handed, so it takes effect only when it is
 * called while the model is being built. Column and table names here must match the live schema,
 * or generated SQL will name columns that do not exist.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
partial class TableauDbContext
{
    /// <summary>
    /// Everything below is configuration on the given builder, and no database work happens here.
    /// </summary>
    private void ConfigureSystemUser(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SystemUser>(entity =>
        {
            entity.ToTable("system_users");
            entity.HasComment("Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table.");
            // The pair (DomainId, AuthUserId) must be unique. The same external id may therefore
            // repeat across domains but only once within a domain. Under PostgreSQL's default
            // unique-index rules, rows where either column is null never clash.
            entity.HasIndex(e => new { e.DomainId, e.AuthUserId },
                "UNIQUE_DOMAIN_ID_AUTH_USER_ID").IsUnique();
            entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");
            entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");
            // This index is not unique, so neither the database nor EF Core stops two users in one
            // domain from sharing a name.
            entity.HasIndex(e => new { e.DomainId, e.Name },
                "index_system_users_on_domain_id_and_name");
            entity.HasIndex(e => e.Email, "index_system_users_on_email");
            entity.HasIndex(e => e.FriendlyName, "index_system_users_on_friendly_name");
            entity.HasIndex(e => new { e.FriendlyName, e.Name },
                "index_system_users_on_friendly_name_and_name");
            // Each index and column name is given explicitly, so EF Core's naming conventions are
            // never applied to this table.
            entity.Property(e => e.Id)
                .HasComment("Primary key for the record.")
                .HasColumnName("id");
            // HasComment only sets the database comment when the schema is generated from this
            // model, and it has no effect on queries.
            entity.Property(e => e.ActivatedAt)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("activated_at");
            entity.Property(e => e.ActivationCode)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasMaxLength(255)
                .HasColumnName("activation_code");
            // No check constraint is configured here, so values other than the 10 and 0 named in
            // the comment are not rejected.
            entity.Property(e => e.AdminLevel)
                .HasComment("Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin")
                .HasColumnName("admin_level");
            entity.Property(e => e.AssetKeyId)
                .HasComment("The id for the asset encryption key used to encrypt the keychain for this user.")
                .HasColumnName("asset_key_id");
            entity.Property(e => e.AuthUserId)
                .HasMaxLength(255)
                .HasComment("An external, immutable identifier for the user provided by an external authorization system.")
                .HasColumnName("auth_user_id");
            entity.Property(e => e.CreatedAt)
                .HasComment("The time at which this record was created.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");
            // With a SQL default, an inserted row that leaves this flag at the CLR default gets
            // the database's false.
            entity.Property(e => e.CustomDisplayName)
                .HasDefaultValueSql("false")
                .HasComment("If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done.")
                .HasColumnName("custom_display_name");
            entity.Property(e => e.DeletedAt)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("deleted_at");
            entity.Property(e => e.DomainId)
                .HasComment("The domain for this user.")
                .HasColumnName("domain_id");
            entity.Property(e => e.Email)
                .HasMaxLength(255)
                .HasComment("The email of the user.")
                .HasColumnName("email");
            entity.Property(e => e.FailedLoginAttempts)
                .HasComment("Integer that represents the number of failed attempts since the last successful login.")
                .HasColumnName("failed_login_attempts");
            entity.Property(e => e.ForcePasswordUpdate)
                .HasComment("Boolean that represents if we want to force a password reset on the user the next time it tries to log in.")
                .HasColumnName("force_password_update");
            entity.Property(e => e.FriendlyName)
                .HasMaxLength(255)
                .HasComment("A friendly name that might be used in the GUI to refer to the user.")
                .HasColumnName("friendly_name");
            entity.Property(e => e.HashedPassword)
                .HasMaxLength(255)
                .HasComment("Hashed password - only used for local authentication.")
                .HasColumnName("hashed_password");
            entity.Property(e => e.Keychain)
                .HasDefaultValueSql("''::text")
                .HasComment("The encyrpted keychain for the user.")
                .HasColumnName("keychain");
            entity.Property(e => e.LastFailedLogin)
                .HasComment("Date that represents the last time the user had an unsuccessful login.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_failed_login");
            entity.Property(e => e.LastPasswordUpdate)
                .HasComment("Date that represents the last time the user updated the password to the current value.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_password_update");
            // When an insert leaves LockVersion at its CLR default, EF Core omits the column and
            // the database stores 1. This mapping does not mark the property as a concurrency
            // token, so EF Core does not compare it when it updates a row.
            entity.Property(e => e.LockVersion)
                .HasDefaultValueSql("1")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasColumnName("lock_version");
            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasComment("The username of the user.")
                .HasColumnName("name");
            // The type is given as character varying with no length. Unlike the 255-limited
            // columns, PostgreSQL therefore enforces no maximum here.
            entity.Property(e => e.ProtectedPassword)
                .HasComment("Protected form of the user password - only used for local authentication.")
                .HasColumnType("character varying")
                .HasColumnName("protected_password");
            entity.Property(e => e.ProtectedPasswordBadFormat)
                .HasComment("Set to true if protected password format unrecognized")
                .HasColumnName("protected_password_bad_format");
            entity.Property(e => e.Salt)
                .HasMaxLength(255)
                .HasComment("The salt used when hashing the password - only used for local authentication.")
                .HasColumnName("salt");
            // A new row inserted without a state gets 'passive' from the database default.
            entity.Property(e => e.State)
                .HasDefaultValueSql("'passive'::character varying")
                .HasMaxLength(255)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnName("state");
            entity.Property(e => e.Sys)
                .HasDefaultValueSql("false")
                .HasComment("SUPPRESS_DOC_OUTPUT: Is this ever anything but false?")
                .HasColumnName("sys");
            entity.Property(e => e.UpdatedAt)
                .HasComment("The last time any changes were made to this record.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");

            // Each SystemUser points to one Domain through DomainId, and Domain.SystemUsers is the
            // reverse collection. No delete behavior is set, so EF Core's convention for the
            // nullability of DomainId decides what happens to users when their domain is deleted.
            entity.HasOne(d => d.Domain)
                .WithMany(p => p.SystemUsers)
                .HasForeignKey(d => d.DomainId)
                .HasConstraintName("system_users_domain_id_fkey");
        });
    }
}
}
