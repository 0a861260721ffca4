/*
 * Maps the Project entity onto the PostgreSQL "projects" table through EF Core's fluent API. It
 * does this by naming the table and each column, declaring its indexes, computed and default
 * column values, and its four relationships. The settings shape queries, change tracking and any
 * migrations only if they are applied to the ModelBuilder while the model is being built.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Registers all of the configuration inside a single Entity callback, so every setting
        /// applies to the same Project entity type builder.
        /// </summary>
        private void ConfigureProject(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasComment("Each row of the table corresponds to a project on Seldavex Server.");

                // The index names given here are the database's own names, so migrations compare
                // and create indexes under exactly these names rather than under generated ones.
                entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");

                entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

                // This composite index on (LowerName, SiteId, ParentProjectId) is declared without
                // IsUnique, so EF Core does not treat it as a uniqueness constraint.
                entity.HasIndex(e => new { e.LowerName, e.SiteId, e.ParentProjectId }, "index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

                entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

                entity.HasIndex(e => e.Special, "index_projects_on_special");

                entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");

                entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

                // Among the indexes declared here, only (SiteId, Luid) is marked unique, so a Luid
                // may repeat across sites but not within one site.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "projects_luid_sites_id_unique")
                    .IsUnique();

                entity.Property(e => e.Id)
                    .HasColumnName("id")
                    .HasComment("Primary key for the record.");

                entity.Property(e => e.AdminInsightsEnabled).HasColumnName("admin_insights_enabled")
                    .HasComment("Indicates if project is a Admin Insights project");

                entity.Property(e => e.ControlledPermissionsEnabled).HasColumnName("controlled_permissions_enabled")
                     .HasComment("Indicates whether permissions on workbooks, views, and data sources are controlled at the project level.");

                entity.Property(e => e.ControllingPermissionsProjectId).HasColumnName("controlling_permissions_project_id")
                    .HasComment("The id of the ancestor project that is controlling the permissions for this project.");

                // The "timestamp without time zone" type stores DateTime values with no offset, so
                // the time zone that written values are in is up to the code that sets them.
                entity.Property(e => e.CreatedAt).HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                entity.Property(e => e.Description).HasColumnName("description")
                    .HasComment("A textual description of the project.");

                // The true argument makes this a stored computed column that the database derives
                // from name. EF Core therefore does not write LowerName on insert or update, and
                // it reads the value back after saving. For example, saving Name "Sales" gives
                // LowerName "sales".
                entity.Property(e => e.LowerName).HasColumnName("lower_name")
                    .HasMaxLength(255)
                    .HasComputedColumnSql("lower((name)::text)", true)
                    .HasComment("generated column that is the projects name lower cased to be used in indices");

                // EF Core leaves out a property that holds its CLR default on insert, and in that
                // case the database fills Luid by calling generate_uuid_safer().
                entity.Property(e => e.Luid).HasColumnName("luid")
                    .HasDefaultValueSql("generate_uuid_safer()")
                    .HasComment("The locally unique ID, which is intended for exposing externally by the server API. This is automatically generated.");

                entity.Property(e => e.Name).HasColumnName("name")
                    .HasMaxLength(255)
                    .HasComment("The name of the project.");

                entity.Property(e => e.NestedProjectsPermissionsIncluded).HasColumnName("nested_projects_permissions_included")
                     .HasComment("Indicates whether nested projects should be included when permissions are controlled or not controlled at the project level. Associated with controlled_permissions_enabled column");

                entity.Property(e => e.OwnerId).HasColumnName("owner_id")
                    .HasComment("The id of the user who owns this project.");

                entity.Property(e => e.ParentProjectId).HasColumnName("parent_project_id")
                    .HasComment("Id of the parent project. NULL for top-level projects.");

                entity.Property(e => e.SiteId).HasColumnName("site_id")
                    .HasComment("The site which contains this project.");

                entity.Property(e => e.Special).HasColumnName("special")
                    .HasComment("Has a value of 1 if this is a special system-created project (like the default project). Otherwise it is NULL.");

                // With this default, a row inserted without a State gets 'active', and values
                // longer than 32 characters do not fit the column.
                entity.Property(e => e.State).HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasMaxLength(32)
                    .HasComment("If this is anything other than \"active\" then the project is inactive.");

                entity.Property(e => e.UpdatedAt).HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was last changed.");

                // Both self-references are set to cascade on delete. Deleting a project therefore
                // also deletes the projects that point to it as controlling-permissions project,
                // and, through the ParentProject relationship below, its child projects.
                entity.HasOne(d => d.ControllingPermissionsProject)
                    .WithMany(p => p.InverseControllingPermissionsProject)
                    .HasForeignKey(d => d.ControllingPermissionsProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("projects_controlling_permissions_project_id_fkey");

                // Owner and Site set no OnDelete, so their delete behaviour follows EF Core's
                // convention for whether the foreign key is required.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.OwnerId)
                     .HasConstraintName("projects_owner_id_fkey");

                entity.HasOne(d => d.ParentProject)
                    .WithMany(p => p.InverseParentProject)
                    .HasForeignKey(d => d.ParentProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("projects_parent_project_id_fkey");

                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("projects_site_id_fkey");
            });
        }
    }

}
