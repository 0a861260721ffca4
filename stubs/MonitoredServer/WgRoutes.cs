// Stand-in for the monitored server: the older WgServer API (auth info, RSA login on a session
// cookie, site list, system info document, workbooks, data sources, views, projects, tags, JSON
// web API methods) answered from ServerData.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace MonitoredServer
{
    internal sealed class WgRoutes
    {
        private const string SessionCookie = "workgroup_session_id";
        private const string LoginPath = "/auth/login.xml";
        private const string LogoutPath = "/auth/logout.xml";
        private readonly MonitoredServerHost _host;
        private readonly RSA _rsa = RSA.Create(2048);
        private readonly string _authenticityToken = Guid.NewGuid().ToString("N");

        /// <summary>
        /// The data source capabilities: their name in the REST API, and their name and id here.
        /// </summary>
        private static readonly (string RestName, string Name, int Id)[] Capabilities =
        {
            ("Read", "View", 1), ("Write", "Save", 2), ("Delete", "Delete", 13), ("ChangePermissions", "Set Permissions", 14),
            ("ExportXml", "Download", 17), ("Connect", "Connect", 32), ("SaveAs", "Save As", 44),
        };

        public WgRoutes(MonitoredServerHost host)
        {
            _host = host;
        }

        private ServerData Data => _host.Data;

        public void Register()
        {
            _host.Map("GET", "/vizportal/api/clientxml/auth", AuthInfoAsync);
            _host.Map("POST", LoginPath, LoginAsync);
            _host.Map("GET", LogoutPath, r =>
            {
                Data.Sessions.TryRemove(SessionId(r) ?? "", out _);
                return r.RawXmlAsync(200, new XElement("empty"));
            });
            _host.Map("GET", "/vizportal/api/clientxml/list/sites", r =>
            {
                Authorize(r);
                return r.RawXmlAsync(200, new XElement("sites", Data.Sites.Select(s => new XElement("site",
                    new XElement("id", s.WgId), new XElement("name", s.Name), new XElement("url_namespace", s.ContentUrl),
                    new XElement("content_admin_mode", s.AdminMode == "ContentOnly" ? 1 : 2)))));
            });
            _host.Map("GET", "/admin/systeminfo.xml", r =>
            {
                Authorize(r);
                return r.RawXmlAsync(200, new XElement("systeminfo",
                    new XElement("service", new XAttribute("status", "Active")),
                    new XElement("machines", new XElement("machine", new XAttribute("name", "localhost"),
                        new XElement("repository", new XAttribute("worker", "localhost:8060"), new XAttribute("status", "Active"), new XAttribute("preferred", "true")),
                        new XElement("vizqlserver", new XAttribute("worker", "localhost:9100"), new XAttribute("status", "Active")),
                        new XElement("backgrounder", new XAttribute("worker", "localhost:8250"), new XAttribute("status", "Busy")),
                        new XElement("gateway", new XAttribute("worker", "localhost:80"), new XAttribute("status", "Active"))))));
            });
            _host.Map("GET", "/vizportal/api/clientxml/workbooks", WorkbooksAsync);
            _host.Map("GET", "/vizportal/api/clientxml/datasources", r =>
            {
                var session = Authorize(r);
                return PagedAsync(r, "datasources", Data.DataSources.Where(x => x.SiteId == session.SiteId).OrderBy(x => x.WgId).Select(DataSourceXml));
            });
            _host.Map("GET", @"/vizportal/api/clientxml/datasource/{contentUrl}\.xml", r => r.RawXmlAsync(200, DataSourceXml(FindDataSource(r))));
            _host.Map("GET", "/vizportal/api/clientxml/datasource/permissions/{contentUrl}", DataSourcePermissionsAsync);
            _host.Map("POST", "/vizportal/api/clientxml/datasources/refresh", RefreshDataSourceAsync);
            _host.Map("GET", "/vizportal/api/clientxml/views", r =>
            {
                var session = Authorize(r);
                return PagedAsync(r, "views", Data.Workbooks.Where(x => x.SiteId == session.SiteId).OrderBy(x => x.WgId).SelectMany(w => w.Views.Select((v, index) => new XElement("view",
                    new XElement("id", v.WgId), new XElement("index", index), new XElement("name", v.Name), new XElement("repository-url", v.ContentUrl), new XElement("workbook-url", w.ContentUrl)))));
            });
            _host.Map("GET", "/vizportal/api/clientxml/projects", r =>
            {
                var session = Authorize(r);
                var parent = int.TryParse(r.Query("parentProjectId"), out var wgId) ? FindProject(x => x.WgId == wgId).Id : (Guid?)null;
                return PagedAsync(r, "projects", Data.Projects.Where(x => x.SiteId == session.SiteId && x.ParentId == parent).OrderBy(x => x.WgId).Select(ProjectXml));
            });
            _host.Map("GET", "/vizportal/api/clientxml/projects/{name}", r =>
            {
                var session = Authorize(r);
                return r.RawXmlAsync(200, ProjectXml(FindProject(x => x.SiteId == session.SiteId && string.Equals(x.Name, r["name"], StringComparison.OrdinalIgnoreCase))));
            });
            _host.Map("GET", "/vizportal/api/clientxml/tags", r =>
            {
                var session = Authorize(r);
                var tags = Data.Workbooks.Where(x => x.SiteId == session.SiteId).SelectMany(x => x.Tags)
                    .Concat(Data.DataSources.Where(x => x.SiteId == session.SiteId).SelectMany(x => x.Tags));
                return r.RawXmlAsync(200, new XElement("tags", tags.Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).Select(x => new XElement("tag", x))));
            });
            _host.Map("POST", "/vizportal/api/web/v1/{method}", WebApiAsync);
        }

        private string SessionId(RequestContext r) => r.Http.Request.Cookies[SessionCookie];

        private Session Authorize(RequestContext r)
        {
            var id = SessionId(r);
            if (id == null || !Data.Sessions.TryGetValue(id, out var session))
            {
                throw new ResponseException(401, "1", "Not signed in", legacy: true);
            }

            return session;
        }

        private static XElement Api(string name, string url) => new XElement(name, new XElement("url", url), new XElement("ssl", "false"));

        private Task AuthInfoAsync(RequestContext r)
        {
            var parameters = _rsa.ExportParameters(false);
            var id = SessionId(r);
            XElement user = null;
            if (id != null && Data.Sessions.TryGetValue(id, out var session))
            {
                user = UserXml(session);
            }

            return r.RawXmlAsync(200, new XElement("authinfo",
                new XElement("api",
                    Api("LoginUrl", LoginPath), Api("LogoutUrl", LogoutPath),
                    Api("ListSitesUrl", "/vizportal/api/clientxml/list/sites"), Api("SystemInfoUrl", "/admin/systeminfo.xml"),
                    Api("WorkbooksUrl", "/vizportal/api/clientxml/workbooks"), Api("DSUrl", "/vizportal/api/clientxml/datasource"),
                    Api("PublishedDSUrl", "/vizportal/api/clientxml/datasources"), Api("RefreshDatasourceUrl", "/vizportal/api/clientxml/datasources/refresh"),
                    Api("ViewsUrl", "/vizportal/api/clientxml/views"), Api("ProjectsUrl", "/vizportal/api/clientxml/projects"), Api("TagsUrl", "/vizportal/api/clientxml/tags")),
                new XElement("exponent", Convert.ToHexString(parameters.Exponent)),
                new XElement("modulus", Convert.ToHexString(parameters.Modulus)),
                new XElement("authenticity_token", _authenticityToken),
                new XElement("version", new XElement("external", ServerData.ProductVersion), new XElement("document", "18.1")),
                user));
        }

        private XElement UserXml(Session session)
        {
            var user = Data.Users.First(x => x.Id == session.UserId);
            var site = Data.Sites.First(x => x.Id == session.SiteId);
            return new XElement("user", new XElement("name", user.Name), new XElement("site_namespace", site.ContentUrl),
                new XElement("site_prefix", string.IsNullOrEmpty(site.ContentUrl) ? "" : "t/" + site.ContentUrl),
                new XElement("site_displayname", site.Name),
                new XElement("admin_type", user.SiteRole == "ServerAdministrator" ? "System" : user.SiteRole.StartsWith("SiteAdministrator", StringComparison.Ordinal) ? "Site" : "None"));
        }

        /// <summary>
        /// The password arrives RSA-encrypted (PKCS#1 v1.5, hex) with the key of the auth info.
        /// </summary>
        private async Task LoginAsync(RequestContext r)
        {
            var form = await r.Http.Request.ReadFormAsync();
            if (form["authenticity_token"] != _authenticityToken)
            {
                throw new ResponseException(403, "2", "Invalid authenticity token", legacy: true);
            }

            string password;
            try
            {
                password = Encoding.UTF8.GetString(_rsa.Decrypt(Convert.FromHexString(form["crypted"].ToString()), RSAEncryptionPadding.Pkcs1));
            }
            catch (CryptographicException)
            {
                throw new ResponseException(400, "3", "The password could not be decrypted", legacy: true);
            }

            var siteUrl = form["target_site"].ToString();
            var site = Data.Sites.FirstOrDefault(x => string.Equals(x.ContentUrl, siteUrl, StringComparison.OrdinalIgnoreCase));
            var user = Data.Users.FirstOrDefault(x => string.Equals(x.Name, form["username"].ToString(), StringComparison.OrdinalIgnoreCase) && x.Password == password);
            if (site == null || user == null)
            {
                throw new ResponseException(401, "1", "Invalid username or password", legacy: true);
            }

            var sessionId = Guid.NewGuid().ToString("N");
            var session = new Session { SiteId = site.Id, UserId = user.Id };
            Data.Sessions[sessionId] = session;
            r.Http.Response.Cookies.Append(SessionCookie, sessionId);
            r.Http.Response.Cookies.Append("XSRF-TOKEN", Guid.NewGuid().ToString("N"));
            await r.RawXmlAsync(200, new XElement("successful_login", UserXml(session)));
        }

        /// <summary>
        /// The site's workbooks a page at a time (query page and page_size).
        /// </summary>
        private Task WorkbooksAsync(RequestContext r)
        {
            var session = Authorize(r);
            var page = int.TryParse(r.Query("page"), out var number) ? number : 1;
            var pageSize = int.TryParse(r.Query("page_size"), out var size) ? size : 100;
            var workbooks = Data.Workbooks.Where(x => x.SiteId == session.SiteId).OrderBy(x => x.WgId).ToList();
            return r.RawXmlAsync(200, new XElement("workbooks", new XAttribute("total_count", workbooks.Count), new XAttribute("page_size", pageSize), new XAttribute("page", page),
                workbooks.Skip((page - 1) * pageSize).Take(pageSize).Select(w =>
                {
                    var project = Data.Projects.First(x => x.Id == w.ProjectId);
                    return new XElement("workbook", new XElement("id", w.WgId), new XElement("workbook-luid", w.Id), new XElement("name", w.Name),
                        new XElement("project", new XElement("id", project.WgId), new XElement("name", project.Name)),
                        new XElement("repository-url", w.ContentUrl),
                        new XElement("views", w.Views.Select(v => new XElement("view", new XElement("id", v.WgId), new XElement("name", v.Name),
                            new XElement("repository-url", v.ContentUrl), new XElement("workbook-url", w.ContentUrl)))));
                })));
        }

        private async Task WebApiAsync(RequestContext r)
        {
            Authorize(r);
            if (string.IsNullOrEmpty(r.Http.Request.Headers["X-XSRF-TOKEN"]))
            {
                await r.WriteAsync(403, "application/json", "{\"errors\":[{\"code\":403}]}");
                return;
            }

            var body = JsonNode.Parse(await r.BodyBytesAsync());
            JsonNode result;
            switch (r["method"])
            {
                case "getServerInfo":
                    result = new JsonObject
                    {
                        ["processes"] = new JsonArray(
                            new JsonObject { ["host"] = "localhost", ["port"] = 9100, ["preferred"] = true, ["type"] = "vizqlserver" },
                            new JsonObject { ["host"] = "localhost", ["port"] = 8250, ["preferred"] = false, ["type"] = "backgrounder" },
                            new JsonObject { ["host"] = "remote-gateway", ["port"] = 80, ["preferred"] = false, ["type"] = "gateway" }),
                        ["workerHosts"] = new JsonArray("localhost"),
                    };
                    break;
                case "getWorkerProcessStatus":
                    var type = (string)body?["params"]?["process"]?["type"];
                    result = new JsonObject { ["status"] = type == "backgrounder" ? "Busy" : "Active" };
                    break;
                case "setProjectsOwner":
                    var ownerId = (int?)body?["params"]?["newOwnerId"];
                    var owner = Data.Users.FirstOrDefault(x => x.WgId == ownerId);
                    var items = (body?["params"]?["items"] as JsonArray ?? new JsonArray()).Select(x => int.TryParse((string)x, out var id) ? Data.Projects.FirstOrDefault(p => p.WgId == id) : null).ToList();
                    if (owner == null || items.Count == 0 || items.Contains(null))
                    {
                        await r.WriteAsync(200, "application/json", "{\"errors\":[{\"code\":404}]}");
                        return;
                    }

                    items.ForEach(x => x.OwnerId = owner.Id);
                    result = new JsonObject { ["items"] = new JsonArray(items.Select(x => (JsonNode)x.WgId.ToString()).ToArray()) };
                    break;
                default:
                    await r.WriteAsync(200, "application/json", "{\"errors\":[{\"code\":404}]}");
                    return;
            }

            await r.WriteAsync(200, "application/json", new JsonObject { ["result"] = result }.ToJsonString());
        }

        /// <summary>
        /// A list page: query page and page_size, the page's place and the total as attributes.
        /// </summary>
        private static Task PagedAsync(RequestContext r, string listName, IEnumerable<XElement> source)
        {
            var page = int.TryParse(r.Query("page"), out var number) ? number : 1;
            var pageSize = int.TryParse(r.Query("page_size"), out var size) ? size : 100;
            var items = source.ToList();
            return r.RawXmlAsync(200, new XElement(listName, new XAttribute("total_count", items.Count), new XAttribute("page_size", pageSize), new XAttribute("page", page),
                items.Skip((page - 1) * pageSize).Take(pageSize)));
        }

        private Project FindProject(Func<Project, bool> match) =>
            Data.Projects.Where(match).OrderBy(x => x.ParentId != null).FirstOrDefault() ?? throw new ResponseException(404, "404", "Project not found", legacy: true);

        private DataSource FindDataSource(RequestContext r)
        {
            var session = Authorize(r);
            return Data.DataSources.FirstOrDefault(x => x.SiteId == session.SiteId && string.Equals(x.ContentUrl, r["contentUrl"], StringComparison.OrdinalIgnoreCase))
                ?? throw new ResponseException(404, "404", $"Data source {r["contentUrl"]} not found", legacy: true);
        }

        /// <summary>
        /// The names of the project's parents from the top, a "/" in a name written "\/".
        /// </summary>
        private string ParentPath(Project project)
        {
            var names = new List<string>();
            for (var parent = project.ParentId; parent != null;)
            {
                var next = Data.Projects.First(x => x.Id == parent);
                names.Insert(0, next.Name.Replace("/", @"\/", StringComparison.Ordinal));
                parent = next.ParentId;
            }

            return string.Join("/", names);
        }

        private XElement ProjectXml(Project project) =>
            new XElement("project", new XElement("id", project.WgId), new XElement("name", project.Name),
                project.ParentId == null ? null : new XElement("parent-project-id", Data.Projects.First(x => x.Id == project.ParentId).WgId),
                new XElement("child-projects-count", Data.Projects.Count(x => x.ParentId == project.Id)));

        private XElement DataSourceXml(DataSource dataSource)
        {
            var project = Data.Projects.First(x => x.Id == dataSource.ProjectId);
            return new XElement("datasource", new XElement("id", dataSource.WgId), new XElement("luid", dataSource.Id), new XElement("name", dataSource.Name),
                new XElement("repository-url", dataSource.ContentUrl),
                new XElement("project", new XElement("id", project.WgId), new XElement("name", project.Name),
                    project.ParentId == null ? null : new XElement("parent-project-id", Data.Projects.First(x => x.Id == project.ParentId).WgId),
                    new XElement("child-project-count", Data.Projects.Count(x => x.ParentId == project.Id))));
        }

        /// <summary>
        /// The data source's grants (as set through the REST API) with the names and ids of this API.
        /// </summary>
        private Task DataSourcePermissionsAsync(RequestContext r)
        {
            var dataSource = FindDataSource(r);
            List<Grant> grants;
            lock (dataSource.Permissions)
            {
                grants = dataSource.Permissions.ToList();
            }

            var grantees = grants.Select(grant =>
            {
                var group = Data.Groups.FirstOrDefault(x => x.Id == grant.GranteeId);
                var user = Data.Users.FirstOrDefault(x => x.Id == grant.GranteeId);
                return new XElement("grantee", new XElement("id", group?.WgId ?? user.WgId), new XElement("name", group?.Name ?? user.Name),
                    new XElement("friendly_name", group?.Name ?? user.FullName ?? user.Name), new XElement("is_group", group != null ? "true" : "false"),
                    new XElement("capabilities", grant.Capabilities.Join(Capabilities, x => x.Name, x => x.RestName, (granted, capability) => new XElement("capability",
                        new XElement("name", capability.Name), new XElement("id", capability.Id), new XElement("is_allowed", granted.Mode == "Allow" ? "true" : "false")))));
            });
            return r.RawXmlAsync(200, new XElement("datasource-permissions", new XElement("id", dataSource.WgId), new XElement("name", dataSource.Name),
                new XElement("repository-url", dataSource.ContentUrl),
                new XElement("permissions", new XElement("project-controller-permissions", "false"),
                    new XElement("datasources", new XElement("datasource", new XElement("name", dataSource.Name), new XElement("repository-url", dataSource.ContentUrl),
                        new XElement("grantees", grantees))))));
        }

        /// <summary>
        /// Queues an extract refresh of the data source named in the form, found by its name, its
        /// project's name and the project's parent path.
        /// </summary>
        private async Task RefreshDataSourceAsync(RequestContext r)
        {
            var session = Authorize(r);
            var form = await r.Http.Request.ReadFormAsync();
            if (form["authenticity_token"] != _authenticityToken)
            {
                throw new ResponseException(403, "2", "Invalid authenticity token", legacy: true);
            }

            var project = Data.Projects.FirstOrDefault(x => x.SiteId == session.SiteId && string.Equals(x.Name, form["project"].ToString(), StringComparison.OrdinalIgnoreCase)
                && ParentPath(x) == form["parent_project_path"].ToString());
            var dataSource = Data.DataSources.FirstOrDefault(x => x.ProjectId == project?.Id && string.Equals(x.Name, form["name"].ToString(), StringComparison.OrdinalIgnoreCase))
                ?? throw new ResponseException(404, "404", $"Data source {form["name"]} not found in project {form["project"]}", legacy: true);
            dataSource.RefreshCount++;
            var incremental = form["incremental"] == "true";
            await r.RawXmlAsync(200, new XElement("job_status", new XElement("job_id", Data.NextWgId()), new XElement("job_type", incremental ? "increment_extracts" : "refresh_extracts"),
                new XElement("title", (incremental ? "Incremental refresh of " : "Refresh of ") + dataSource.Name), new XElement("percent_complete", 0), new XElement("success", "true")));
        }
    }
}
