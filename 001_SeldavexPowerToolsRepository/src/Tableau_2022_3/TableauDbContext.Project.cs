/*
 * Maps the Project entity onto the "projects" table for Entity Framework Core, and the SQL
 * fragments in it use PostgreSQL syntax. ConfigureProject takes the context's ModelBuilder and
 * registers, in one Entity<Project> call, the table name and comment, the indexes, the per-column
 * mappings and four relationships. The relationships are to an owner, a site, and two
 * self-references between projects.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal partial class TableauDbContext : Microsoft.EntityFrameworkCore.DbContext
    {
        

        /// <summary>
        /// Only adds metadata to the model being built and touches no data, so its effect depends
        /// on the builder it is given.
        /// </summary>
        private void ConfigureProject(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Project>(entity =>
            {
                entity.ToTable("projects");

                entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

                // Each index name given here is the exact database name, so it must match the
                // existing schema rather than an EF-generated name.
                entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");

                entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

                // This composite index is keyed on the computed LowerName, so a case-insensitive
                // name lookup within one site and parent can use it.
                entity.HasIndex(e => new { e.LowerName, e.SiteId, e.ParentProjectId }, "index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

                entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

                entity.HasIndex(e => e.Special, "index_projects_on_special");

                entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");

                entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

                // Marked unique: the same Luid may not appear twice within one site, though two
                // sites could share a value.
                entity.HasIndex(e => new { e.SiteId, e.Luid }, "projects_luid_sites_id_unique").IsUnique();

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

                // Stored without an offset, so readers must agree on which time zone the values
                // represent.
                entity.Property(e => e.CreatedAt)
                    .HasColumnName("created_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was created.");

                entity.Property(e => e.Description)
                    .HasColumnName("description")
                    .HasComment("A textual description of the project.");

                // The final true makes the column stored, so the database computes and persists it
                // from name and EF never writes it. For example, a name of "Sales" gives "sales".
                entity.Property(e => e.LowerName)
                    .HasMaxLength(255)
                    .HasColumnName("lower_name")
                    .HasComputedColumnSql("lower((name)::text)", true)
                    .HasComment("generated column that is the projects name lower cased to be used in indices");

                // The database function supplies the value only when an insert leaves the column
                // out.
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

                // When an insert omits state, the database fills in 'active', so new projects
                // start active.
                entity.Property(e => e.State)
                    .HasMaxLength(32)
                    .HasColumnName("state")
                    .HasDefaultValueSql("'active'::character varying")
                    .HasComment("If this is anything other than \"active\" then the project is inactive.");

                entity.Property(e => e.UpdatedAt)
                    .HasColumnName("updated_at")
                    .HasColumnType("timestamp without time zone")
                    .HasComment("The time at which this record was last changed.");

                // Self-reference: with cascade, deleting a controlling project also deletes the
                // projects that point to it.
                entity.HasOne(d => d.ControllingPermissionsProject)
                    .WithMany(p => p.InverseControllingPermissionsProject)
                    .HasForeignKey(d => d.ControllingPermissionsProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("projects_controlling_permissions_project_id_fkey");

                // No OnDelete is given here, so EF's default delete behaviour for this foreign key
                // applies.
                entity.HasOne(d => d.Owner)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.OwnerId)
                    .HasConstraintName("projects_owner_id_fkey");

                // A second self-reference, forming the project tree. With cascade, deleting a
                // parent removes its children, and their children in turn, down the whole subtree.
                entity.HasOne(d => d.ParentProject)
                    .WithMany(p => p.InverseParentProject)
                    .HasForeignKey(d => d.ParentProjectId)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("projects_parent_project_id_fkey");

                // Like the owner link, this uses EF's default delete behaviour. SiteId is part of
                // the unique Luid index and the lower-name index.
                entity.HasOne(d => d.Site)
                    .WithMany(p => p.Projects)
                    .HasForeignKey(d => d.SiteId)
                    .HasConstraintName("projects_site_id_fkey");
            });
        }
    }
}
