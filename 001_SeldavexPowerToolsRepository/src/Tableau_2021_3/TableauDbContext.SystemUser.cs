/*
 * Configures how EF Core maps the SystemUser entity onto the system_users table, covering column
 * names, SQL types, lengths, defaults, documentation comments, indexes and the link to Domain. The
 * single private method belongs to the partial TableauDbContext. It only fills in the ModelBuilder
 * it is handed and never reads or writes rows. Queries are built from the names and types declared
 * here, so they must match the database schema.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// This takes effect only when it is invoked with the ModelBuilder while the model is being
        /// created. EF Core does not pick up changes made after the model has been built.
        /// </summary>
        private void ConfigureSystemUser(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SystemUser>(entity =>
            {
                // The C# property names may change freely, but the table name here and every
                // HasColumnName string must keep matching the snake_case names in the database.
                entity.ToTable("system_users");

                entity.HasComment("Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table.");

                // Uniqueness applies to the pair, so the same AuthUserId may appear under
                // different domains. In PostgreSQL, rows where either column is NULL never count
                // as duplicates.
                entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID").IsUnique();

                // The composite index above leads with DomainId, so it cannot serve lookups by
                // AuthUserId alone. That is the reason this separate index exists.
                entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

                entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

                entity.HasIndex(e => e.Email, "index_system_users_on_email");

                // By convention, EF Core treats a property named Id as the primary key, so no
                // HasKey call is needed.
                entity.Property(e => e.Id).HasComment("Primary key for the record.").HasColumnName("id");

                // This type stores no offset, so every reader and writer must agree on which zone
                // these timestamps represent.
                entity.Property(e => e.ActivatedAt).HasComment("SUPPRESS_DOC_OUTPUT").HasColumnType("timestamp without time zone").HasColumnName("activated_at");

                // HasMaxLength(255) becomes character varying(255), and the database rejects
                // longer strings when changes are saved.
                entity.Property(e => e.ActivationCode).HasComment("SUPPRESS_DOC_OUTPUT").HasMaxLength(255).HasColumnName("activation_code");
                                
                entity.Property(e => e.AdminLevel).HasComment("Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin").HasColumnName("admin_level");

                entity.Property(e => e.AssetKeyId).HasComment("The id for the asset encryption key used to encrypt the keychain for this user.").HasColumnName("asset_key_id");
                
                entity.Property(e => e.AuthUserId).HasComment("An external, immutable identifier for the user provided by an external authorization system.").HasMaxLength(255).HasColumnName("auth_user_id");
                
                entity.Property(e => e.CreatedAt).HasComment("The time at which this record was created.").HasColumnType("timestamp without time zone").HasColumnName("created_at");

                // When a property has a SQL default, EF Core omits it from the INSERT if its CLR
                // value is the type's default. A new user left at false therefore gets the
                // database's false.
                entity.Property(e => e.CustomDisplayName).HasComment("If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done.").HasDefaultValueSql("false").HasColumnName("custom_display_name");

                entity.Property(e => e.DeletedAt).HasComment("SUPPRESS_DOC_OUTPUT").HasColumnType("timestamp without time zone").HasColumnName("deleted_at");

                entity.Property(e => e.DomainId).HasComment("The domain for this user.").HasColumnName("domain_id");

                entity.Property(e => e.Email).HasComment("The email of the user.").HasMaxLength(255).HasColumnName("email");

                entity.Property(e => e.FailedLoginAttempts).HasComment("Integer that represents the number of failed attempts since the last successful login.").HasColumnName("failed_login_attempts");

                entity.Property(e => e.ForcePasswordUpdate).HasComment("Boolean that represents if we want to force a password reset on the user the next time it tries to log in.").HasColumnName("force_password_update");
                
                entity.Property(e => e.FriendlyName).HasComment("A friendly name that might be used in the GUI to refer to the user.").HasMaxLength(255).HasColumnName("friendly_name");
                
                entity.Property(e => e.HashedPassword).HasComment("Hashed password - only used for local authentication.").HasMaxLength(255).HasColumnName("hashed_password");
                
                entity.Property(e => e.Keychain).HasComment("The encyrpted keychain for the user.").HasDefaultValueSql("''::text").HasColumnName("keychain");
                
                entity.Property(e => e.LastFailedLogin).HasComment("Date that represents the last time the user had an unsuccessful login.").HasColumnType("timestamp without time zone").HasColumnName("last_failed_login");

                entity.Property(e => e.LastPasswordUpdate).HasComment("Date that represents the last time the user updated the password to the current value.").HasColumnType("timestamp without time zone").HasColumnName("last_password_update");

                // A new entity whose lock_version is left at its CLR default has that column
                // omitted from the INSERT, so the database fills in 1. Nothing in this mapping
                // marks the property as a concurrency token, so EF Core itself does not compare it
                // on update.
                entity.Property(e => e.LockVersion).HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.").HasDefaultValueSql("1").HasColumnName("lock_version");
                                
                entity.Property(e => e.Name).HasComment("The username of the user.").HasMaxLength(255).HasColumnName("name");

                // Unlike the other text columns, this type has no length, so no 255 limit applies.
                entity.Property(e => e.ProtectedPassword).HasComment("Protected form of the user password - only used for local authentication.").HasColumnType("character varying").HasColumnName("protected_password");

                entity.Property(e => e.ProtectedPasswordBadFormat).HasComment("Set to true if protected password format unrecognized").HasColumnName("protected_password_bad_format");

                entity.Property(e => e.Salt).HasComment("The salt used when hashing the password - only used for local authentication.").HasMaxLength(255).HasColumnName("salt");

                // New rows saved without an explicit state get 'passive' from the database.
                entity.Property(e => e.State).HasComment("SUPPRESS_DOC_OUTPUT").HasDefaultValueSql("'passive'::character varying").HasMaxLength(255).HasColumnName("state");

                entity.Property(e => e.Sys).HasComment("SUPPRESS_DOC_OUTPUT: Is this ever anything but false?").HasDefaultValueSql("false").HasColumnName("sys");

                entity.Property(e => e.UpdatedAt).HasComment("The last time any changes were made to this record.").HasColumnType("timestamp without time zone").HasColumnName("updated_at");

                // Each SystemUser points to one Domain through DomainId, and Domain.SystemUsers
                // holds the reverse collection. The constraint name matches the foreign key that
                // already exists in the schema.
                entity.HasOne(d => d.Domain).WithMany(p => p.SystemUsers).HasForeignKey(d => d.DomainId).HasConstraintName("system_users_domain_id_fkey");
            });
        }
    }
}
