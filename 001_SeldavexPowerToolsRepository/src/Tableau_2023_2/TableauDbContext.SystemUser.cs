/*
 * Maps the SystemUser entity onto the "system_users" table for Entity Framework Core. It sets the
 * table name and its description, the lookup and uniqueness indexes, each column's name, size,
 * store type, default and comment, and the link from each user to its Domain. The calls only
 * declare the model and run no queries. They take effect only on the ModelBuilder passed in while
 * the context builds its model.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Adds the SystemUser configuration to the given builder. Each HasIndex, Property and
        /// HasOne call adds to the same entity builder, so their order inside the lambda does not
        /// change the resulting model.
        /// </summary>
        private void ConfigureSystemUser(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SystemUser>(entity =>
            {
                // Gives the exact snake_case table name so EF does not derive a table name from
                // the class or set name by convention.
                entity.ToTable("system_users");

                entity.HasComment(@"Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the ""users"" table.");

                // Makes the pair unique, not each column. For example, (1, "x") and (2, "x") can
                // both exist, but a second (1, "x") is rejected by the database when saved.
                entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
                    .IsUnique();

                // The composite index above leads with DomainId, so this separate index serves
                // lookups by AuthUserId alone.
                entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

                entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

                // Unlike the domain and auth id pair, this index is not unique, so the database
                // itself does not stop two rows from sharing a domain and name.
                entity.HasIndex(e => new { e.DomainId, e.Name }, "index_system_users_on_domain_id_and_name");

                entity.HasIndex(e => e.Email, "index_system_users_on_email");

                entity.HasIndex(e => e.FriendlyName, "index_system_users_on_friendly_name");

                entity.HasIndex(e => new { e.FriendlyName, e.Name }, "index_system_users_on_friendly_name_and_name");

                // Under EF convention, a property named Id becomes the primary key, so no explicit
                // HasKey call is needed.
                entity.Property(e => e.Id).HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // The PostgreSQL type "timestamp without time zone" stores no offset. Any time
                // zone meaning a DateTime carries is not kept in this column.
                entity.Property(e => e.ActivatedAt).HasColumnType("timestamp without time zone").HasColumnName("activated_at")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.ActivationCode).HasMaxLength(255).HasColumnName("activation_code")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.AdminLevel).HasColumnName("admin_level")
                    .HasComment("Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin");

                entity.Property(e => e.AssetKeyId).HasColumnName("asset_key_id")
                    .HasComment("The id for the asset encryption key used to encrypt the keychain for this user.");

                entity.Property(e => e.AuthUserId).HasMaxLength(255).HasColumnName("auth_user_id")
                    .HasComment("An external, immutable identifier for the user provided by an external authorization system.");

                entity.Property(e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");

                // The database fills in false only when an insert leaves this column out. A value
                // that EF sends explicitly overrides this default.
                entity.Property(e => e.CustomDisplayName).HasDefaultValueSql("false").HasColumnName("custom_display_name")
                    .HasComment("If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done.");

                entity.Property(e => e.DeletedAt).HasColumnType("timestamp without time zone").HasColumnName("deleted_at")            
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.DomainId).HasColumnName("domain_id")
                    .HasComment("The domain for this user.");

                entity.Property(e => e.Email).HasMaxLength(255).HasColumnName("email")
                    .HasComment("The email of the user.");
                
                entity.Property(e => e.FailedLoginAttempts).HasColumnName("failed_login_attempts")
                    .HasComment("Integer that represents the number of failed attempts since the last successful login.");

                entity.Property(e => e.ForcePasswordUpdate).HasColumnName("force_password_update")
                    .HasComment("Boolean that represents if we want to force a password reset on the user the next time it tries to log in.");

                entity.Property(e => e.FriendlyName).HasMaxLength(255).HasColumnName("friendly_name")
                    .HasComment("A friendly name that might be used in the GUI to refer to the user.");

                entity.Property(e => e.HashedPassword).HasMaxLength(255).HasColumnName("hashed_password")
                    .HasComment("Hashed password - only used for local authentication.");

                entity.Property(e => e.Keychain).HasDefaultValueSql("''::text").HasColumnName("keychain")
                    .HasComment("The encyrpted keychain for the user.");

                entity.Property(e => e.LastFailedLogin).HasColumnType("timestamp without time zone").HasColumnName("last_failed_login")
                    .HasComment("Date that represents the last time the user had an unsuccessful login.");

                entity.Property(e => e.LastPasswordUpdate).HasColumnType("timestamp without time zone").HasColumnName("last_password_update")
                    .HasComment("Date that represents the last time the user updated the password to the current value.");

                // The database starts this counter at 1 when an insert omits it.
                entity.Property(e => e.LockVersion).HasDefaultValueSql("1").HasColumnName("lock_version")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

                entity.Property(e => e.Name).HasMaxLength(255).HasColumnName("name")
                    .HasComment("The username of the user.");

                // Declaring "character varying" with no length leaves this column unbounded in
                // PostgreSQL, unlike the 255-character columns around it.
                entity.Property(e => e.ProtectedPassword).HasColumnType("character varying").HasColumnName("protected_password")
                    .HasComment("Protected form of the user password - only used for local authentication.");

                entity.Property(e => e.ProtectedPasswordBadFormat).HasColumnName("protected_password_bad_format")
                    .HasComment("Set to true if protected password format unrecognized");

                entity.Property(e => e.Salt).HasMaxLength(255).HasColumnName("salt")
                    .HasComment("The salt used when hashing the password - only used for local authentication.");

                // HasMaxLength sets the column size to 255, and the database supplies the text
                // 'passive', cast to varchar, when an insert gives no state.
                entity.Property(e => e.State).HasMaxLength(255).HasDefaultValueSql("'passive'::character varying").HasColumnName("state")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.Sys).HasDefaultValueSql("false").HasColumnName("sys")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Is this ever anything but false?");

                entity.Property(e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");

                // Each system user points to one Domain through DomainId, and Domain.SystemUsers
                // holds the reverse collection. The constraint name matches the existing foreign
                // key so that the model and the database agree.
                entity.HasOne(d => d.Domain).WithMany(p => p.SystemUsers).HasForeignKey(d => d.DomainId).HasConstraintName("system_users_domain_id_fkey");
            });
        }
    }
}
