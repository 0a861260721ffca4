/*
 * Maps the Project entity onto the "projects" table for Entity Framework Core: table and column
 * names, column types and comments, the indexes, values the database computes or defaults, and
 * four foreign-key relationships. ConfigureProject only records this mapping on the ModelBuilder
 * it receives, so it takes effect only when the context calls it while the model is being built.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1;

/// <summary>
/// DBContext when targeting Seldavex version 2022.1
/// </summary>
internal partial class TableauDbContext : DbContext
{
    /// <summary>
    /// Registers the whole Project mapping in one Entity call; nothing here queries or changes
    /// data.
    /// </summary>
    private void ConfigureProject(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Project>(entity =>
        {
            entity.ToTable("projects");

            entity.HasComment("Each row of the table corresponds to a project on Seldavex Server.");

            // Each HasIndex names its index explicitly, so the model's index names must match
            // those already in the database.
            entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");

            entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

            entity.HasIndex(e => new {e.LowerName, e.SiteId, e.ParentProjectId}, "index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

            entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

            entity.HasIndex(e => e.Special, "index_projects_on_special");

            entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");

            entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

            // This is the only index marked unique here, so a Luid may repeat across sites but not
            // within one site.
            entity.HasIndex(e => new {e.SiteId, e.Luid}, "projects_luid_sites_id_unique")
                .IsUnique();

            entity.Property(e => e.Id)
                .HasColumnName("id")
                .HasComment("Primary key for the record.");

            entity.Property(e => e.AdminInsightsEnabled)
                .HasColumnName("admin_insights_enabled")
                .HasComment("Indicates if project is a Admin Insights project");

            entity.Property(e => e.ControlledPermissionsEnabled)
                .HasColumnName("controlled_permissions_enabled")
                .HasComment("Indicates whether permissions on workbooks, views, and data sources are controlled at the project level.");

            entity.Property(e => e.ControllingPermissionsProjectId)
                .HasColumnName("controlling_permissions_project_id")
                .HasComment("The id of the ancestor project that is controlling the permissions for this project.");

            // The timestamps carry no time zone, so stored values lose any offset or DateTime kind
            // and readers must assume one convention.
            entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at")
                .HasComment("The time at which this record was created.");

            entity.Property(e => e.Description)
                .HasColumnName("description")
                .HasComment("A textual description of the project.");

            // Stored computed column: the database derives and saves it, and EF treats it as
            // store-generated, so values assigned in code are not written. For example, Name
            // "Finance Team" yields "finance team".
            entity.Property(e => e.LowerName)
                .HasMaxLength(255)
                .HasColumnName("lower_name")
                .HasComment("generated column that is the projects name lower cased to be used in indices")
                .HasComputedColumnSql("lower((name)::text)", true);

            // When Luid holds its CLR default on insert, EF leaves it out of the INSERT and the
            // database function supplies the value.
            entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid")
                .HasComment("The locally unique ID, which is intended for exposing externally by the server API. This is automatically generated.");

            entity.Property(e => e.Name)
                .HasMaxLength(255)
                .HasColumnName("name")
                .HasComment("The name of the project.");

            entity.Property(e => e.NestedProjectsPermissionsIncluded)
                .HasColumnName("nested_projects_permissions_included")
                .HasComment("Indicates whether nested projects should be included when permissions are controlled or not controlled at the project level. Associated with controlled_permissions_enabled column");

            entity.Property(e => e.OwnerId)
                .HasColumnName("owner_id")
                .HasComment("The id of the user who owns this project.");

            entity.Property(e => e.ParentProjectId)
                .HasColumnName("parent_project_id")
                .HasComment("Id of the parent project. NULL for top-level projects.");

            entity.Property(e => e.SiteId)
                .HasColumnName("site_id")
                .HasComment("The site which contains this project.");

            entity.Property(e => e.Special)
                .HasColumnName("special")
                .HasComment("Has a value of 1 if this is a special system-created project (like the default project). Otherwise it is NULL.");

            // Defaults to 'active' in the database when the insert supplies no value; values are
            // limited to 32 characters.
            entity.Property(e => e.State)
                .HasMaxLength(32)
                .HasDefaultValueSql("'active'::character varying")
                .HasColumnName("state")
                .HasComment("If this is anything other than \"active\" then the project is inactive.");

            entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at")
                .HasComment("The time at which this record was last changed.");

            // Self-reference: deleting a project cascades to every project that names it as its
            // controlling permissions project.
            entity.HasOne(d => d.ControllingPermissionsProject).WithMany(p => p.InverseControllingPermissionsProject)
                .HasForeignKey(d => d.ControllingPermissionsProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("projects_controlling_permissions_project_id_fkey");

            // No OnDelete is given, so EF's convention applies: cascade if OwnerId is required,
            // ClientSetNull if it is optional.
            entity.HasOne(d => d.Owner).WithMany(p => p.Projects)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("projects_owner_id_fkey");

            // Cascade on the parent link removes a deleted project's children, and their children
            // in turn, so a whole subtree goes with its root.
            entity.HasOne(d => d.ParentProject).WithMany(p => p.InverseParentProject)
                .HasForeignKey(d => d.ParentProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("projects_parent_project_id_fkey");

            // As with Owner, delete behavior toward Site follows EF's convention for the
            // nullability of SiteId.
            entity.HasOne(d => d.Site).WithMany(p => p.Projects)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("projects_site_id_fkey");
        });
    }
}
