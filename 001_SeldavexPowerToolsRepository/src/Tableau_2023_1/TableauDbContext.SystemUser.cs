/*
 * Configures how Entity Framework Core maps the SystemUser entity onto the system_users table, as
 * one part of the partial TableauDbContext. A single private method receives the ModelBuilder and
 * sets, in one lambda, the table name, the indexes, the per-property column names, types, lengths,
 * database defaults and comments, and finally the many-to-one link to Domain. The timestamp column
 * type and the cast-style default expressions are PostgreSQL syntax, so these settings only fit a
 * PostgreSQL database.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Adds nothing to the context itself and returns nothing; every effect is a change to the
        /// model held by the builder that is passed in.
        /// </summary>
        private void ConfigureSystemUser( ModelBuilder modelBuilder )
        {
            modelBuilder.Entity<SystemUser>(entity =>
            {
                // HasComment stores this text as a comment on the table in the model, where schema
                // tooling can read it; it has no effect on queries.
                entity.ToTable( "system_users" );
                entity.HasComment( "Each record represents a user of the server. These records correspond to login identity. A single system_user may potentially be able to login to multiple sites. The linkage between a system_user and their allowed sites is defined through the \"users\" table." );

                // The unique index makes the database reject a second row with the same domain_id
                // and auth_user_id pair, so one external identity maps to at most one user per
                // domain. Under PostgreSQL rules, rows whose auth_user_id is null do not clash
                // with each other here.
                entity.HasIndex( e => new
                    {
                        e.DomainId, e.AuthUserId
                    }, "UNIQUE_DOMAIN_ID_AUTH_USER_ID" )
                    .IsUnique();

                // Each index is given an explicit name, which replaces the name Entity Framework
                // would generate, so these names must match the indexes that exist in the
                // database.
                entity.HasIndex( e => e.AuthUserId, "index_system_users_on_auth_user_id" );

                entity.HasIndex( e => e.DomainId, "index_system_users_on_domain_id" );

                // Unlike the domain and auth_user_id pair, this domain and username index is not
                // marked unique, so the model alone does not stop two users in one domain from
                // sharing a name.
                entity.HasIndex( e => new
                    {
                        e.DomainId, e.Name
                    }, "index_system_users_on_domain_id_and_name" );

                entity.HasIndex( e => e.Email, "index_system_users_on_email" );

                entity.HasIndex( e => e.FriendlyName, "index_system_users_on_friendly_name" );

                // Indexes friendly_name and name together in that order, alongside the
                // single-column friendly_name index above.
                entity.HasIndex( e => new
                    {
                        e.FriendlyName, e.Name
                    }, "index_system_users_on_friendly_name_and_name" );

                // Only the column name and comment are set; the primary key itself comes from
                // Entity Framework conventions or configuration not in this method.
                entity.Property( e => e.Id )
                    .HasColumnName( "id" )
                    .HasComment( "Primary key for the record." );

                // Each timestamp column is typed "timestamp without time zone", so stored values
                // carry no offset and the code writing them must use a single agreed zone.
                entity.Property( e => e.ActivatedAt )
                    .HasColumnName( "activated_at" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "SUPPRESS_DOC_OUTPUT" );

                entity.Property( e => e.ActivationCode )
                    .HasColumnName( "activation_code" )
                    .HasMaxLength( 255 )
                    .HasComment( "SUPPRESS_DOC_OUTPUT" );

                // The comment documents two levels: 10 marks a system administrator and 0 marks a
                // user who is not one. No range is enforced in this mapping.
                entity.Property( e => e.AdminLevel )
                    .HasColumnName( "admin_level" )
                    .HasComment( "Indicates if the user is a system administrator. 10 : system admin, 0 : not a system admin" );

                entity.Property( e => e.AssetKeyId )
                    .HasColumnName( "asset_key_id" )
                    .HasComment( "The id for the asset encryption key used to encrypt the keychain for this user." );

                entity.Property( e => e.AuthUserId )
                    .HasColumnName( "auth_user_id" )
                    .HasMaxLength( 255 )
                    .HasComment( "An external, immutable identifier for the user provided by an external authorization system." );

                entity.Property( e => e.CreatedAt )
                    .HasColumnName( "created_at" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "The time at which this record was created." );

                // The database fills in false only when an insert leaves the column out; Entity
                // Framework still sends any value set on the entity.
                entity.Property( e => e.CustomDisplayName )
                    .HasColumnName( "custom_display_name" )
                    .HasDefaultValueSql( "false" )
                    .HasComment( "If set to true, this prevents the friendly_name from potentially being overwritten by Active Airectory information when the user is read in from Active Directory.  Seldom done." );

                entity.Property( e => e.DeletedAt )
                    .HasColumnName( "deleted_at" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "SUPPRESS_DOC_OUTPUT" );

                entity.Property( e => e.DomainId )
                    .HasColumnName( "domain_id" )
                    .HasComment( "The domain for this user." );

                entity.Property( e => e.Email )
                    .HasColumnName( "email" )
                    .HasMaxLength( 255 )
                    .HasComment( "The email of the user." );

                entity.Property( e => e.FailedLoginAttempts )
                    .HasColumnName( "failed_login_attempts" )
                    .HasComment( "Integer that represents the number of failed attempts since the last successful login." );

                entity.Property( e => e.ForcePasswordUpdate )
                    .HasColumnName( "force_password_update" )
                    .HasComment( "Boolean that represents if we want to force a password reset on the user the next time it tries to log in." );

                entity.Property( e => e.FriendlyName )
                    .HasColumnName( "friendly_name" )
                    .HasMaxLength( 255 )
                    .HasComment( "A friendly name that might be used in the GUI to refer to the user." );

                entity.Property( e => e.HashedPassword )
                    .HasColumnName( "hashed_password" )
                    .HasMaxLength( 255 )
                    .HasComment( "Hashed password - only used for local authentication." );

                // The keychain is encrypted with the asset key referenced by asset_key_id, so
                // these two columns belong together.
                entity.Property( e => e.Keychain )
                    .HasColumnName( "keychain" )
                    .HasDefaultValueSql( "''::text" )
                    .HasComment( "The encyrpted keychain for the user." );

                entity.Property( e => e.LastFailedLogin )
                    .HasColumnName( "last_failed_login" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "Date that represents the last time the user had an unsuccessful login." );

                entity.Property( e => e.LastPasswordUpdate )
                    .HasColumnName( "last_password_update" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "Date that represents the last time the user updated the password to the current value." );

                // This mapping gives lock_version only a column name and a database default of 1.
                entity.Property( e => e.LockVersion )
                    .HasColumnName( "lock_version" )
                    .HasDefaultValueSql( "1" )
                    .HasComment( "Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically." );

                entity.Property( e => e.Name )
                    .HasColumnName( "name" )
                    .HasMaxLength( 255 )
                    .HasComment( "The username of the user." );

                // Unlike the 255-length string columns around it, this one is typed as character
                // varying with no length, so its size is not limited by the model.
                entity.Property( e => e.ProtectedPassword )
                    .HasColumnName( "protected_password" )
                    .HasColumnType( "character varying" )
                    .HasComment( "Protected form of the user password - only used for local authentication." );

                entity.Property( e => e.ProtectedPasswordBadFormat )
                    .HasColumnName( "protected_password_bad_format" )
                    .HasComment( "Set to true if protected password format unrecognized" );

                entity.Property( e => e.Salt )
                    .HasColumnName( "salt" )
                    .HasMaxLength( 255 )
                    .HasComment( "The salt used when hashing the password - only used for local authentication." );

                // New rows get the state 'passive' from the database whenever the insert omits the
                // column.
                entity.Property( e => e.State )
                    .HasColumnName( "state" )
                    .HasMaxLength( 255 )
                    .HasDefaultValueSql( "'passive'::character varying" )
                    .HasComment( "SUPPRESS_DOC_OUTPUT" );

                entity.Property( e => e.Sys )
                    .HasColumnName( "sys" )
                    .HasDefaultValueSql( "false" )
                    .HasComment( "SUPPRESS_DOC_OUTPUT: Is this ever anything but false?" );

                entity.Property( e => e.UpdatedAt )
                    .HasColumnName( "updated_at" )
                    .HasColumnType( "timestamp without time zone" )
                    .HasComment( "The last time any changes were made to this record." );

                // Links each user to one Domain through domain_id, and Domain.SystemUsers gives
                // the reverse collection. The constraint name must match the existing foreign key,
                // and a domain_id with no matching domain row is rejected by the database.
                entity.HasOne( d => d.Domain )
                    .WithMany( p => p.SystemUsers )
                    .HasForeignKey( d => d.DomainId )
                    .HasConstraintName( "system_users_domain_id_fkey" );
            });
        }
    }
}
