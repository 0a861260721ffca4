/*
 * Builds and reads a PostgreSQL query that lists the connectable data sources of one site, along
 * with each one's owner name, owner domain and project LUID. SetupDbCommand binds the site
 * namespace and picks one of two ways to join projects. Read then turns each row into a
 * TableauDataSource and resolves its Container through the injected cache. The cache and namespace
 * are fixed at construction. UseProjectContentsTable is settable, so it must be set before
 * SetupDbCommand is called, because the SQL text is built there.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Repository;

public class TableauDataSourcesWithContainersBySiteQuery : IDbQuery<List<TableauDataSource>>
{
    public string SiteUrlNamespace { get; init; }

    public ISiteContentContainerCache SiteContentContainerCache { get; init; }

    /// <summary>
    /// When true, the project is reached through the projects_contents mapping table filtered to
    /// 'datasource' rows; when false, through datasources.project_id.
    /// </summary>
    public bool UseProjectContentsTable { get; set; }

    public TableauDataSourcesWithContainersBySiteQuery(string siteUrlNamespace, ISiteContentContainerCache siteContentContainerCache)
    {
        SiteUrlNamespace = siteUrlNamespace;
        SiteContentContainerCache = siteContentContainerCache;
    }

    public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
    {
        cmd.CommandType = CommandType.Text;

        cmd.Parameters.Add(new NpgsqlParameter("siteUrlNamespace", NpgsqlDbType.Varchar) { Value = SiteUrlNamespace });

        // Only this fragment is interpolated into the SQL, and it is one of two constant strings.
        // The site namespace always travels as the bound @siteUrlNamespace parameter. Both
        // variants are LEFT JOINs, so a data source with no project row still appears, with a null
        // project_luid.
        var containerTable = UseProjectContentsTable
            ? @"
LEFT JOIN public.projects_contents ON projects_contents.content_id = datasources.id AND projects_contents.content_type = 'datasource'
LEFT JOIN public.projects ON projects_contents.project_id = projects.id
"
            : @"
LEFT JOIN public.projects ON datasources.project_id = projects.id
";
        
        // The owner, domain and site joins are inner joins, so a data source is dropped if any
        // link in its owner-to-domain chain is missing. Rows come back ordered by data source id.
        cmd.CommandText = $@"
SELECT datasources.id,
       datasources.luid,
       datasources.name,
       datasources.repository_url,
       datasources.created_at,
       datasources.updated_at,
       datasources.db_class,
       owner.name AS owner_name,
       domains.name AS owner_domain,
       projects.luid AS project_luid
FROM public.datasources
{containerTable}
JOIN public.users ON datasources.owner_id = users.id AND datasources.site_id = users.site_id
JOIN public.system_users owner ON users.system_user_id = owner.id
JOIN public.domains ON owner.domain_id = domains.id
JOIN public.sites ON sites.id = datasources.site_id
WHERE datasources.connectable = true
  AND sites.url_namespace = @siteUrlNamespace
ORDER BY datasources.id;
";
    }

    public List<TableauDataSource> Read(IDataReader reader)
    {
        var datasources = new List<TableauDataSource>();

        while (reader.Read())
        {
            var datasourceLuid = reader.GetGuid("luid");
            // A null here comes from the LEFT JOIN finding no project. The cache then falls back
            // to looking up the container by the data source's own LUID.
            var projectLuid = reader.GetNullableGuid("project_luid");

            var container = SiteContentContainerCache.FindContainer(datasourceLuid, projectLuid);

            var datasource = new TableauDataSource()
            {
                TableauDataSourceId = reader.GetInt32("id"),
                TableauDataSourceLuid = datasourceLuid,
                Name = reader.GetString("name"),
                ContentUrl = reader.GetString("repository_url"),
                CreatedTimestampUtc = reader.GetDateTimeUtc("created_at"),
                UpdatedTimestampUtc = reader.GetDateTimeUtc("updated_at"),
                DataSourceTypeValue = reader.GetString("db_class"),
                OwnerUsername = reader.GetString("owner_name"),
                OwnerUserDomain = reader.GetString("owner_domain"),
                Container = container,
            };

            datasources.Add(datasource);
        }

        return datasources;
    }
}
