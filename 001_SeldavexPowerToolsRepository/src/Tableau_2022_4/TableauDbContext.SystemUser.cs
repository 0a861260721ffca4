/*
 * Builds the Entity Framework Core mapping of SystemUser onto the PostgreSQL table system_users.
 * It sets the table and column names, documentation comments, indexes, column types and defaults,
 * and the link to Domain through DomainId. Everything happens inside a single configuration
 * callback on the model builder that is passed in, so it takes effect only while the model is
 * being built.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Registers the mapping on the given builder and returns nothing. Each property gets an
    /// explicit snake_case column name, so renaming a C# property does not rename its column.
    /// </summary>
    private void ConfigureSystemUser(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SystemUser>(entity =>
        {
            entity.ToTable("system_users");

            // The verbatim string doubles its quotes so the stored table comment contains "users"
            // in quotes.
            entity.HasComment(@"Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the ""users"" table.");

            // The only unique index here. Two rows may not share the same DomainId and AuthUserId
            // pair, but PostgreSQL treats nulls as distinct by default, so several rows in one
            // domain may each have a null AuthUserId.
            entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
                .IsUnique();

            // The unique index leads with DomainId, so it does not serve lookups by AuthUserId
            // alone; this index does.
            entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

            entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

            // This index is not unique, so the database allows the same name twice within one
            // domain.
            entity.HasIndex(e => new { e.DomainId, e.Name }, "index_system_users_on_domain_id_and_name");

            entity.HasIndex(e => e.Email, "index_system_users_on_email");

            entity.HasIndex(e => e.FriendlyName, "index_system_users_on_friendly_name");

            // Serves queries that filter or sort by friendly name and then by name.
            entity.HasIndex(e => new { e.FriendlyName, e.Name }, "index_system_users_on_friendly_name_and_name");

            entity.Property(e => e.Id)
                .HasComment("Primary key for the record.")
                .HasColumnName("id");

            // A "timestamp without time zone" column stores no offset, so the DateTime values
            // written here are kept as given, without any time zone conversion.
            entity.Property(e => e.ActivatedAt)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("activated_at");

            // With the PostgreSQL provider, HasMaxLength(255) produces a character varying(255)
            // column, so longer strings fail on save.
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
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at");

            // On insert, EF Core leaves out a bool that still holds false and lets the database
            // default apply. The default is also false, so a new row gets false either way.
            entity.Property(e => e.CustomDisplayName)
                .HasComment("If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done.")
                .HasDefaultValueSql("false")
                .HasColumnName("custom_display_name");

            entity.Property(e => e.DeletedAt)
                .HasComment("SUPPRESS_DOC_OUTPUT")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("deleted_at");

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

            // A new row gets an empty text value when EF Core leaves the column out of the insert.
            entity.Property(e => e.Keychain)
                .HasComment("The encyrpted keychain for the user.")
                .HasDefaultValueSql("''::text")
                .HasColumnName("keychain");

            entity.Property(e => e.LastFailedLogin)
                .HasComment("Date that represents the last time the user had an unsuccessful login.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_failed_login");

            entity.Property(e => e.LastPasswordUpdate)
                .HasComment("Date that represents the last time the user updated the password to the current value.")
                .HasColumnType("timestamp without time zone")
                .HasColumnName("last_password_update");

            // If the property is still 0 when a row is inserted, EF Core treats 0 as unset and
            // leaves the column out, so the database stores 1. The only options set here are this
            // default, a comment and a column name.
            entity.Property(e => e.LockVersion)
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                .HasDefaultValueSql("1")
                .HasColumnName("lock_version");

            entity.Property(e => e.Name)
                .HasComment("The username of the user.")
                .HasMaxLength(255)
                .HasColumnName("name");

            // Unlike the other string columns, this one has no length limit.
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

            // A new row starts in state 'passive' whenever the insert does not supply a value.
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
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at");

            // Each SystemUser points to one Domain, and a Domain lists its users in SystemUsers.
            // The foreign key constraint gets a fixed name, and no delete behavior is set here, so
            // EF Core's conventions decide it.
            entity.HasOne(d => d.Domain)
                .WithMany(p => p.SystemUsers)
                .HasForeignKey(d => d.DomainId)
                .HasConstraintName("system_users_domain_id_fkey");
        });
    }
}
