/*
 * Maps the Project entity onto the PostgreSQL "projects" table as one part of the partial
 * TableauDbContext. A single private method gives EF Core the table name, indexes, column names
 * and types, database defaults, a generated column and the relationships to owner, site and other
 * projects. The mapping is declared only and has no effect until the model is built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Seldavex.PowerTools.Server;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
    internal partial class TableauDbContext : DbContext
    {
        /// <summary>
        /// Being private, this method takes effect only when another member of this partial class
        /// calls it with the builder while the model is being created.
        /// </summary>
        private void ConfigureProject(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

                // Indexes
                entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");
                entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");
                // The column order is lower name, then site, then parent, so queries that filter
                // on the lower-cased name first can use this index.
                entity.HasIndex(e => new { e.LowerName, e.SiteId, e.ParentProjectId }, "index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");
                entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");
                entity.HasIndex(e => e.Special, "index_projects_on_special");
                entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");
                entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

                // Each LUID may appear once per site, so inserting a second row with the same site
                // and LUID pair fails in the database.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "projects_luid_sites_id_unique").IsUnique();

                // PK
                entity.Property(e => e.Id).HasColumnName("id").HasComment("Primary key for the record.");

                // Fields
                entity.Property(e => e.AdminInsightsEnabled).HasColumnName("admin_insights_enabled").HasComment("Indicates if project is a Admin Insights project");
                entity.Property(e => e.ControlledPermissionsEnabled).HasColumnName("controlled_permissions_enabled").HasComment("Indicates whether permissions on workbooks, views, and data sources are controlled at the project level.");
                entity.Property(e => e.ControllingPermissionsProjectId).HasColumnName("controlling_permissions_project_id").HasComment("The id of the ancestor project that is controlling the permissions for this project.");

                entity.Property(e => e.CreatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("created_at")
                .HasComment("The time at which this record was created.");

                entity.Property(e => e.Description).HasColumnName("description").HasComment("A textual description of the project.");
                // The database computes and stores this column from name, so "Finance" is stored
                // as "finance". EF Core treats the column as store-generated and reads its value
                // back rather than writing one.
                entity.Property(e => e.LowerName).HasColumnName("lower_name").HasMaxLength(255).HasComputedColumnSql("lower((name)::text)", stored: true).HasComment("generated column that is the projects name lower cased to be used in indices");

                // The database function fills in the LUID on insert when no value is supplied.
                entity.Property(e => e.Luid)
                .HasDefaultValueSql("generate_uuid_safer()")
                .HasColumnName("luid")
                .HasComment("The locally unique ID, which is intended for exposing externally by the server API. This is automatically generated.");

                entity.Property(e => e.Name).HasColumnName("name").HasMaxLength(255).HasComment("The name of the project.");
                entity.Property(e => e.NestedProjectsPermissionsIncluded).HasColumnName("nested_projects_permissions_included").HasComment("Indicates whether nested projects should be included when permissions are controlled or not controlled at the project level. Associated with controlled_permissions_enabled column");

                entity.Property(e => e.OwnerId).HasColumnName("owner_id").HasComment("The id of the user who owns this project.");
                entity.Property(e => e.ParentProjectId).HasColumnName("parent_project_id").HasComment("Id of the parent project. NULL for top-level projects.");

                entity.Property(e => e.SiteId).HasColumnName("site_id").HasComment("The site which contains this project.");
                entity.Property(e => e.Special).HasColumnName("special").HasComment("Has a value of 1 if this is a special system-created project (like the default project). Otherwise it is NULL.");
                // Rows inserted without a state start as 'active'.
                entity.Property(e => e.State).HasColumnName("state").HasMaxLength(32).HasDefaultValueSql("'active'::character varying").HasComment("If this is anything other than \"active\" then the project is inactive.");

                entity.Property(e => e.UpdatedAt)
                .HasColumnType("timestamp without time zone")
                .HasColumnName("updated_at")
                .HasComment("The time at which this record was last changed.");

                // This is a self-reference. Because of the cascade, deleting a project also
                // deletes the projects whose permissions it controls.
                entity.HasOne(d => d.ControllingPermissionsProject)
                .WithMany(p => p.InverseControllingPermissionsProject)
                .HasForeignKey(d => d.ControllingPermissionsProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("projects_controlling_permissions_project_id_fkey");

                // No delete behaviour is set here, so EF Core's convention applies, chosen by
                // whether OwnerId is nullable.
                entity.HasOne(d => d.Owner)
                .WithMany(p => p.Projects)
                .HasForeignKey(d => d.OwnerId)
                .HasConstraintName("projects_owner_id_fkey");

                // Because of the cascade, deleting a project deletes its child projects, and so on
                // down the nesting. Top-level projects have a null parent and are not affected by
                // this key.
                entity.HasOne(d => d.ParentProject)
                .WithMany(p => p.InverseParentProject)
                .HasForeignKey(d => d.ParentProjectId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("projects_parent_project_id_fkey");

                // As with the owner, the delete behaviour follows EF Core's convention for this
                // key.
                entity.HasOne(d => d.Site)
                .WithMany(p => p.Projects)
                .HasForeignKey(d => d.SiteId)
                .HasConstraintName("projects_site_id_fkey");
            });
        }
    }
}
