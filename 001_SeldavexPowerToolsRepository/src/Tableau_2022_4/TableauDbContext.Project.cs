/*
 * Maps the Project entity onto the "projects" table for the Entity Framework Core model of this
 * context, supplying table and column names, database comments, indexes, defaults, a computed
 * column and its four relationships. Everything happens inside one lambda passed to the model
 * builder, so the settings only take effect while the model is being built. Two of the
 * relationships point back at the projects table itself, which makes projects a tree with
 * cascading deletes.
 */
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Repository.Tableau_2022_4;
using Seldavex.PowerTools.Server.Data;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4 {
	internal partial class TableauDbContext : DbContext {
		/// <summary>
		/// Registers all Project mapping on the given builder; it has to run during model creation,
		/// because a model that is already built ignores later configuration.
		/// </summary>
		private void ConfigureProject(ModelBuilder b) {
			b.Entity<Project>(entity => {
				entity.ToTable("projects");
				entity.HasComment("Each row of the table corresponds to a project on Tableau Server.");

				entity.HasIndex(e => e.ControllingPermissionsProjectId, "index_projects_controlling_permissions_project_id");
				entity.HasIndex(e => e.ControlledPermissionsEnabled, "index_projects_on_controlled_permissions_enabled");
				// Composite index ordered lower_name, then site_id, then parent_project_id, so
				// lookups by lowercased name within a site and parent can use it; uniqueness is
				// not declared here.
				entity.HasIndex(e => new {
												e.LowerName,
												e.SiteId,
												e.ParentProjectId
											},
											"index_projects_on_lower_name_and_site_id_and_parent_id_unique_2");

				entity.HasIndex(e => e.OwnerId, "index_projects_on_owner_id");
				entity.HasIndex(e => e.Special, "index_projects_on_special");
				entity.HasIndex(e => e.ParentProjectId, "index_projects_parent_project_id");
				entity.HasIndex(e => e.UpdatedAt, "index_projects_updated_at");

				// Only the pair (site_id, luid) must be unique, so the same luid in two different
				// sites passes this constraint.
				entity.HasIndex(e => new {
												e.SiteId,
												e.Luid
											}, "projects_luid_sites_id_unique")
							.IsUnique(true);

				entity.Property(e => e.Id)
							.HasColumnName("id")
							.HasComment("Primary key for the record.");

				entity.Property(e => e.AdminInsightsEnabled)
							.HasColumnName("admin_insights_enabled")
							.HasComment("Indicates if project is a Admin Insights project");

				entity.Property(e => e.ControlledPermissionsEnabled)
							.HasColumnName("controlled_permissions_enabled")
							.HasComment("Indicates whether permissions on workbooks, views, and data "
												+ "sources are controlled at the project level.");

				entity.Property(e => e.ControllingPermissionsProjectId)
							.HasColumnName("controlling_permissions_project_id")
							.HasComment("The id of the ancestor project that is controlling the permissions for "
												+ "this project.");

				// Stores the value without an offset, so any time zone meaning has to be kept
				// consistently by whoever writes it.
				entity.Property(e => e.CreatedAt)
							.HasColumnType("timestamp without time zone")
							.HasColumnName("created_at")
							.HasComment("The time at which this record was created.");

				entity.Property(e => e.Description)
							.HasColumnName("description")
							.HasComment("A textual description of the project.");

				// Stored computed column: the database fills it from name (e.g. "Finance" becomes
				// "finance"), so Entity Framework never writes it and reads it back after saves;
				// its 255 limit matches name.
				entity.Property(e => e.LowerName)
							.HasMaxLength(255)
							.HasColumnName("lower_name")
							.HasComputedColumnSql("lower((name)::text)", true)
							.HasComment($"generated column that is the projects name lower cased to be used in "
												+ "indices");

				// The database function supplies the value only when an insert leaves luid out.
				entity.Property(e => e.Luid)
							.HasDefaultValueSql("generate_uuid_safer()")
							.HasColumnName("luid")
							.HasComment("The locally unique ID, "
												+ "which is intended for exposing externally by the server API. "
												+ "This is automatically generated.");

				entity.Property(e => e.Name)
							.HasMaxLength(255)
							.HasColumnName("name")
							.HasComment("The name of the project.");

				entity.Property(e => e.NestedProjectsPermissionsIncluded)
							.HasColumnName("nested_projects_permissions_included")
							.HasComment("Indicates whether nested projects should be included when permissions "
												+ "are controlled or not controlled at the project level. "
												+ "Associated with controlled_permissions_enabled column");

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
							.HasComment("Has a value of 1 if this is a special system-created project (like the "
												+ "default project). Otherwise it is NULL.");

				// Inserts that omit state get 'active', so new rows start out active.
				entity.Property(e => e.State)
							.HasMaxLength(32)
							.HasColumnName("state")
							.HasDefaultValueSql("'active'::character varying")
							.HasComment("If this is anything other than \"active\" then the project is inactive.");

				entity.Property(e => e.UpdatedAt)
							.HasColumnType("timestamp without time zone")
							.HasColumnName("updated_at")
							.HasComment("The time at which this record was last changed.");

				// Self-reference with cascade: deleting a project also deletes the projects whose
				// permissions it controls.
				entity.HasOne(d => d.ControllingPermissionsProject)
							.WithMany(p => p.InverseControllingPermissionsProject)
							.HasForeignKey(d => d.ControllingPermissionsProjectId)
							.OnDelete(DeleteBehavior.Cascade)
							.HasConstraintName("projects_controlling_permissions_project_id_fkey");

				// No delete behavior is set here, so the Entity Framework convention for this
				// foreign key applies.
				entity.HasOne(d => d.Owner)
							.WithMany(p => p.Projects)
							.HasForeignKey(d => d.OwnerId)
							.HasConstraintName("projects_owner_id_fkey");

				// Cascade on the parent link means deleting one project removes its whole subtree,
				// level by level.
				entity.HasOne(d => d.ParentProject)
							.WithMany(p => p.InverseParentProject)
							.HasForeignKey(d => d.ParentProjectId)
							.OnDelete(DeleteBehavior.Cascade)
							.HasConstraintName("projects_parent_project_id_fkey");

				// Links each project to its site through site_id, again with conventional delete
				// behavior.
				entity.HasOne(d => d.Site)
							.WithMany(p => p.Projects)
							.HasForeignKey(d => d.SiteId)
							.HasConstraintName("projects_site_id_fkey");
			});
		}
	}
}
