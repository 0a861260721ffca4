/*
 * Builds the Entity Framework Core model for the system user entity against the PostgreSQL-style
 * system_users table. A single static method receives the entity builder and sets, in turn, the
 * table and its description, secondary indexes, per-column names, types, lengths, defaults and
 * descriptions, and finally the foreign key to Domain. The mapping only changes the builder it is
 * handed, so it affects the model only when called with the SystemUser builder during model
 * creation.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Static and side-effect free apart from the builder argument, so it can be called once
        /// per model build without sharing state.
        /// </summary>
        private static void ConfigureSystemUser(EntityTypeBuilder<SystemUser> entity)
        {
            entity.ToTable("system_users");
            // HasComment text is stored as database metadata on the table or column in generated
            // schema, and does not change query behaviour.
            entity.HasComment("Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table.");

            // The pair must be unique, so one AuthUserId may repeat across domains but not within
            // one domain; a second insert with the same pair fails at the database. In PostgreSQL,
            // rows with a null AuthUserId do not collide under this index.
            entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
                .IsUnique();

            // Separate from the composite index, which leads with DomainId and so cannot serve
            // lookups on AuthUserId alone.
            entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

            entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

            // Not unique, so the database itself allows two users with the same name in one
            // domain.
            entity.HasIndex(e => new { e.DomainId, e.Name }, "index_system_users_on_domain_id_and_name");

            entity.HasIndex(e => e.Email, "index_system_users_on_email");

            entity.HasIndex(e => e.FriendlyName, "index_system_users_on_friendly_name");

            // Column order matters: this index helps filters or sorts led by FriendlyName, not
            // queries on Name alone.
            entity.HasIndex(e => new { e.FriendlyName, e.Name }, "index_system_users_on_friendly_name_and_name");

            // No key is configured here; EF Core's convention treats a property named Id as the
            // primary key.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record.");

            // This column type keeps no offset, so readers and writers must agree on which time
            // zone the stored values mean.
            entity.Property(e => e.ActivatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("activated_at")
                .HasComment("SUPPRESS_DOC_OUTPUT");

            // HasMaxLength(255) becomes varchar(255) in generated schema, and the database rejects
            // longer values on write.
            entity.Property(e => e.ActivationCode)
                .HasMaxLength(255)
                .HasColumnName("activation_code")
                .HasComment("SUPPRESS_DOC_OUTPUT");

            entity.Property(e => e.AdminLevel)
                .HasColumnName("admin_level")
                .HasComment("Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin");

            entity.Property(e => e.AssetKeyId)
                .HasColumnName("asset_key_id")
                .HasComment("The id for the asset encryption key used to encrypt the keychain for this user.");

            entity.Property(e => e.AuthUserId)
                .HasMaxLength(255)
                .HasColumnName("auth_user_id")
                .HasComment("An external, immutable identifier for the user provided by an external authorization system.");

            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at")
                .HasComment("The time at which this record was created.");

            // A SQL default applies only when the insert leaves the column out; EF Core omits the
            // property when it holds the CLR default, and the two agree here on false.
            entity.Property(e => e.CustomDisplayName)
                .HasColumnName("custom_display_name")
                .HasDefaultValueSql("false")
                .HasComment("If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done.");

            entity.Property(e => e.DeletedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("deleted_at")
                .HasComment("SUPPRESS_DOC_OUTPUT");

            entity.Property(e => e.DomainId)
                .HasColumnName("domain_id")
                .HasComment("The domain for this user.");

            entity.Property(e => e.Email)
                .HasMaxLength(255)
                .HasColumnName("email")
                .HasComment("The email of the user.");

            entity.Property(e => e.FailedLoginAttempts)
                .HasColumnName("failed_login_attempts")
                .HasComment("Integer that represents the number of failed attempts since the last successful login.");

            entity.Property(e => e.ForcePasswordUpdate)
                .HasColumnName("force_password_update")
                .HasComment("Boolean that represents if we want to force a password reset on the user the next time it tries to log in.");

            entity.Property(e => e.FriendlyName)
                .HasMaxLength(255)
                .HasColumnName("friendly_name")
                .HasComment("A friendly name that might be used in the GUI to refer to the user.");

            entity.Property(e => e.HashedPassword)
                .HasMaxLength(255)
                .HasColumnName("hashed_password")
                .HasComment("Hashed password - only used for local authentication.");

            entity.Property(e => e.Keychain)
                .HasColumnName("keychain")
                .HasDefaultValueSql("''::text")
                .HasComment("The encyrpted keychain for the user.");

            entity.Property(e => e.LastFailedLogin)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_failed_login")
                .HasComment("Date that represents the last time the user had an unsuccessful login.");

            entity.Property(e => e.LastPasswordUpdate)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_password_update")
                .HasComment("Date that represents the last time the user updated the password to the current value.");

            entity.Property(e => e.LockVersion)
                .HasColumnName("lock_version")
                .HasDefaultValueSql("1")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasColumnName("name")
                .HasComment("The username of the user.");

            // Unlike the other string columns, this one has no length cap because the type is
            // unbounded character varying.
            entity.Property(e => e.ProtectedPassword)
                .HasColumnType("character varying")
                .HasColumnName("protected_password")
                .HasComment("Protected form of the user password - only used for local authentication.");

            entity.Property(e => e.ProtectedPasswordBadFormat)
                .HasColumnName("protected_password_bad_format")
                .HasComment("Set to true if protected password format unrecognized");

            entity.Property(e => e.Salt)
                .HasMaxLength(255)
                .HasColumnName("salt")
                .HasComment("The salt used when hashing the password - only used for local authentication.");

            // New rows get the SQL literal 'passive' when State is not sent with the insert.
            entity.Property(e => e.State)
                .HasMaxLength(255)
                .HasColumnName("state")
                .HasDefaultValueSql("'passive'::character varying")
                .HasComment("SUPPRESS_DOC_OUTPUT");

            entity.Property(e => e.Sys)
                .HasColumnName("sys")
                .HasDefaultValueSql("false")
                .HasComment("SUPPRESS_DOC_OUTPUT: Is this ever anything but false?");

            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at")
                .HasComment("The last time any changes were made to this record.");

            // One Domain has many SystemUsers through DomainId. The constraint name is fixed so
            // the model matches the existing database, and with no OnDelete call the delete
            // behaviour follows EF Core's convention for whether DomainId is required.
            entity.HasOne(d => d.Domain)
                .WithMany(p => p.SystemUsers)
                .HasForeignKey(d => d.DomainId)
                .HasConstraintName("system_users_domain_id_fkey");
        }
    }
}
