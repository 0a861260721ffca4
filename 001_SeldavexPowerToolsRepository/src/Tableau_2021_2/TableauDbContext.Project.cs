/*
 * Maps the Project entity onto the PostgreSQL "projects" table through EF Core's fluent API. It
 * sets column names, column comments, indexes, SQL-side defaults and four relationships: two
 * self-references to other projects, plus owner and site. ConfigureProject receives the
 * ModelBuilder and runs TableauModelCreation.NpgsqlSetup before it configures the entity.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Repository.Tableau_2021_2;
using Seldavex.PowerTools.Data.EntityFramework;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
	internal partial class TableauDbContext : DbContext
	{
		/// <summary>
		/// Everything is declared inside a single Entity&lt;Project&gt; callback, so table, index,
		/// property and relationship settings for Project all come from this method.
		/// </summary>
		private void ConfigureProject(ModelBuilder modelBuilder)
		{
            // Runs before any Project mapping is registered, so whatever it sets up is in place
            // first.
            TableauModelCreation.NpgsqlSetup();

			modelBuilder.Entity<Project>(entity =>
			{
				entity.ToTable("projects");

				entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

				// Each index carries an explicit name, so the model's index names match these
				// strings exactly rather than EF's generated names.
				entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");

				entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");

				entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");

				entity.HasIndex(e => e.Special, "index_projects_on_special");

				entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");

				entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

				// Uniqueness covers the (SiteId, Luid) pair, not Luid alone. The same luid can
				// appear on two different sites, but not twice within one site.
				entity.HasIndex(e => new { e.SiteId, e.Luid }, "projects_luid_sites_id_unique")
					.IsUnique();

				entity.Property(e => e.Id)
					.HasColumnName("id")
					.HasComment("Primary key for the record.");

				entity.Property(e => e.AdminInsightsEnabled).HasColumnName("admin_insights_enabled").HasComment("Indicates if project is a Admin Insights project");

				entity.Property(e => e.ControlledPermissionsEnabled)
					.HasColumnName("controlled_permissions_enabled")
					.HasComment("Indicates whether permissions on workbooks, views, and data sources are controlled at the project level.");

				entity.Property(e => e.ControllingPermissionsProjectId)
					.HasColumnName("controlling_permissions_project_id")
					.HasComment("The id of the ancestor project that is controlling the permissions for this project.");

				// Uses the PostgreSQL type without time zone, so the stored value keeps no offset.
				entity.Property(e => e.CreatedAt)
					.HasColumnName("created_at")
					.HasColumnType("timestamp without time zone")
					.HasComment("The time at which this record was created.");

				entity.Property(e => e.Description)
					.HasColumnName("description")
					.HasComment("A textual description of the project.");

				// The value is filled by calling generate_uuid_safer() in the database when an
				// insert leaves the column to its default. That function must exist in the target
				// database.
				entity.Property(e => e.Luid)
					.HasColumnName("luid")
					.HasDefaultValueSql("generate_uuid_safer()")
					.HasComment("The locally unique ID, which is intended for exposing externally by the server API. This is automatically generated.");

				// Names longer than 255 characters exceed the mapped column length.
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

				// Defaults to 'active' in SQL. The length limit of 32 applies to every state value
				// written.
				entity.Property(e => e.State)
					.HasColumnName("state")
					.HasMaxLength(32)
					.HasDefaultValueSql("'active'::character varying")
					.HasComment("If this is anything other than \"active\" then the project is inactive.");

				entity.Property(e => e.UpdatedAt)
					.HasColumnName("updated_at")
					.HasColumnType("timestamp without time zone")
					.HasComment("The time at which this record was last changed.");

				// Self-reference with cascade delete: removing a controlling project also removes
				// the projects whose ControllingPermissionsProjectId points at it.
				entity.HasOne(d => d.ControllingPermissionsProject)
					.WithMany(p => p.InverseControllingPermissionsProject)
					.HasForeignKey(d => d.ControllingPermissionsProjectId)
					.OnDelete(DeleteBehavior.Cascade)
					.HasConstraintName("projects_controlling_permissions_project_id_fkey");

				// No OnDelete is set here, unlike the two self-references, so EF's default delete
				// behaviour applies.
				entity.HasOne(d => d.Owner)
					.WithMany(p => p.Projects)
					.HasForeignKey(d => d.OwnerId)
					.HasConstraintName("projects_owner_id_fkey");

				// Cascade on the parent link makes a delete flow down the tree. Removing a
				// top-level project removes its children, then their children.
				entity.HasOne(d => d.ParentProject)
					.WithMany(p => p.InverseParentProject)
					.HasForeignKey(d => d.ParentProjectId)
					.OnDelete(DeleteBehavior.Cascade)
					.HasConstraintName("projects_parent_project_id_fkey");

				// Ties each project to its site, which is also the first part of the unique luid
				// key.
				entity.HasOne(d => d.Site)
					.WithMany(p => p.Projects)
					.HasForeignKey(d => d.SiteId)
					.HasConstraintName("projects_site_id_fkey");
			});
		}
	}
}
