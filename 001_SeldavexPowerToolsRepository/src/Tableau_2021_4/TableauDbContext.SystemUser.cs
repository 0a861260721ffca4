/*
 * Builds the Entity Framework Core mapping that ties the SystemUser class to the PostgreSQL table
 * system_users. It names the table and columns, sets column types, length limits, SQL defaults and
 * database comments, and adds indexes. It also declares the foreign key from each user to its
 * Domain. This partial class part only has an effect when ConfigureSystemUser runs with the
 * context's ModelBuilder while the model is being built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using System;
using System.Linq;

using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Everything is registered on the ModelBuilder passed in; nothing is read back or
        /// returned, so the mapping exists only for the model being built in that call.
        /// </summary>
        private void ConfigureSystemUser(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SystemUser>(entity =>
            {
                // An explicit table name replaces EF's naming convention, which would not produce
                // this snake_case name.
                entity.ToTable("system_users");

                // HasComment is stored in the model and emitted by migrations as the PostgreSQL
                // table comment; it does not change queries.
                entity.HasComment("Each record represents a user of the server. These records " +
                    "correspond to login identity. A single system_user may potentially be able to login " +
                    "to multiple sites. The linkage between a system_user and their allowed sites " +
                    "is defined through the \"users\" table.");

                // This composite unique index rejects a second row with the same DomainId and
                // AuthUserId pair. PostgreSQL by default treats NULLs as distinct in unique
                // indexes, so rows with a null in either column do not collide.
                entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
                    .IsUnique();

                // AuthUserId is not the leading column of the composite index, so lookups by
                // AuthUserId alone rely on this separate index.
                entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

                entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

                // This index is not unique, so several users may share an email address.
                entity.HasIndex(e => e.Email, "index_system_users_on_email");

                // No key is configured explicitly, so EF's convention makes the property named Id
                // the primary key.
                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                // The column stores no offset, so these values come back without any time zone
                // information.
                entity.Property(e => e.ActivatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("activated_at")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // With Npgsql, HasMaxLength(255) becomes character varying(255), and the database
                // rejects a longer string when it is saved.
                entity.Property(e => e.ActivationCode)
                    .HasColumnName("activation_code")
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.AdminLevel)
                    .HasColumnName("admin_level")
                    .HasComment("Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin");

                entity.Property(e => e.AssetKeyId)
                    .HasColumnName("asset_key_id")
                    .HasComment("The id for the asset encryption key used to encrypt the keychain for this user.");

                entity.Property(e => e.AuthUserId)
                    .HasColumnName("auth_user_id")
                    .HasMaxLength(255)
                    .HasComment("An external, immutable identifier for the user " +
                                "provided by an external authorization system.");


                entity.Property(e => e.CreatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("created_at")
                    .HasComment("The time at which this record was created.");

                // EF leaves a column out of the INSERT when the property still holds its CLR
                // default, which lets the database apply this SQL default instead.
                entity.Property(e => e.CustomDisplayName)
                    .HasColumnName("custom_display_name")
                    .HasDefaultValueSql("false")
                    .HasComment("If set to true, this prevents the " +
                        "friendly_name from potentially being overwritten by " +
                        "Active Airectory information when the user is read in from " +
                        "Active Directory.  Seldom done.");

                entity.Property(e => e.DeletedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("deleted_at")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                entity.Property(e => e.DomainId)
                    .HasColumnName("domain_id")
                    .HasComment("The domain for this user.");

                entity.Property(e => e.Email)
                    .HasColumnName("email")
                    .HasMaxLength(255)
                    .HasComment("The email of the user.");

                entity.Property(e => e.FailedLoginAttempts)
                    .HasColumnName("failed_login_attempts")
                    .HasComment("Integer that represents the number of " +
                                "failed attempts since the last successful login.");

                entity.Property(e => e.ForcePasswordUpdate)
                    .HasColumnName("force_password_update")
                    .HasComment("Boolean that represents if we want to " +
                                "force a password reset on the user the next time it tries to log in.");

                entity.Property(e => e.FriendlyName)
                    .HasColumnName("friendly_name")
                    .HasMaxLength(255)
                    .HasComment("A friendly name that might be used in the GUI to refer to the user.");

                entity.Property(e => e.HashedPassword)
                    .HasColumnName("hashed_password")
                    .HasMaxLength(255)
                    .HasComment("Hashed password - only used for local authentication.");

                // New rows saved without a keychain value get an empty text string rather than
                // NULL.
                entity.Property(e => e.Keychain)
                    .HasColumnName("keychain")
                    .HasDefaultValueSql("''::text")
                    .HasComment("The encyrpted keychain for the user.");

                entity.Property(e => e.LastFailedLogin)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("last_failed_login")
                    .HasComment("Date that represents the last time the " +
                                "user had an unsuccessful login.");


                entity.Property(e => e.LastPasswordUpdate)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("last_password_update")
                    .HasComment("Date that represents the last time " +
                                "the user updated the password to the current value.");


                // Rows inserted without a value start at 1. Nothing in this mapping increments the
                // value or checks it on update.
                entity.Property(e => e.LockVersion)
                    .HasColumnName("lock_version")
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" " +
                                "Don't set this or mess with it, it's " +
                                "all handled automatically.");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The username of the user.");

                // An explicit character varying type with no length gives an unbounded column,
                // unlike the other string columns here, which are capped at 255.
                entity.Property(e => e.ProtectedPassword)
                    .HasColumnType("character varying")
                    .HasColumnName("protected_password")
                    .HasComment("Protected form of the user password - only used for local authentication.");

                entity.Property(e => e.ProtectedPasswordBadFormat)
                    .HasColumnName("protected_password_bad_format")
                    .HasComment("Set to true if protected password format unrecognized");

                entity.Property(e => e.Salt)
                    .HasColumnName("salt")
                    .HasMaxLength(255)
                    .HasComment("The salt used when hashing the password - only used for local authentication.");

                // When a row is inserted without a state, the database sets the default value
                // 'passive'.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'passive'::character varying")
                    .HasComment("SUPPRESS_DOC_OUTPUT");

                // Like the other SQL defaults, false is applied only when EF omits the column from
                // the INSERT.
                entity.Property(e => e.Sys)
                    .HasColumnName("sys")
                    .HasDefaultValueSql("false")
                    .HasComment("SUPPRESS_DOC_OUTPUT: Is this ever anything but false?");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("updated_at")
                    .HasComment("The last time any changes were made to this record.");

                // Many system users can belong to one domain through DomainId, and the constraint
                // name is fixed so that it matches the existing database. No delete behavior is
                // set, so EF's convention applies: cascade when the foreign key is required, and
                // ClientSetNull when it is optional.
                entity.HasOne(d => d.Domain)
                    .WithMany(p => p.SystemUsers)
                    .HasForeignKey(d => d.DomainId)
                    .HasConstraintName("system_users_domain_id_fkey");
            });
        }
    }
}
