/*
 * Maps the Project entity onto the PostgreSQL "projects" table for Entity Framework Core, as one
 * part of the partial TableauDbContext. ConfigureProject works on the ModelBuilder passed to it
 * and sets the table, its named indexes, each column's name, type, default and database comment,
 * and three foreign keys: to a controlling project, an owning user and a site. It only describes
 * model metadata and reads or writes no rows.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureProject(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

                // Each index gets an explicit database name so the model uses these names instead
                // of ones EF would generate from its own conventions.
                entity.HasIndex(e => e.ControllingPermissionsProjectId)
                    .HasDatabaseName("index_projects_controlling_permissions_project_id");

                entity.HasIndex(e => e.ControlledPermissionsEnabled)
                    .HasDatabaseName("index_projects_on_controlled_permissions_enabled");

                // Column order matters in this composite index: LowerName leads, so a name lookup
                // narrowed by site and parent project can use it.
                entity.HasIndex(e => new { e.LowerName, e.SiteId, e.ParentProjectId })
                    .HasDatabaseName("index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

                entity.HasIndex(e => e.OwnerId)
                    .HasDatabaseName("index_projects_on_owner_id");

                entity.HasIndex(e => e.Special)
                    .HasDatabaseName("index_projects_on_special");

                entity.HasIndex(e => e.ParentProjectId)
                    .HasDatabaseName("index_projects_parent_project_id");

                entity.HasIndex(e => e.UpdatedAt)
                    .HasDatabaseName("index_projects_updated_at");

                // Unique on the pair, so one Luid may appear only once within a site; a second row
                // with the same SiteId and Luid is rejected by the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid })
                    .IsUnique()
                    .HasDatabaseName("projects_luid_sites_id_unique");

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

                // The column type is stated explicitly, so the value is stored without any time
                // zone offset.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("A textual description of the project.");

                // The database computes and stores this value from name, and EF does not write it.
                // For example, the name "Sales Q1" yields "sales q1", which lets the composite
                // index above match names regardless of case.
                entity.Property(e => e.LowerName)
                    .HasColumnName("lower_name")
                    .HasComment("generated column that is the projects name lower cased to be used in indices")
                    .HasComputedColumnSql("lower((name)::text)", true)
                    .HasMaxLength(255);

                // If Luid still holds its CLR default when a row is inserted, EF leaves it out of
                // the INSERT and the database function supplies the value.
                entity.Property(e => e.Luid)
                    .HasColumnName("luid")
                    .HasComment("The locally unique ID, which is intended for exposing externally by the server API. This is automatically generated.")
                    .HasDefaultValueSql("generate_uuid_safer()");

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasComment("The name of the project.")
                    .HasMaxLength(255);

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

                // A new row whose State is left at its CLR default gets 'active' from the
                // database, so new projects count as active.
                entity.Property(e => e.State)
                    .HasColumnName("state")
                    .HasComment("If this is anything other than \"active\" then the project is inactive.")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasMaxLength(32);

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was last changed.");

                // This relationship points from a project back into the same table. Cascade means
                // that deleting a controlling project also deletes the projects that reference it.
                entity.HasOne(d => d.ControllingPermissionsProject)
                    .WithMany(p => p.InverseControllingPermissionsProject)
                    .HasForeignKey(d => d.ControllingPermissionsProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("projects_controlling_permissions_project_id_fkey");

                // No OnDelete is given here or for Site, so EF's default delete behavior applies,
                // based on whether OwnerId is required.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("projects_owner_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("projects_site_id_fkey");
            });
        }
    }
}
