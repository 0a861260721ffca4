/*
 * Maps the Project entity onto the PostgreSQL "projects" table for EF Core, setting column names,
 * descriptions, indexes, database-side defaults and four foreign keys. ConfigureProject is one
 * piece of the partial TableauDbContext and changes nothing until it is invoked with the context's
 * ModelBuilder while the model is built. Two of the relations point back into the same table,
 * which forms the project hierarchy and the chain of permission control.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using System.Numerics;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Everything is set in one Entity&lt;Project&gt; callback, so the order of the calls
        /// inside it does not change the resulting model.
        /// </summary>
        private void ConfigureProject(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

                // These single-column indexes are not unique; they only speed up filtering and
                // sorting on their columns.
                entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

                entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

                entity.HasIndex(e => e.Special, "index_projects_on_special");

                entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

                // Luid is unique per site, not globally: rows (site 1, X) and (site 2, X) can both
                // exist, but a second (site 1, X) is rejected by the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "projects_luid_sites_id_unique")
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

                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("A textual description of the project.");

                // Because a SQL default is configured, EF Core leaves Luid out of the INSERT when
                // the property still holds its CLR default, so the database function generates it.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("The locally unique ID, which is intended for exposing externally by the server API. This is automatically generated.");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(255)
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

                // If State is null on insert, EF Core omits it and the row gets 'active' from the
                // database.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasMaxLength(32)
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("If this is anything other than \"active\" then the project is inactive.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was last changed.");

                // Self-reference within projects: with Cascade, deleting the controlling project
                // also deletes tracked projects that point to it. The same rule is written into
                // the constraint when the schema is generated from this model.
                entity.HasOne(d => d.ControllingPermissionsProject)
                    .WithMany(p => p.InverseControllingPermissionsProject)
                    .HasForeignKey(d => d.ControllingPermissionsProjectId)
                    .HasConstraintName("projects_controlling_permissions_project_id_fkey")
                    .OnDelete(DeleteBehavior.Cascade);

                // No OnDelete is given here, so EF Core picks the delete behavior by convention
                // from whether OwnerId is required.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("projects_owner_id_fkey");

                // Also a self-reference; Cascade spreads down the tree, so deleting a top-level
                // project removes its children, their children, and so on.
                entity.HasOne(d => d.ParentProject)
                    .WithMany(p => p.InverseParentProject)
                    .HasForeignKey(d => d.ParentProjectId)
                    .HasConstraintName("projects_parent_project_id_fkey")
                    .OnDelete(DeleteBehavior.Cascade);

                // Like Owner, this relation uses EF Core's conventional delete behavior, chosen
                // from whether SiteId is required.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("projects_site_id_fkey");
            });
        }
    }
}
