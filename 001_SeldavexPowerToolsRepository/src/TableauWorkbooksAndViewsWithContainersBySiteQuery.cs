/*
 * Builds and reads one PostgreSQL query that returns every workbook of a site together with its
 * views. Read folds the flat rows into TableauWorkbook objects, each with a Views list.
 * SetupDbCommand binds the site namespace and picks how projects are joined, based on
 * UseProjectContentsTable, which must be set before the call. Read produces one row per
 * workbook-view pair, plus one view-less row for each workbook that has no views. It starts a new
 * workbook whenever the workbook LUID changes and resolves that workbook's Container through the
 * injected cache.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository;

public class TableauWorkbooksAndViewsWithContainersBySiteQuery : IDbQuery<List<TableauWorkbook>>
{
    public string SiteUrlNamespace { get; init; }

    public ISiteContentContainerCache SiteContentContainerCache { get; init; }

    public bool UseProjectContentsTable { get; set; }

    public TableauWorkbooksAndViewsWithContainersBySiteQuery(string siteUrlNamespace, ISiteContentContainerCache siteContentContainerCache)
    {
        SiteUrlNamespace = siteUrlNamespace;
        SiteContentContainerCache = siteContentContainerCache;
    }

    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
        cmd.CommandType = CommandType.Text;

        cmd.Parameters.Add(new NpgsqlParameter("siteUrlNamespace", NpgsqlDbType.Varchar) { Value = SiteUrlNamespace });

        var containerTable = UseProjectContentsTable
            ? @"
LEFT JOIN public.projects_contents ON projects_contents.content_id = workbooks.id AND projects_contents.content_type = 'workbook'
LEFT JOIN public.projects ON projects_contents.project_id = projects.id
"
            : @"
LEFT JOIN public.projects ON workbooks.project_id = projects.id
";

        // Views are LEFT JOINed, so a workbook with no views still yields one row with null view
        // columns. Ordering by workbook id and then view id keeps all rows for one workbook
        // adjacent, which the grouping in Read depends on.
        cmd.CommandText = $@"
SELECT workbooks.id,
       workbooks.luid,
       workbooks.name,
       workbooks.repository_url,
       workbooks.created_at,
       workbooks.updated_at,
       owner.name AS owner_name,
       domains.name AS owner_domain,
       projects.luid AS project_luid,
       views.name AS view_name,
       views.repository_url AS view_repository_url,
       views.id AS view_id,
       views.luid AS view_luid
FROM public.workbooks
{containerTable}
JOIN public.users ON workbooks.owner_id = users.id AND workbooks.site_id = users.site_id
JOIN public.system_users owner ON users.system_user_id = owner.id
JOIN public.domains ON owner.domain_id = domains.id
JOIN public.sites ON sites.id = workbooks.site_id
LEFT JOIN public.views ON views.workbook_id = workbooks.id
WHERE sites.url_namespace = @siteUrlNamespace
ORDER BY workbooks.id, views.id;
";
    }

    public List<TableauWorkbook> Read(IDataReader reader)
    {
        var workbooks = new List<TableauWorkbook>();

        TableauWorkbook? workbook = null;

        while (reader.Read())
        {
            // For example, rows (A, view 1), (A, view 2), (B, no view) produce workbook A with two
            // views and workbook B with none. Only the first row of each group is read for
            // workbook fields.
            var workbookLuid = reader.GetGuid("luid");

            // NOTE we're using left joins here so we can process out multiple view rows per workbook row
            if (workbook == null || workbook.TableauWorkbookLuid == null || workbook.TableauWorkbookLuid != workbookLuid)
            {
                var projectLuid = reader.GetNullableGuid("project_luid");

                // The container is looked up once per workbook, not once per view row. A null
                // project LUID makes the cache fall back to the workbook LUID.
                var container = SiteContentContainerCache.FindContainer(workbookLuid, projectLuid);

                workbook = new TableauWorkbook()
                {
                    TableauWorkbookId = reader.GetInt32("id"),
                    TableauWorkbookLuid = workbookLuid,
                    Name = reader.GetString("name"),
                    ContentUrl = reader.GetString("repository_url"),
                    CreatedTimestampUtc = reader.GetDateTimeUtc("created_at"),
                    UpdatedTimestampUtc = reader.GetDateTimeUtc("updated_at"),
                    OwnerUsername = reader.GetString("owner_name"),
                    OwnerUserDomain = reader.GetString("owner_domain"),
                    Container = container,
                };

                workbooks.Add(workbook);
            }

            // add view if there is one
            if (reader.IsDBNull(reader.GetOrdinal("view_id")))
            {
                // A null view_id marks the single row of a view-less workbook. The workbook was
                // already added above, so that row contributes nothing more.
                continue;
            }

            var view = new TableauView()
            {
                TableauViewId = reader.GetInt32("view_id"),
                TableauViewLuid = reader.GetGuid("view_luid"),
                ContentUrl = reader.GetString("view_repository_url"),
                Name = reader.GetString("view_name"),
                Workbook = workbook,
            };

            // The view is appended to the current group's workbook, and its Workbook
            // back-reference points to that same object.
            workbook.Views.Add(view);
        }

        return workbooks;
    }
}
