using System;
using System.Linq;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Builds the Entity Framework Core mapping for SystemUser onto the system_users table. It
        /// only changes the model when it is called while the model is being built.
        /// </summary>
        private void ConfigureSystemUser(ModelBuilder modelBuilder)
        {
            // Every table, index, column and relationship setting for SystemUser is applied inside
            // this one builder lambda, so settings for the entity belong here.
            modelBuilder.Entity<SystemUser>(entity =>
            {
                // Giving the table name explicitly means renaming the SystemUser class or its
                // DbSet does not change which table is queried.
                entity.ToTable("system_users");

                // HasComment only adds a table comment to schema that EF generates, such as
                // migrations or EnsureCreated. It has no effect on queries or saves.
                entity.HasComment("Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table.");

                // The unique key is the pair of columns, not AuthUserId alone. For example,
                // (DomainId 1, "abc") and (DomainId 2, "abc") can both exist, but a second (1,
                // "abc") is rejected. In PostgreSQL, rows with a null AuthUserId do not clash with
                // each other under this index.
                entity.HasIndex(e => new { e.DomainId, e.AuthUserId }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID")
                    .IsUnique();

                // The composite unique index starts with DomainId, so it cannot serve a lookup by
                // AuthUserId alone. This single-column index covers that case.
                entity.HasIndex(e => e.AuthUserId, "index_system_users_on_auth_user_id");

                entity.HasIndex(e => e.DomainId, "index_system_users_on_domain_id");

                // This index is not unique. Two users with the same Name in one domain are allowed
                // by this mapping.
                entity.HasIndex(e => new { e.DomainId, e.Name }, "index_system_users_on_domain_id_and_name");

                entity.HasIndex(e => e.Email, "index_system_users_on_email");

                entity.HasIndex(e => e.FriendlyName, "index_system_users_on_friendly_name");

                // Column order matters: the index helps filters or sorts that start with
                // FriendlyName and then use Name. It does not help a filter on Name alone.
                entity.HasIndex(e => new { e.FriendlyName, e.Name }, "index_system_users_on_friendly_name_and_name");

                // This partial index holds only rows whose admin_level equals 10. The filter is
                // raw SQL, so it names the database column, not the property. Renaming the
                // AdminLevel column must also change this string.
                entity.HasIndex(e => e.Id, "par_idx_system_users_on_id")
                    .HasFilter("(admin_level = 10)");

                // Nothing here declares a key. EF makes a property named Id the primary key by
                // convention.
                entity.Property(e => e.Id)
                    .HasComment("Primary key for the record.")
                    .HasColumnName("id");

                // "timestamp without time zone" stores no offset. Every writer and reader must
                // agree on which clock these DateTime values use.
                entity.Property(e => e.ActivatedAt)
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnType("timestamp without time zone")
                    .HasColumnName("activated_at");

                entity.Property(e => e.ActivationCode)
                    .HasMaxLength(255)
                    .HasComment("SUPPRESS_DOC_OUTPUT")
                    .HasColumnName("activation_code");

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

                // HasDefaultValueSql makes the database supply false only when an insert leaves
                // this column out. A value that EF sends explicitly takes priority over the
                // default.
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

                // The database default is used only for inserts that leave keychain out. Updates
                // never apply it.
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

                // This property is mapped as an ordinary column with a database default of 1. No
                // concurrency-token setting is applied in this configuration.
                entity.Property(e => e.LockVersion)
                    .HasDefaultValueSql("1")
                    .HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.")
                    .HasColumnName("lock_version");

                entity.Property(e => e.Name)
                    .HasMaxLength(255)
                    .HasComment("The username of the user.")
                    .HasColumnName("name");

                // "character varying" with no length is unbounded in PostgreSQL. This differs from
                // the 255-character columns mapped around it.
                entity.Property(e => e.ProtectedPassword)
                    .HasColumnType("character varying")
                    .HasComment("Protected form of the user password - only used for local authentication.")
                    .HasColumnName("protected_password");

                entity.Property(e => e.ProtectedPasswordBadFormat)
                    .HasComment("Set to true if protected password format unrecognized")
                    .HasColumnName("protected_password_bad_format");

                entity.Property(e => e.Salt)
                    .HasMaxLength(255)
                    .HasComment("The salt used when hashing the password - only used for local authentication.")
                    .HasColumnName("salt");

                // When an insert leaves out state, the database fills in 'passive'. Code that
                // creates users without setting State gets that value after saving.
                entity.Property(e => e.State)
                    .HasMaxLength(255)
                    .HasDefaultValueSql("'passive'::character varying")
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

                // Each SystemUser belongs to at most one Domain through DomainId, and a Domain
                // exposes its users through SystemUsers. The constraint name is fixed so the model
                // matches the existing foreign key. No OnDelete is set, so EF's default applies:
                // cascade if DomainId is required, otherwise the tracked dependents' keys are set
                // to null.
                entity.HasOne(d => d.Domain)
                    .WithMany(p => p.SystemUsers)
                    .HasForeignKey(d => d.DomainId)
                    .HasConstraintName("system_users_domain_id_fkey");
            });
        }
    }
}
