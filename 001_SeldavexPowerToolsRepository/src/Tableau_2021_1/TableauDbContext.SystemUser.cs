/*
 * Maps the SystemUser entity onto the PostgreSQL "system_users" table through EF Core's fluent
 * API, setting its table name, table comment, indexes, column names, types, lengths and database
 * defaults, and its link to Domain. ConfigureSystemUser only records this mapping on the
 * ModelBuilder it is given, so it takes effect only when the context invokes it while building its
 * model.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1;

internal partial class TableauDbContext : DbContext
{
    private void ConfigureSystemUser(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SystemUser>(entity =>
        {
            // Without this explicit name, EF would name the table by convention from the DbSet or
            // class name, which would not match the existing schema.
            entity.ToTable("system_users");


            // The text becomes the table's database comment in generated DDL and has no effect on
            // queries.
            entity.HasComment("Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table.");

            // The pair must be unique, not each column alone: (DomainId 1, "abc") and (DomainId 2,
            // "abc") can coexist, but a second (1, "abc") is rejected by the database when saving.
            // In PostgreSQL, nulls count as distinct by default, so rows with a null in either
            // column never collide here.
            entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
                    .IsUnique();

            // The composite index leads with DomainId, so lookups by AuthUserId alone rely on this
            // separate index.
            entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

            // Indexes the foreign key column used by the Domain relationship configured below.
            entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

            // This index is not unique, so several users may share an email.
            entity.HasIndex(e => e.Email, "index_system_users_on_email");

            // No HasKey call appears here, so Id is the primary key by EF's naming convention.
            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record.");

            // This column type stores no offset, so code that reads or writes these DateTime
            // values must agree on the time zone they use.
            entity.Property(e => e.ActivatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("activated_at")
                .HasComment("SUPPRESS_DOC_OUTPUT");

            // With HasMaxLength(255), the column maps to character varying(255), and the database
            // rejects longer strings on save.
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

            // The default lives in the schema, so it also applies to rows inserted outside EF.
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

            // New rows get an empty text value rather than null when the insert does not supply a
            // value.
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

            // Nothing in this mapping marks LockVersion as a concurrency token, so EF itself does
            // not compare or increment it here.
            entity.Property(e => e.LockVersion)
                .HasColumnName("lock_version")
                .HasDefaultValueSql("1")
                .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");

            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasColumnName("name")
                .HasComment("The username of the user.");

            // Unlike the 255-limited string columns, "character varying" without a length leaves
            // this column unbounded.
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

            // Rows inserted without a state start as 'passive'.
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

            // Each SystemUser has one Domain, and a Domain has many SystemUsers. The constraint
            // name matches the existing schema, and because no delete behavior is set, EF's
            // conventional delete behavior for this relationship applies.
            entity.HasOne(d => d.Domain)
                .WithMany(p => p.SystemUsers)
                .HasForeignKey(d => d.DomainId)
                .HasConstraintName("system_users_domain_id_fkey");
        });

    }
}
