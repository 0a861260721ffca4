// Stand-in for the monitored server: the older WgServer API (auth info, RSA login on a session
// cookie, site list, system info document, workbooks, data sources, views, projects, tags, JSON
// web API methods, users and groups, publishing through uploads, jobs) answered from ServerData.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;

namespace MonitoredServer
{
    internal sealed class WgRoutes
    {
        private const string SessionCookie = "workgroup_session_id";
        private const string LoginPath = "/auth/login.xml";
        private const string LogoutPath = "/auth/logout.xml";
        private const string ClientXml = "/vizportal/api/clientxml";
        private readonly MonitoredServerHost _host;
        private readonly RSA _rsa = RSA.Create(2048);
        private readonly string _authenticityToken = Guid.NewGuid().ToString("N");
        private readonly string _keyId = Guid.NewGuid().ToString("N");

        /// <summary>
        /// The job status of each publish job, by the job's luid.
        /// </summary>
        private readonly ConcurrentDictionary<string, XElement> _jobs = new();

        /// <summary>
        /// The capabilities of workbooks and data sources: their name in the REST API, and their name and id here.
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
            _host.Map("GET", "/vizportal/api/clientxml/workbooks", r =>
            {
                var session = Authorize(r);
                return PagedAsync(r, "workbooks", Data.Workbooks.Where(x => x.SiteId == session.SiteId).OrderBy(x => x.WgId).Select(WorkbookXml));
            });
            _host.Map("GET", ClientXml + "/workbooks/{contentUrl}", r => r.RawXmlAsync(200, WorkbookXml(FindWorkbook(r))));
            _host.Map("GET", ClientXml + "/workbook/permissions/{contentUrl}", r =>
            {
                var workbook = FindWorkbook(r);
                var (kind, name) = workbook.ThumbnailUser;
                return r.RawXmlAsync(200, new XElement("workbook-permissions", name == null ? null : new XElement("thumbnail_user", new XElement(kind, new XElement("name", name))),
                    LexiconXml(workbook.SiteId),
                    new XElement("permissions", new XElement("views", workbook.Views.Select(v => new XElement("view", new XElement("name", v.Name), new XElement("repository-url", v.ContentUrl),
                        new XElement("grantees", GranteesXml(workbook.Permissions))))))));
            });
            _host.Map("POST", ClientXml + "/workbooks/refresh", async r =>
            {
                var (session, form) = await FormAsync(r);
                var project = NamedProject(session, form);
                var workbook = Data.Workbooks.FirstOrDefault(x => x.SiteId == session.SiteId
                    && (form.ContainsKey("url") ? string.Equals(x.ContentUrl, form["url"], StringComparison.OrdinalIgnoreCase) : x.ProjectId == project?.Id && string.Equals(x.Name, form["name"], StringComparison.OrdinalIgnoreCase)))
                    ?? throw new ResponseException(404, "404", $"Workbook {form["url"]}{form["name"]} not found", legacy: true);
                await r.RawXmlAsync(200, RefreshJobXml(form, workbook.Name));
            });
            _host.Map("GET", "/vizportal/api/clientxml/datasources", r =>
            {
                var session = Authorize(r);
                return PagedAsync(r, "datasources", Data.DataSources.Where(x => x.SiteId == session.SiteId).OrderBy(x => x.WgId).Select(DataSourceXml));
            });
            _host.Map("GET", @"/vizportal/api/clientxml/datasource/{contentUrl}\.xml", r => r.RawXmlAsync(200, DataSourceXml(FindDataSource(r))));
            _host.Map("GET", "/vizportal/api/clientxml/datasource/permissions/{contentUrl}", DataSourcePermissionsAsync);
            _host.Map("POST", "/vizportal/api/clientxml/datasources/refresh", RefreshDataSourceAsync);
            _host.Map("GET", ClientXml + "/datasource/exists", r =>
            {
                var session = Authorize(r);
                return r.RawXmlAsync(200, DataSourceXml(Data.DataSources.FirstOrDefault(x => x.SiteId == session.SiteId && string.Equals(x.Name, r.Query("name"), StringComparison.OrdinalIgnoreCase)
                    && Data.Projects.First(p => p.Id == x.ProjectId).WgId.ToString() == r.Query("project_id")) ?? throw new ResponseException(404, "404", $"Data source {r.Query("name")} not found", legacy: true)));
            });

            // Publishing: an upload session takes the file in chunks, then a commit adds the content.
            _host.Map("POST", ClientXml + "/fileupload", r => { Authorize(r); return r.RawXmlAsync(200, new XElement("result", new XAttribute("guid", Data.NewUpload()), new XAttribute("data", 0), new XAttribute("total", 0))); });
            _host.Map("POST", ClientXml + "/fileupload/{uploadId}", async r =>
            {
                Authorize(r);
                var upload = Data.Upload(r["uploadId"], legacy: true);
                var bytes = await r.BodyBytesAsync();
                lock (upload) upload.AddRange(bytes);
                await r.RawXmlAsync(200, new XElement("result", new XAttribute("guid", r["uploadId"]), new XAttribute("data", bytes.Length), new XAttribute("total", upload.Count)));
            });
            _host.Map("GET", ClientXml + "/publickey", r =>
            {
                var parameters = _rsa.ExportParameters(false);
                return r.RawXmlAsync(200, new XElement("keyinfo", new XElement("keyname", "publish"), new XElement("modulus", Convert.ToHexString(parameters.Modulus)),
                    new XElement("exponent", Convert.ToHexString(parameters.Exponent)), new XElement("key_id", _keyId)));
            });
            foreach (var path in new[] { "", "/contentmigration" })
            {
                _host.Map("POST", ClientXml + path + "/workbooks", r => CommitAsync(r, (session, form, projectId, content) =>
                {
                    var workbook = Data.AddWorkbook(session, form["name"], projectId, form["tabs_allowed"] == "true", content, form["no-overwrite"] != "true", legacy: true);
                    workbook.ThumbnailUser = form.ContainsKey("impersonate_groupname") ? ("group", form["impersonate_groupname"]) : ("user", form["impersonate_username"].FirstOrDefault());
                    return WorkbookXml(workbook);
                }));
                _host.Map("POST", ClientXml + path + "/datasources", r => CommitAsync(r, (session, form, projectId, content) =>
                {
                    var dataSource = Data.AddDataSource(session, form["name"], projectId, content, form["no-overwrite"] != "true", legacy: true);
                    var luid = Guid.NewGuid().ToString("D");
                    _jobs[luid] = JobXml("publish_datasource", "Publish of " + dataSource.Name, 100);
                    return new XElement("created_job", new XElement("job_luid", luid), new XElement("polling_interval_in_millis", 100));
                }));
            }

            _host.Map("GET", ClientXml + "/jobs/status", r =>
            {
                Authorize(r);
                return r.RawXmlAsync(200, _jobs.TryGetValue(r.Query("job_luid") ?? "", out var job) ? job : throw new ResponseException(404, "404", $"Job {r.Query("job_luid")} not found", legacy: true));
            });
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
            _host.Map("GET", ClientXml + "/lexicon", r => r.RawXmlAsync(200, LexiconXml(Authorize(r).SiteId)));
            _host.Map("GET", ClientXml + "/identities", r =>
            {
                var session = Authorize(r);
                var pattern = new Regex("^" + Regex.Escape(r.Query("iterator") ?? "*").Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
                XElement Matching(string kind, IEnumerable<(int Id, string Name)> items) => new XElement(kind + "s", new XAttribute("more", "false"),
                    items.Where(x => pattern.IsMatch(x.Name)).Select(x => new XElement(kind, new XElement("id", x.Id), new XElement("name", x.Name))));
                return r.RawXmlAsync(200, new XElement("identities", Matching("group", Data.Groups.Where(x => x.SiteId == session.SiteId).Select(x => (x.WgId, x.Name))),
                    Matching("user", Data.Users.Where(x => x.SiteId == session.SiteId).Select(x => (x.WgId, x.Name)))));
            });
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
                    Api("ViewsUrl", "/vizportal/api/clientxml/views"), Api("ProjectsUrl", "/vizportal/api/clientxml/projects"), Api("TagsUrl", "/vizportal/api/clientxml/tags"),
                    Api("SearchIdentitiesUrlT", ClientXml + "/identities?s=%s"), Api("LexiconUrl", ClientXml + "/lexicon"), Api("RefreshWorkbookUrl", ClientXml + "/workbooks/refresh"),
                    Api("FileUploadCreateUrl", ClientXml + "/fileupload"), Api("FileUploadAppendUrl", ClientXml + "/fileupload/%s"), Api("GetPublicKeyWithIdUrl", ClientXml + "/publickey"),
                    Api("CreateWorkbooksUrl", ClientXml + "/workbooks"), Api("ContentMigrationCreateWorkbooksUrl", ClientXml + "/contentmigration/workbooks"),
                    Api("CreateDatasourceJobUrl", ClientXml + "/datasources"), Api("ContentMigrationCreateDatasourceJobUrl", ClientXml + "/contentmigration/datasources"),
                    Api("GetJobStatusUrl", ClientXml + "/jobs/status"), Api("DSExistsUrl", ClientXml + "/datasource/exists")),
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

        private XElement WorkbookXml(Workbook w)
        {
            var project = Data.Projects.First(x => x.Id == w.ProjectId);
            return new XElement("workbook", new XElement("id", w.WgId), new XElement("workbook-luid", w.Id), new XElement("name", w.Name),
                new XElement("project", new XElement("id", project.WgId), new XElement("name", project.Name)),
                new XElement("repository-url", w.ContentUrl),
                new XElement("views", w.Views.Select(v => new XElement("view", new XElement("id", v.WgId), new XElement("name", v.Name),
                    new XElement("repository-url", v.ContentUrl), new XElement("workbook-url", w.ContentUrl)))));
        }

        private async Task WebApiAsync(RequestContext r)
        {
            var session = Authorize(r);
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
                case "getSiteUsers":
                    var window = body?["params"]?["incrementalReadOptions"];
                    var (start, count) = ((int?)window?["startIndex"] ?? 0, (int?)window?["maxItems"] ?? 0);
                    var users = Data.Users.Where(x => x.SiteId == session.SiteId).OrderBy(x => x.WgId).ToList();
                    result = new JsonObject
                    {
                        ["totalCount"] = users.Count, ["moreItems"] = start + count < users.Count,
                        ["users"] = new JsonArray(users.Skip(start).Take(count).Select(x => (JsonNode)new JsonObject { ["domainName"] = "local", ["luid"] = x.Id.ToString() }).ToArray()),
                    };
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

        private Workbook FindWorkbook(RequestContext r)
        {
            var session = Authorize(r);
            return Data.Workbooks.FirstOrDefault(x => x.SiteId == session.SiteId && string.Equals(x.ContentUrl, r["contentUrl"], StringComparison.OrdinalIgnoreCase))
                ?? throw new ResponseException(404, "404", $"Workbook {r["contentUrl"]} not found", legacy: true);
        }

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
        /// The grants (as set through the REST API) with the names and ids of this API.
        /// </summary>
        private IEnumerable<XElement> GranteesXml(List<Grant> permissions)
        {
            List<Grant> grants;
            lock (permissions)
            {
                grants = permissions.ToList();
            }

            return grants.Select(grant =>
            {
                var group = Data.Groups.FirstOrDefault(x => x.Id == grant.GranteeId);
                var user = Data.Users.FirstOrDefault(x => x.Id == grant.GranteeId);
                return new XElement("grantee", new XElement("id", group?.WgId ?? user.WgId), new XElement("name", group?.Name ?? user.Name),
                    new XElement("friendly_name", group?.Name ?? user.FullName ?? user.Name), new XElement("is_group", group != null ? "true" : "false"),
                    new XElement("capabilities", grant.Capabilities.Join(Capabilities, x => x.Name, x => x.RestName, (granted, capability) => new XElement("capability",
                        new XElement("name", capability.Name), new XElement("id", capability.Id), new XElement("is_allowed", granted.Mode == "Allow" ? "true" : "false")))));
            }).ToList();
        }

        /// <summary>
        /// The site's users and groups.
        /// </summary>
        private XElement LexiconXml(Guid siteId) =>
            new XElement("lexicon", new XElement("default_domain", "local"),
                new XElement("users", Data.Users.Where(x => x.SiteId == siteId).Select(u => new XElement("user", new XElement("id", u.WgId), new XElement("name", u.Name),
                    new XElement("friendly_name", u.FullName ?? u.Name), new XElement("luid", u.Id), new XElement("email", u.Email)))),
                new XElement("groups", Data.Groups.Where(x => x.SiteId == siteId).Select(g => new XElement("group", new XElement("id", g.WgId), new XElement("name", g.Name), new XElement("friendly_name", g.Name)))));

        private Task DataSourcePermissionsAsync(RequestContext r)
        {
            var dataSource = FindDataSource(r);
            return r.RawXmlAsync(200, new XElement("datasource-permissions", new XElement("id", dataSource.WgId), new XElement("name", dataSource.Name),
                new XElement("repository-url", dataSource.ContentUrl),
                new XElement("permissions", new XElement("project-controller-permissions", "false"),
                    new XElement("datasources", new XElement("datasource", new XElement("name", dataSource.Name), new XElement("repository-url", dataSource.ContentUrl),
                        new XElement("grantees", GranteesXml(dataSource.Permissions)))))));
        }

        /// <summary>
        /// A form post of the signed-in session, with its authenticity token checked.
        /// </summary>
        private async Task<(Session Session, IFormCollection Form)> FormAsync(RequestContext r)
        {
            var session = Authorize(r);
            var form = await r.Http.Request.ReadFormAsync();
            if (form["authenticity_token"] != _authenticityToken)
            {
                throw new ResponseException(403, "2", "Invalid authenticity token", legacy: true);
            }

            return (session, form);
        }

        /// <summary>
        /// The project a refresh form names by its name and its parent path.
        /// </summary>
        private Project NamedProject(Session session, IFormCollection form) =>
            Data.Projects.FirstOrDefault(x => x.SiteId == session.SiteId && string.Equals(x.Name, form["project"].ToString(), StringComparison.OrdinalIgnoreCase)
                && ParentPath(x) == form["parent_project_path"].ToString());

        /// <summary>
        /// Queues an extract refresh of the data source named in the form, found by its name, its
        /// project's name and the project's parent path.
        /// </summary>
        private async Task RefreshDataSourceAsync(RequestContext r)
        {
            var (session, form) = await FormAsync(r);
            var project = NamedProject(session, form);
            var dataSource = Data.DataSources.FirstOrDefault(x => x.ProjectId == project?.Id && string.Equals(x.Name, form["name"].ToString(), StringComparison.OrdinalIgnoreCase))
                ?? throw new ResponseException(404, "404", $"Data source {form["name"]} not found in project {form["project"]}", legacy: true);
            dataSource.RefreshCount++;
            await r.RawXmlAsync(200, RefreshJobXml(form, dataSource.Name));
        }

        private XElement RefreshJobXml(IFormCollection form, string name)
        {
            var incremental = form["incremental"] == "true";
            return JobXml(incremental ? "increment_extracts" : "refresh_extracts", (incremental ? "Incremental refresh of " : "Refresh of ") + name, 0);
        }

        private XElement JobXml(string type, string title, int percentComplete) =>
            new XElement("job_status", new XElement("job_id", Data.NextWgId()), new XElement("job_type", type), new XElement("title", title),
                new XElement("percent_complete", percentComplete), new XElement("success", "true"));

        /// <summary>
        /// The commit of a publish: the upload session's bytes go to the project the form names by its
        /// id; the session stays until the content is added, so a refused commit can be sent again.
        /// </summary>
        private async Task CommitAsync(RequestContext r, Func<Session, IFormCollection, Guid, byte[], XElement> add)
        {
            var (session, form) = await FormAsync(r);
            var uploadId = r.Query("uploadSessionId");
            var content = Data.Upload(uploadId, legacy: true).ToArray();
            var project = FindProject(x => x.SiteId == session.SiteId && x.WgId.ToString() == form["project"]);
            var answer = add(session, form, project.Id, content);
            Data.Uploads.TryRemove(uploadId, out _);
            await r.RawXmlAsync(200, answer);
        }
    }
}
