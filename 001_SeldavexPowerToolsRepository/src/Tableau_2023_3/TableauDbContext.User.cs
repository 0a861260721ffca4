/*
 * Maps the User entity onto the users table for Entity Framework Core, setting table and column
 * names, database comments, indexes, database-side defaults and the foreign keys to sites and
 * system users. ConfigureUser does all the User mapping inside one Entity<User> call. It then
 * passes the same ModelBuilder to two partial hooks, DataModelConfiguration first and
 * OnModelBuildingPartial second, so other parts of the partial class can add to the mapping after
 * it is complete.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Seldavex.PowerTools.Data.EntityFramework;

#pragma warning disable 219, 612, 618
#pragma warning disable CS8618 //: Non-nullable field is uninitialized.
#pragma warning disable CS8625 //: Cannot convert null literal to non-nullable reference type.
#pragma warning disable CS8603 //: Possible null reference return
#pragma warning disable CS8632 
#pragma warning disable CS1591 //: Missing XML comment.

namespace Seldavex.PowerTools.Repository.Tableau_2023_3 {
    internal partial class TableauDbContext : DbContext {

        /// <summary>
        /// Partial hook declared without a body; if no part of the class implements it, the
        /// compiler drops the call to it.
        /// </summary>
        partial void OnModelBuildingPartial( ModelBuilder modelBuilder );

        /// <summary>
        /// Expects the ModelBuilder used while the context builds its model; the hooks it calls
        /// afterwards see the finished User mapping and can change it.
        /// </summary>
        private void ConfigureUser( ModelBuilder modelBuilder ) {

            // entity
            modelBuilder.Entity<User>( entity => {        
                entity.ToTable("users");
                entity.HasComment("Each record links a system_users record to a site. The user's site specific settings are captured here.");
                // Filtered index holding only rows with site_role_id 7, which the site_role_id
                // column comment below maps to Guest.
                entity.HasIndex( e => e.SiteRoleId, "guest_user_index").HasFilter( "(site_role_id = 7)");
                entity.HasIndex( e => e.SiteId, "index_link_users_site_id");
                // Unique on the pair, so a system user can be linked to a given site at most once
                // but may still be linked to other sites.
                entity.HasIndex( e => new { e.SystemUserId,  e.SiteId }, "index_link_users_system_user_id_site_id").IsUnique();
                entity.HasIndex( e => e.Luid, "index_users_on_luid");
                entity.HasIndex( e => new { e.SiteRoleId,  e.SiteId,  e.SystemUserId }, "index_users_on_site_role_id_site_id");
                entity.HasIndex( e => e.SystemUserId, "index_users_on_system_users_id");
                entity.HasIndex( e => new { e.SystemUserId,  e.SiteId }, "index_users_system_user_id_site_id").IsUnique();
                // Luid is unique only within a site here; index_users_on_luid on Luid alone is not
                // unique.
                entity.HasIndex( e => new { e.SiteId,  e.Luid }, "users_luid_sites_id_unique").IsUnique();

                // properties
                entity.Property( e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");
                // Stored without time zone, so the value carries no offset and all readers must
                // agree on its zone.
                entity.Property( e => e.CreatedAt).HasColumnType("timestamp without time zone").HasColumnName("created_at").HasComment("When the record was created.");
                // Properties set with HasDefaultValueSql take the database expression's value when
                // EF leaves them out of an insert.
                entity.Property( e => e.ExtractsRequired).HasDefaultValueSql("true").HasColumnName("extracts_required").HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property( e => e.LockVersion).HasDefaultValueSql("1").HasColumnName("lock_version").HasComment("Used to implement \"optimistic locking.\" Don't set this or mess with it, it's all handled automatically.");
                entity.Property( e => e.LoginAt).HasColumnType("timestamp without time zone").HasColumnName("login_at").HasComment("The time of the most recent login for this user.");
                // New rows get their Luid from the database function generate_uuid_safer() when
                // the application supplies none.
                entity.Property( e => e.Luid).HasDefaultValueSql("generate_uuid_safer()").HasColumnName("luid").HasComment("An immutable identifier for the record.");
                entity.Property( e => e.Nonce).HasMaxLength(32).HasColumnName("nonce").HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property( e => e.RawDataSuppressorTristate).HasDefaultValueSql("0").HasColumnName("raw_data_suppressor_tristate").HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property( e => e.RowLimit).HasColumnName("row_limit").HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property( e => e.SiteId).HasColumnName("site_id").HasComment("A foreign key reference to the site that the user belongs to.");
                entity.Property( e => e.SiteRoleId).HasColumnName("site_role_id").HasComment("The ID of the site role for this user. The mapping is below.\n0 = SiteAdministrator\n1 = SupportUser\n2 = Publisher\n3 = Interactor\n4 = ViewerWithPublish\n5 = Viewer\n6 = UnlicensedWithPublish\n7 = Guest\n8 = Unlicensed\n9 = BasicUser");
                entity.Property( e => e.StorageLimit).HasColumnName("storage_limit").HasComment("SUPPRESS_DOC_OUTPUT");
                entity.Property( e => e.SystemAdminAuto).HasDefaultValueSql("false").HasColumnName("system_admin_auto").HasComment("A flag indicating if the user is a system_admin that is not explicitly a member of the site.");
                entity.Property( e => e.SystemUserId).HasColumnName("system_user_id").HasComment("A foreign key reference to the system user that this user is identified with.");
                entity.Property( e => e.UpdatedAt).HasColumnType("timestamp without time zone").HasColumnName("updated_at").HasComment("When the record was last updated.");

                //relations
                entity.HasOne( d => d.Site).WithMany( p => p.Users).HasForeignKey( e => e.SiteId).HasConstraintName("users_site_id_fkey");
                // With the SiteId foreign key above, this makes each User row tie one site to one
                // system user, each link under a named constraint.
                entity.HasOne( d => d.SystemUser).WithMany( p => p.Users).HasForeignKey( e => e.SystemUserId).HasConstraintName("users_system_user_id_fkey");
            });

            // Called only after the Entity<User> block has run, so an implementation sees the
            // complete User mapping.
            DataModelConfiguration( modelBuilder );
            // Called last, so an implementation can change anything set up before it.
            OnModelBuildingPartial( modelBuilder );
        }
        partial void DataModelConfiguration( ModelBuilder modelBuilder );
    }
}
#pragma warning restore 219, 612, 618
#pragma warning restore CS8618 //: Non-nullable field is uninitialized.
#pragma warning restore CS8625 //: Cannot convert null literal to non-nullable reference type.
#pragma warning restore CS8603 //: Possible null reference return
#pragma warning restore CS8632 
#pragma warning restore CS1591 //: Missing XML comment.
