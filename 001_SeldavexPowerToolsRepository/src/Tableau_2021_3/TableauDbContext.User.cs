/*
 * Maps the User entity onto the PostgreSQL "users" table, which ties a system user to a site.
 * ConfigureUser receives the entity's builder and declares the table, its indexes, its column
 * names, types and defaults, and documentation comments. It also links each row to one Site and
 * one SystemUser through named foreign keys, with each parent exposing the rows as its Users
 * collection.
 */
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Microsoft.Extensions.Logging;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Seldavex.PowerTools.Data.EntityFramework;
using Npgsql.EntityFrameworkCore.PostgreSQL.Scaffolding.Internal;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3;

internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Works only on the builder it is given and reads no context state, which is why it can be
    /// static. The HasComment texts become part of any schema created from this model.
    /// </summary>
    private static void ConfigureUser(EntityTypeBuilder<User> entity)
    {
        entity.ToTable("users");

        entity.HasComment(@"Each record links a system_users record to a site. The user's site specific settings are captured here.");

        // This is a partial index: only rows whose site_role_id is 7 (Guest, per the mapping in
        // the column comment below) are indexed. The filter is raw SQL, so it must keep using the
        // real column name set further down.
        entity.HasIndex(e => e.SiteRoleId, "guest_user_index")
            .HasFilter("(site_role_id = 7)");

        entity.HasIndex(e => e.SiteId, "index_users_on_site_id");

        entity.HasIndex(e => e.SystemUserId, "index_users_on_system_users_id");

        entity.HasIndex(e => e.UpdatedAt, "index_users_updated_at");

        // Luid is unique only within a site, so this constraint alone would allow the same luid on
        // two different sites.
        entity.HasIndex(e => new { e.SiteId, e.Luid }, "users_luid_sites_id_unique")
            .IsUnique();

        entity.Property(e => e.Id)
            .HasColumnName("id")
            .HasComment(@"Primary key for the record.");

        entity.Property(e => e.CreatedAt)
            .HasColumnName("created_at")
            .HasColumnType("timestamp without time zone")
            .HasComment(@"When the record was created.");

        // On insert, EF leaves out a column that has a SQL default when the property still holds
        // its CLR default, and the database value given here is used instead.
        entity.Property(e => e.ExtractsRequired)
            .HasColumnName("extracts_required")
            .HasDefaultValueSql("true")
            .HasComment(@"SUPPRESS_DOC_OUTPUT");

        entity.Property(e => e.LockVersion)
            .HasColumnName("lock_version")
            .HasDefaultValueSql("1")
            .HasComment(@"Used to implement ""optimistic locking."" Don't set this or mess with it, it's all handled automatically.");

        entity.Property(e => e.LoginAt)
            .HasColumnName("login_at")
            .HasColumnType("timestamp without time zone")
            .HasComment(@"The time of the most recent login for this user.");

        // The database fills this in on insert through a SQL function, so a new row's luid is
        // known only after SaveChanges reads it back.
        entity.Property(e => e.Luid)
            .HasColumnName("luid")
            .HasDefaultValueSql("generate_uuid_safer()")
            .HasComment(@"An immutable identifier for the record.");

        // Caps the column at 32 characters in the generated schema.
        entity.Property(e => e.Nonce)
            .HasColumnName("nonce")
            .HasMaxLength(32)
            .HasComment(@"SUPPRESS_DOC_OUTPUT");

        entity.Property(e => e.RawDataSuppressorTristate)
            .HasColumnName("raw_data_suppressor_tristate")
            .HasDefaultValueSql("0")
            .HasComment(@"SUPPRESS_DOC_OUTPUT");

        entity.Property(e => e.RowLimit)
            .HasColumnName("row_limit")
            .HasComment(@"SUPPRESS_DOC_OUTPUT");

        entity.Property(e => e.SiteId)
            .HasColumnName("site_id")
            .HasComment(@"A foreign key reference to the site that the user belongs to.");

        // The role mapping exists only in this comment text, and no conversion is configured, so
        // code reads and writes the raw integer.
        entity.Property(e => e.SiteRoleId)
            .HasColumnName("site_role_id")
            .HasComment("The ID of the site role for this user. The mapping is below.\r\n0 = SiteAdministrator\r\n1 = SupportUser\r\n2 = Publisher\r\n3 = Interactor\r\n4 = ViewerWithPublish\r\n5 = Viewer\r\n6 = UnlicensedWithPublish\r\n7 = Guest\r\n8 = Unlicensed\r\n9 = BasicUser");

        entity.Property(e => e.StorageLimit)
            .HasColumnName("storage_limit")
            .HasComment(@"SUPPRESS_DOC_OUTPUT");

        entity.Property(e => e.SystemAdminAuto)
            .HasColumnName("system_admin_auto")
            .HasDefaultValueSql("false")
            .HasComment(@"A flag indicating if the user is a system_admin that is not explicitly a member of the site.");

        entity.Property(e => e.SystemUserId)
            .HasColumnName("system_user_id")
            .HasComment(@"A foreign key reference to the system user that this user is identified with.");

        entity.Property(e => e.UpdatedAt)
            .HasColumnName("updated_at")
            .HasColumnType("timestamp without time zone")
            .HasComment(@"When the record was last updated.");

        // The constraint names match the existing database keys, so schema comparisons line up
        // with them.
        entity.HasOne(d => d.Site)
            .WithMany(p => p.Users)
            .HasForeignKey(d => d.SiteId)
            .HasConstraintName("users_site_id_fkey");

        entity.HasOne(d => d.SystemUser)
            .WithMany(p => p.Users)
            .HasForeignKey(d => d.SystemUserId)
            .HasConstraintName("users_system_user_id_fkey");
    }
}
