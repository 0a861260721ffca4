/*
 * Registers how the Project entity maps onto the PostgreSQL "projects" table in the Entity
 * Framework Core model: the table name, indexes, column names, defaults, a computed column, and
 * the foreign-key relationships. ConfigureProject changes only the ModelBuilder passed to it, so
 * it affects the context only if it runs while the model is being built.
 */
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Npgsql;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class TableauDbContext : DbContext
    {
		private void ConfigureProject(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<Project>(entity =>
			{
				entity.ToTable("projects");

				entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

				// These named indexes record database index names so that migrations and the model
				// match; only the site/luid index is marked unique.
				entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");

				entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

				// Column order matters in this composite index: it can serve lookups by lower_name
				// alone or by lower_name plus site_id, but not by site_id alone.
				entity.HasIndex(e => new { e.LowerName, e.SiteId, e.ParentProjectId }, "index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

				entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

				entity.HasIndex(e => e.Special, "index_projects_on_special");

				entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");

				entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

				// Uniqueness is per site: rows (site 1, luid X) and (site 2, luid X) can both
				// exist, but a second (site 1, luid X) row is rejected by the database.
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

				// The column type is set explicitly rather than left to the provider's default
				// mapping for the property type; UpdatedAt below does the same.
				entity.Property(e => e.CreatedAt)
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone")
					.HasComment("The time at which this record was created.");

				entity.Property(e => e.Description)
					.HasColumnName("description")
					.HasComment("A textual description of the project.");

				// The true argument makes this a stored computed column, so EF never writes it and
				// PostgreSQL fills it from name, for example "Sales" becomes "sales".
				entity.Property(e => e.LowerName)
					.HasMaxLength(255)
					.HasColumnName("lower_name")
					.HasComputedColumnSql("lower((name)::text)", true)
					.HasComment("generated column that is the projects name lower cased to be used in indices");

				// Because of this SQL default, the database generates Luid when an insert supplies
				// no value, and EF treats the property as store-generated.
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

				// New rows that omit State get 'active' from the database default.
				entity.Property(e => e.State)
					.HasMaxLength(32)
					.HasColumnName("state")
					.HasDefaultValueSql("'active'::character varying")
					.HasComment("If this is anything other than \"active\" then the project is inactive.");

				entity.Property(e => e.UpdatedAt)
					.HasColumnName("updated_at")
					.HasColumnType("timestamp without time zone")
					.HasComment("The time at which this record was last changed.");

				// This is a self-reference within the projects table, and with cascade delete,
				// removing a controlling project also deletes the projects that point to it.
				entity.HasOne(d => d.ControllingPermissionsProject)
					.WithMany(p => p.InverseControllingPermissionsProject)
					.HasForeignKey(d => d.ControllingPermissionsProjectId)
					.HasConstraintName("projects_controlling_permissions_project_id_fkey")
					.OnDelete(DeleteBehavior.Cascade);

				// No OnDelete is given here or for Site, so EF Core conventions set the delete
				// behavior for these two relationships.
				entity.HasOne(d => d.Owner)
					.WithMany(p => p.Projects)
					.HasForeignKey(d => d.OwnerId)
					.HasConstraintName("projects_owner_id_fkey");

				// Cascade on the parent link means deleting a project removes its child projects,
				// and their children in turn, down the tree.
				entity.HasOne(d => d.ParentProject)
					.WithMany(p => p.InverseParentProject)
					.HasForeignKey(d => d.ParentProjectId)
					.HasConstraintName("projects_parent_project_id_fkey")
					.OnDelete(DeleteBehavior.Cascade);

				entity.HasOne(d => d.Site)
					.WithMany(p => p.Projects)
					.HasForeignKey(d => d.SiteId)
					.HasConstraintName("projects_site_id_fkey");
			});
		}
	}
}
