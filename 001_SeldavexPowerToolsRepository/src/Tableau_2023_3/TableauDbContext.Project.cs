/*
 * Maps the Project entity onto the "projects" table as one part of the partial TableauDbContext
 * model. ConfigureProject takes the ModelBuilder and, in one entity callback, sets the table name
 * and comment, its indexes, each column's name, type, length and comment, the values the database
 * generates, and three foreign-key links: one back to another project, one to the owner and one to
 * the site. It only describes the schema to EF Core and runs no queries.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    internal partial class TableauDbContext : DbContext
    {
        void ConfigureProject(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

                // Lets the database find every project whose permissions are governed by a given
                // controlling project without scanning the table.
                entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");

                entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

                // Uses the computed lowercase name rather than Name, so a lookup by name within
                // one site and parent project matches regardless of letter case.
                entity.HasIndex(e => new { e.LowerName, e.SiteId, e.ParentProjectId }, "index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

                entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

                entity.HasIndex(e => e.Special, "index_projects_on_special");

                entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");

                entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

                // Luid must be unique within a site only, so two rows may share a Luid if their
                // SiteId values differ.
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

                // Stored with no time zone information, so the column holds the timestamp as
                // written.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("A textual description of the project.");

                // The second argument marks the column as stored; EF Core never writes it and
                // reads it back after a save, so Name "Sales" yields LowerName "sales".
                entity.Property(e => e.LowerName)
                    .HasMaxLength(255)
                    .HasColumnName("lower_name")
                    .HasComputedColumnSql("lower((name)::text)", true)
                    .HasComment("generated column that is the projects name lower cased to be used in indices");

                // When Luid still holds its default value on insert, EF Core leaves the column out
                // of the INSERT and the database function supplies the value.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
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

                // Same database-default pattern as Luid: a new project saved without a State gets
                // "active".
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("If this is anything other than \"active\" then the project is inactive.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was last changed.");

                // Self-referencing link between projects; with Cascade, deleting a controlling
                // project also deletes the projects that point to it, both in the database
                // constraint and among tracked entities.
                entity.HasOne(d => d.ControllingPermissionsProject)
                    .WithMany(p => p.InverseControllingPermissionsProject)
                    .HasForeignKey(d => d.ControllingPermissionsProjectId)
                    .HasConstraintName("projects_controlling_permissions_project_id_fkey")
                    .OnDelete(DeleteBehavior.Cascade);

                // No delete behaviour is given, so EF Core's convention picks one from whether
                // OwnerId is nullable.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("projects_owner_id_fkey");

                // Like the owner link, this relies on EF Core's default delete behaviour and ties
                // each project to the site that contains it.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("projects_site_id_fkey");
            });
        }
    }
}
