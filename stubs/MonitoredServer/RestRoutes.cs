// Stand-in for the monitored server: the REST API routes (XML tsRequest/tsResponse under
// /api/{version}/, token header X-Seldavex-Auth), answered from the in-memory ServerData.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace MonitoredServer
{
    internal sealed class RestRoutes
    {
        private const string Api = "/api/{version}";
        private const string Site = Api + "/sites/{siteId}";
        private readonly MonitoredServerHost _host;

        public RestRoutes(MonitoredServerHost host)
        {
            _host = host;
        }

        private ServerData Data => _host.Data;

        public void Register()
        {
            _host.Map("GET", Api + "/serverinfo", r => r.XmlAsync(200, new XElement("serverInfo",
                new XElement("productVersion", new XAttribute("build", "20231.23.0310.1045"), ServerData.ProductVersion),
                new XElement("restApiVersion", ServerData.RestApiVersion))));
            _host.Map("POST", Api + "/auth/signin", SignInAsync);
            _host.Map("POST", Api + "/auth/signout", r => { Data.Sessions.TryRemove(Token(r) ?? "", out _); return r.EmptyAsync(); });
            _host.Map("GET", Api + "/sessions/current", r =>
            {
                var session = Authorize(r);
                return r.XmlAsync(200, new XElement("session", new XElement("site", new XAttribute("id", session.SiteId)), new XElement("user", new XAttribute("id", session.UserId))));
            });

            // Sites.
            _host.Map("GET", Api + "/sites", r => { Authorize(r); return PagedAsync(r, "sites", Data.Sites.Select(SiteXml)); });
            _host.Map("POST", Api + "/sites", async r =>
            {
                Authorize(r);
                var body = (await r.BodyXmlAsync()).Element("site");
                var site = new Site { Name = (string)body.Attribute("name"), ContentUrl = (string)body.Attribute("contentUrl"), AdminMode = (string)body.Attribute("adminMode") ?? "ContentAndUsers" };
                lock (Data.Lock)
                {
                    if (Data.Sites.Any(x => string.Equals(x.ContentUrl, site.ContentUrl, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new ResponseException(409, "409001", "A site with this content URL already exists");
                    }

                    Data.Sites.Add(site);
                }

                await r.XmlAsync(201, SiteXml(site));
            });
            _host.Map("GET", Site, r => { Authorize(r); return r.XmlAsync(200, SiteXml(Find(Data.Sites, r.Id("siteId"), x => x.Id))); });
            _host.Map("DELETE", Site, r =>
            {
                Authorize(r);
                lock (Data.Lock)
                {
                    Data.Sites.Remove(Find(Data.Sites, r.Id("siteId"), x => x.Id));
                }

                return r.EmptyAsync();
            });

            // Users and groups.
            _host.Map("GET", Site + "/users", r => { var s = Authorize(r); return PagedAsync(r, "users", Data.Users.Where(x => x.SiteId == s.SiteId).Select(UserXml)); });
            _host.Map("GET", Site + "/users/{userId}", r => { Authorize(r); return r.XmlAsync(200, UserXml(Find(Data.Users, r.Id("userId"), x => x.Id))); });
            _host.Map("POST", Site + "/users", async r =>
            {
                var session = Authorize(r);
                var body = (await r.BodyXmlAsync()).Element("user");
                var user = new User { SiteId = session.SiteId, Name = (string)body.Attribute("name"), SiteRole = (string)body.Attribute("siteRole"), WgId = Data.NextWgId() };
                lock (Data.Lock)
                {
                    if (Data.Users.Any(x => x.SiteId == user.SiteId && string.Equals(x.Name, user.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new ResponseException(409, "409017", "A user with this name already exists on the site");
                    }

                    Data.Users.Add(user);
                }

                await r.XmlAsync(201, UserXml(user));
            });
            _host.Map("PUT", Site + "/users/{userId}", async r =>
            {
                Authorize(r);
                var user = Find(Data.Users, r.Id("userId"), x => x.Id);
                var body = (await r.BodyXmlAsync()).Element("user");
                user.FullName = (string)body.Attribute("fullName") ?? user.FullName;
                user.Email = (string)body.Attribute("email") ?? user.Email;
                user.Password = (string)body.Attribute("password") ?? user.Password;
                user.SiteRole = (string)body.Attribute("siteRole") ?? user.SiteRole;
                await r.XmlAsync(200, new XElement("user", new XAttribute("name", user.Name), new XAttribute("fullName", user.FullName ?? ""), new XAttribute("email", user.Email ?? ""), new XAttribute("siteRole", user.SiteRole)));
            });
            _host.Map("DELETE", Site + "/users/{userId}", r => { Authorize(r); Remove(Data.Users, r.Id("userId"), x => x.Id); return r.EmptyAsync(); });
            _host.Map("GET", Site + "/groups", r => { var s = Authorize(r); return PagedAsync(r, "groups", Data.Groups.Where(x => x.SiteId == s.SiteId).Select(g => new XElement("group", new XAttribute("id", g.Id), new XAttribute("name", g.Name), new XElement("domain", new XAttribute("name", "local"))))); });

            // Projects.
            _host.Map("GET", Site + "/projects", r => { var s = Authorize(r); return PagedAsync(r, "projects", Data.Projects.Where(x => x.SiteId == s.SiteId).Select(ProjectXml)); });
            _host.Map("POST", Site + "/projects", async r =>
            {
                var session = Authorize(r);
                var body = (await r.BodyXmlAsync()).Element("project");
                var parent = (string)body.Attribute("parentProjectId");
                var project = new Project
                {
                    SiteId = session.SiteId, Name = (string)body.Attribute("name"), Description = (string)body.Attribute("description"),
                    ParentId = string.IsNullOrEmpty(parent) ? null : Guid.Parse(parent), WgId = Data.NextWgId(), OwnerId = session.UserId,
                };
                lock (Data.Lock)
                {
                    if (Data.Projects.Any(x => x.ParentId == project.ParentId && string.Equals(x.Name, project.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new ResponseException(409, "409006", "A project with this name already exists");
                    }

                    Data.Projects.Add(project);
                }

                await r.XmlAsync(201, ProjectXml(project));
            });
            _host.Map("PUT", Site + "/projects/{projectId}", async r =>
            {
                Authorize(r);
                var project = Find(Data.Projects, r.Id("projectId"), x => x.Id);
                var body = (await r.BodyXmlAsync()).Element("project");
                project.Name = (string)body.Attribute("name") ?? project.Name;
                project.Description = (string)body.Attribute("description") ?? project.Description;
                await r.XmlAsync(200, ProjectXml(project));
            });
            _host.Map("DELETE", Site + "/projects/{projectId}", r => { Authorize(r); Remove(Data.Projects, r.Id("projectId"), x => x.Id); return r.EmptyAsync(); });
            _host.Map("GET", Site + "/projects/{projectId}/permissions", r => { Authorize(r); var p = Find(Data.Projects, r.Id("projectId"), x => x.Id); return r.XmlAsync(200, PermissionsXml("project", p.Id, p.Permissions)); });
            _host.Map("PUT", Site + "/projects/{projectId}/permissions", async r => { Authorize(r); var p = Find(Data.Projects, r.Id("projectId"), x => x.Id); AddGrants(p.Permissions, await r.BodyXmlAsync()); await r.XmlAsync(200, PermissionsXml("project", p.Id, p.Permissions)); });
            _host.Map("GET", Site + "/projects/{projectId}/default-permissions/{kind}", r => { Authorize(r); var (p, grants) = DefaultGrants(r); return r.XmlAsync(200, PermissionsXml("project", p.Id, grants)); });
            _host.Map("PUT", Site + "/projects/{projectId}/default-permissions/{kind}", async r => { Authorize(r); var (p, grants) = DefaultGrants(r); AddGrants(grants, await r.BodyXmlAsync()); await r.XmlAsync(200, PermissionsXml("project", p.Id, grants)); });
            _host.Map("DELETE", Site + "/projects/{projectId}/permissions/{granteeKind}/{granteeId}/{capability}/{mode}", r => { Authorize(r); return RevokeAsync(r, Find(Data.Projects, r.Id("projectId"), x => x.Id).Permissions); });
            _host.Map("DELETE", Site + "/projects/{projectId}/default-permissions/{kind}/{granteeKind}/{granteeId}/{capability}/{mode}", r => { Authorize(r); return RevokeAsync(r, DefaultGrants(r).Grants); });

            // Workbooks and views.
            _host.Map("GET", Site + "/workbooks", r => { var s = Authorize(r); return PagedAsync(r, "workbooks", Data.Workbooks.Where(x => x.SiteId == s.SiteId).Select(WorkbookXml)); });
            _host.Map("GET", Site + "/users/{userId}/workbooks", r => { Authorize(r); var id = r.Id("userId"); return PagedAsync(r, "workbooks", Data.Workbooks.Where(x => x.OwnerId == id).Select(WorkbookXml)); });
            _host.Map("GET", Site + "/workbooks/{workbookId}", r => { Authorize(r); return r.XmlAsync(200, WorkbookXml(FindWorkbook(r))); });
            _host.Map("PUT", Site + "/workbooks/{workbookId}", async r =>
            {
                Authorize(r);
                var workbook = FindWorkbook(r);
                var body = (await r.BodyXmlAsync()).Element("workbook");
                var showTabs = (string)body.Attribute("showTabs");
                if (showTabs != null) workbook.ShowTabs = bool.Parse(showTabs);
                var project = (string)body.Element("project")?.Attribute("id");
                if (project != null) workbook.ProjectId = Guid.Parse(project);
                var owner = (string)body.Element("owner")?.Attribute("id");
                if (owner != null) workbook.OwnerId = Guid.Parse(owner);
                workbook.UpdatedAt = DateTime.UtcNow;
                await r.XmlAsync(200, new XElement("workbook", new XAttribute("id", workbook.Id), new XAttribute("name", workbook.Name), new XAttribute("contentUrl", workbook.ContentUrl), new XAttribute("showTabs", workbook.ShowTabs ? "true" : "false"),
                    new XElement("project", new XAttribute("id", workbook.ProjectId)), new XElement("owner", new XAttribute("id", workbook.OwnerId))));
            });
            _host.Map("DELETE", Site + "/workbooks/{workbookId}", r => { Authorize(r); Remove(Data.Workbooks, r.Id("workbookId"), x => x.Id); return r.EmptyAsync(); });
            _host.Map("GET", Site + "/workbooks/{workbookId}/views", r => { Authorize(r); var w = FindWorkbook(r); return r.XmlAsync(200, new XElement("views", w.Views.Select(v => ViewXml(w, v)))); });
            _host.Map("GET", Site + "/workbooks/{workbookId}/connections", r => { Authorize(r); return r.XmlAsync(200, new XElement("connections", FindWorkbook(r).Connections.Select(ConnectionXml))); });
            _host.Map("PUT", Site + "/workbooks/{workbookId}/connections/{connectionId}", r => { Authorize(r); return UpdateConnectionAsync(r, FindWorkbook(r).Connections); });
            _host.Map("GET", Site + "/workbooks/{workbookId}/permissions", r => { Authorize(r); var w = FindWorkbook(r); return r.XmlAsync(200, PermissionsXml("workbook", w.Id, w.Permissions)); });
            _host.Map("PUT", Site + "/workbooks/{workbookId}/permissions", async r => { Authorize(r); var w = FindWorkbook(r); AddGrants(w.Permissions, await r.BodyXmlAsync()); await r.XmlAsync(200, PermissionsXml("workbook", w.Id, w.Permissions)); });
            _host.Map("PUT", Site + "/workbooks/{workbookId}/tags", async r => { Authorize(r); await AddTagsAsync(r, FindWorkbook(r).Tags); });
            _host.Map("DELETE", Site + "/workbooks/{workbookId}/tags/{tag}", r => { Authorize(r); FindWorkbook(r).Tags.RemoveAll(x => string.Equals(x, r["tag"], StringComparison.OrdinalIgnoreCase)); return r.EmptyAsync(); });
            _host.Map("GET", Site + "/workbooks/{workbookId}/content", r => { Authorize(r); return r.BytesAsync(FindWorkbook(r).Content, "application/octet-stream"); });
            _host.Map("GET", Site + "/workbooks/{workbookId}/previewImage", r => { Authorize(r); return r.BytesAsync(Image(FindWorkbook(r).Name), "image/png"); });
            _host.Map("GET", Site + "/workbooks/{workbookId}/views/{viewId}/previewImage", r =>
            {
                Authorize(r);
                var view = Find(FindWorkbook(r).Views, r.Id("viewId"), x => x.Id);
                return r.BytesAsync(Image(view.Name), "image/png");
            });
            _host.Map("POST", Site + "/workbooks/{workbookId}/refresh", r => { Authorize(r); var w = FindWorkbook(r); return r.XmlAsync(202, JobXml("workbook", w.Id, w.Name)); });
            _host.Map("GET", Site + "/views", r => { var s = Authorize(r); return PagedAsync(r, "views", Data.Workbooks.Where(x => x.SiteId == s.SiteId).SelectMany(w => w.Views.Select(v => ViewXml(w, v)))); });

            // Data sources.
            _host.Map("GET", Site + "/datasources", r => { var s = Authorize(r); return PagedAsync(r, "datasources", Data.DataSources.Where(x => x.SiteId == s.SiteId).Select(DataSourceXml)); });
            _host.Map("GET", Site + "/datasources/{dataSourceId}", r => { Authorize(r); return r.XmlAsync(200, DataSourceXml(FindDataSource(r))); });
            _host.Map("DELETE", Site + "/datasources/{dataSourceId}", r => { Authorize(r); Remove(Data.DataSources, r.Id("dataSourceId"), x => x.Id); return r.EmptyAsync(); });
            _host.Map("PUT", Site + "/datasources/{dataSourceId}", async r =>
            {
                Authorize(r);
                var dataSource = FindDataSource(r);
                var body = (await r.BodyXmlAsync()).Element("datasource");
                var project = (string)body.Element("project")?.Attribute("id");
                if (project != null) dataSource.ProjectId = Find(Data.Projects, Guid.Parse(project), x => x.Id).Id;
                var owner = (string)body.Element("owner")?.Attribute("id");
                if (owner != null) dataSource.OwnerId = Find(Data.Users, Guid.Parse(owner), x => x.Id).Id;
                dataSource.UpdatedAt = DateTime.UtcNow;
                await r.XmlAsync(200, DataSourceXml(dataSource));
            });
            _host.Map("GET", Site + "/datasources/{dataSourceId}/content", r => { Authorize(r); return r.BytesAsync(FindDataSource(r).Content, "application/octet-stream"); });
            _host.Map("GET", Site + "/datasources/{dataSourceId}/connections", r => { Authorize(r); return r.XmlAsync(200, new XElement("connections", FindDataSource(r).Connections.Select(ConnectionXml))); });
            _host.Map("PUT", Site + "/datasources/{dataSourceId}/connections/{connectionId}", r => { Authorize(r); return UpdateConnectionAsync(r, FindDataSource(r).Connections); });
            _host.Map("GET", Site + "/datasources/{dataSourceId}/permissions", r => { Authorize(r); var d = FindDataSource(r); return r.XmlAsync(200, PermissionsXml("datasource", d.Id, d.Permissions)); });
            _host.Map("PUT", Site + "/datasources/{dataSourceId}/permissions", async r => { Authorize(r); var d = FindDataSource(r); AddGrants(d.Permissions, await r.BodyXmlAsync()); await r.XmlAsync(200, PermissionsXml("datasource", d.Id, d.Permissions)); });
            _host.Map("PUT", Site + "/datasources/{dataSourceId}/tags", async r => { Authorize(r); await AddTagsAsync(r, FindDataSource(r).Tags); });
            _host.Map("DELETE", Site + "/datasources/{dataSourceId}/tags/{tag}", r => { Authorize(r); FindDataSource(r).Tags.RemoveAll(x => string.Equals(x, r["tag"], StringComparison.OrdinalIgnoreCase)); return r.EmptyAsync(); });
            _host.Map("POST", Site + "/datasources/{dataSourceId}/refresh", r =>
            {
                Authorize(r);
                var dataSource = FindDataSource(r);
                dataSource.RefreshCount++;
                return r.XmlAsync(202, JobXml("datasource", dataSource.Id, dataSource.Name));
            });

            // Publishing through file uploads.
            _host.Map("POST", Site + "/fileUploads", r =>
            {
                Authorize(r);
                return r.XmlAsync(201, new XElement("fileUpload", new XAttribute("uploadSessionId", Data.NewUpload()), new XAttribute("fileSize", 0)));
            });
            _host.Map("PUT", Site + "/fileUploads/{uploadId}", async r =>
            {
                Authorize(r);
                var upload = Data.Upload(r["uploadId"]);
                await foreach (var (name, bytes) in ReadPartsAsync(r))
                {
                    if (name == "seldavex_file") lock (upload) upload.AddRange(bytes);
                }

                await r.XmlAsync(200, new XElement("fileUpload", new XAttribute("uploadSessionId", r["uploadId"]), new XAttribute("fileSize", upload.Count)));
            });
            _host.Map("POST", Site + "/workbooks", async r =>
            {
                var session = Authorize(r);
                var (payload, content, uploadId) = await CommitAsync(r);
                var element = payload.Element("workbook");
                var name = (string)element.Attribute("name");
                var projectId = Guid.Parse((string)element.Element("project").Attribute("id"));
                Find(Data.Projects, projectId, x => x.Id);
                var workbook = Data.AddWorkbook(session, name, projectId, string.Equals((string)element.Attribute("showTabs"), "true", StringComparison.OrdinalIgnoreCase), content, Overwrite(r));
                Data.Uploads.TryRemove(uploadId, out _);
                await r.XmlAsync(201, WorkbookXml(workbook));
            });
            _host.Map("POST", Site + "/datasources", async r =>
            {
                var session = Authorize(r);
                var (payload, content, uploadId) = await CommitAsync(r);
                var element = payload.Element("datasource");
                var name = (string)element.Attribute("name");
                var projectId = Guid.Parse((string)element.Element("project").Attribute("id"));
                Find(Data.Projects, projectId, x => x.Id);
                var dataSource = Data.AddDataSource(session, name, projectId, content, Overwrite(r));
                Data.Uploads.TryRemove(uploadId, out _);
                await r.XmlAsync(201, DataSourceXml(dataSource));
            });

            // Schedules, extract refresh tasks and subscriptions.
            _host.Map("GET", Api + "/schedules", r => { Authorize(r); return PagedAsync(r, "schedules", Data.Schedules.Select(ScheduleXml)); });
            _host.Map("POST", Api + "/schedules", async r =>
            {
                Authorize(r);
                var body = (await r.BodyXmlAsync()).Element("schedule");
                var schedule = new Schedule
                {
                    Name = (string)body.Attribute("name"), Type = (string)body.Attribute("type"), Frequency = (string)body.Attribute("frequency"),
                    Priority = (int?)body.Attribute("priority") ?? 50, ExecutionOrder = (string)body.Attribute("executionOrder") ?? "Parallel",
                    Start = (string)body.Element("frequencyDetails")?.Attribute("start") ?? "00:00:00",
                };
                lock (Data.Lock) Data.Schedules.Add(schedule);
                await r.XmlAsync(201, ScheduleXml(schedule));
            });
            _host.Map("PUT", Api + "/schedules/{scheduleId}", async r =>
            {
                Authorize(r);
                var schedule = Find(Data.Schedules, r.Id("scheduleId"), x => x.Id);
                var body = (await r.BodyXmlAsync()).Element("schedule");
                schedule.Name = (string)body.Attribute("name") ?? schedule.Name;
                schedule.Frequency = (string)body.Attribute("frequency") ?? schedule.Frequency;
                schedule.Priority = (int?)body.Attribute("priority") ?? schedule.Priority;
                schedule.ExecutionOrder = (string)body.Attribute("executionOrder") ?? schedule.ExecutionOrder;
                schedule.Start = (string)body.Element("frequencyDetails")?.Attribute("start") ?? schedule.Start;
                await r.XmlAsync(200, ScheduleXml(schedule));
            });
            _host.Map("DELETE", Api + "/schedules/{scheduleId}", r =>
            {
                Authorize(r);
                var id = r.Id("scheduleId");
                Remove(Data.Schedules, id, x => x.Id);
                lock (Data.Tasks) Data.Tasks.RemoveAll(x => x.ScheduleId == id);
                return r.EmptyAsync();
            });
            _host.Map("PUT", Site + "/schedules/{scheduleId}/workbooks", async r => await AddTaskAsync(r, "workbook"));
            _host.Map("PUT", Site + "/schedules/{scheduleId}/datasources", async r => await AddTaskAsync(r, "datasource"));
            _host.Map("GET", Site + "/schedules/{scheduleId}/extracts", r =>
            {
                Authorize(r);
                var id = r.Id("scheduleId");
                return PagedAsync(r, "extracts", Data.Tasks.Where(x => x.ScheduleId == id).Select(t => new XElement("extract", new XAttribute("id", t.Id), new XAttribute("priority", 50), new XAttribute("type", "FullRefresh"),
                    t.WorkbookId != null ? new XElement("workbook", new XAttribute("id", t.WorkbookId)) : new XElement("datasource", new XAttribute("id", t.DataSourceId)))));
            });
            _host.Map("DELETE", Site + "/tasks/extractRefreshes/{taskId}", r => { Authorize(r); Remove(Data.Tasks, r.Id("taskId"), x => x.Id); return r.EmptyAsync(); });
            _host.Map("GET", Site + "/subscriptions", r => { var s = Authorize(r); return PagedAsync(r, "subscriptions", Data.Subscriptions.Where(x => x.SiteId == s.SiteId).Select(SubscriptionXml)); });
            _host.Map("POST", Site + "/subscriptions", async r =>
            {
                var session = Authorize(r);
                var body = (await r.BodyXmlAsync()).Element("subscription");
                var subscription = new Subscription
                {
                    SiteId = session.SiteId, Subject = (string)body.Attribute("subject"),
                    ContentId = Guid.Parse((string)body.Element("content").Attribute("id")), ContentType = (string)body.Element("content").Attribute("type"),
                    ScheduleId = Guid.Parse((string)body.Element("schedule").Attribute("id")), UserId = Guid.Parse((string)body.Element("user").Attribute("id")),
                };
                lock (Data.Lock) Data.Subscriptions.Add(subscription);
                await r.XmlAsync(201, SubscriptionXml(subscription));
            });
            _host.Map("GET", Site + "/subscriptions/{subscriptionId}", r => { Authorize(r); return r.XmlAsync(200, SubscriptionXml(Find(Data.Subscriptions, r.Id("subscriptionId"), x => x.Id))); });
            _host.Map("DELETE", Site + "/subscriptions/{subscriptionId}", r => { Authorize(r); Remove(Data.Subscriptions, r.Id("subscriptionId"), x => x.Id); return r.EmptyAsync(); });
            _host.Map("POST", Site + "/contentmigration/initiatecontentmigration", async r =>
            {
                Authorize(r);
                var manifest = (await r.BodyXmlAsync()).Element("contentMigrationManifest");
                lock (Data.Lock) Data.Migrations.Add(manifest.ToString());
                await r.XmlAsync(200, new XElement("contentMigrationManifestUploadResponse", new XAttribute("entries", manifest.Descendants().Count())));
            });

            // Licensing of the project through the server: there is never a licence here.
            foreach (var path in new[] { "/licensing", "/powertool-licensing", "/powertool-registration" })
            {
                _host.Map("POST", Api + path, r => { Authorize(r); return r.XmlAsync(200, new XElement("licenseInfo", new XAttribute("licenseState", "unlicensed"))); });
            }
        }

        private async Task SignInAsync(RequestContext r)
        {
            var credentials = (await r.BodyXmlAsync()).Element("credentials");
            var contentUrl = (string)credentials?.Element("site")?.Attribute("contentUrl") ?? "";
            var site = Data.Sites.FirstOrDefault(x => string.Equals(x.ContentUrl, contentUrl, StringComparison.OrdinalIgnoreCase));
            var patName = (string)credentials?.Attribute("personalAccessTokenName");
            User user = null;
            if (site != null && patName != null)
            {
                user = patName == ServerData.TokenName && (string)credentials.Attribute("personalAccessTokenSecret") == ServerData.TokenSecret
                    ? Data.Users.First(x => x.Name == ServerData.AdminName)
                    : null;
            }
            else if (site != null)
            {
                var name = (string)credentials?.Attribute("name");
                user = Data.Users.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && x.Password == (string)credentials.Attribute("password"));
            }

            if (user == null)
            {
                throw new ResponseException(401, "401001", "Signin Error: the user name, password or token is wrong");
            }

            var token = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            Data.Sessions[token] = new Session { SiteId = site.Id, UserId = user.Id };
            await r.XmlAsync(200, new XElement("credentials", new XAttribute("token", token),
                new XElement("site", new XAttribute("id", site.Id), new XAttribute("contentUrl", site.ContentUrl)),
                new XElement("user", new XAttribute("id", user.Id))));
        }

        private static string Token(RequestContext r) => r.Http.Request.Headers["X-Seldavex-Auth"].FirstOrDefault();

        private Session Authorize(RequestContext r)
        {
            var token = Token(r);
            if (token == null || !Data.Sessions.TryGetValue(token, out var session))
            {
                throw new ResponseException(401, "401002", "Unauthorized access: the session token is missing or expired");
            }

            return session;
        }

        private static T Find<T>(List<T> items, Guid id, Func<T, Guid> getId)
        {
            lock (items)
            {
                return items.FirstOrDefault(x => getId(x) == id) ?? throw new ResponseException(404, "404000", $"{typeof(T).Name} {id} was not found");
            }
        }

        private static void Remove<T>(List<T> items, Guid id, Func<T, Guid> getId)
        {
            lock (items)
            {
                items.Remove(Find(items, id, getId));
            }
        }

        private Workbook FindWorkbook(RequestContext r) => Find(Data.Workbooks, r.Id("workbookId"), x => x.Id);

        private DataSource FindDataSource(RequestContext r) => Find(Data.DataSources, r.Id("dataSourceId"), x => x.Id);

        /// <summary>
        /// The project's default permissions for the content kind of the path.
        /// </summary>
        private (Project Project, List<Grant> Grants) DefaultGrants(RequestContext r)
        {
            var project = Find(Data.Projects, r.Id("projectId"), x => x.Id);
            lock (project.DefaultPermissions)
            {
                if (!project.DefaultPermissions.TryGetValue(r["kind"], out var grants))
                {
                    project.DefaultPermissions[r["kind"]] = grants = new List<Grant>();
                }

                return (project, grants);
            }
        }

        /// <summary>
        /// Removes the path's capability (granteeId, capability, mode) from the grantee's grant.
        /// </summary>
        private static Task RevokeAsync(RequestContext r, List<Grant> grants)
        {
            var granteeId = r.Id("granteeId");
            lock (grants)
            {
                var grant = grants.FirstOrDefault(x => x.GranteeId == granteeId);
                var removed = grant?.Capabilities.RemoveAll(c => string.Equals(c.Name, r["capability"], StringComparison.OrdinalIgnoreCase) && string.Equals(c.Mode, r["mode"], StringComparison.OrdinalIgnoreCase)) ?? 0;
                if (removed == 0) throw new ResponseException(404, "404000", $"The grantee {granteeId} has no {r["capability"]} {r["mode"]} capability");
                if (grant.Capabilities.Count == 0) grants.Remove(grant);
            }

            return r.EmptyAsync();
        }

        private static async Task UpdateConnectionAsync(RequestContext r, List<Connection> connections)
        {
            var connection = Find(connections, r.Id("connectionId"), x => x.Id);
            var body = (await r.BodyXmlAsync()).Element("connection");
            connection.ServerAddress = (string)body.Attribute("serverAddress") ?? connection.ServerAddress;
            connection.ServerPort = (string)body.Attribute("serverPort") ?? connection.ServerPort;
            connection.UserName = (string)body.Attribute("userName") ?? connection.UserName;
            await r.XmlAsync(200, ConnectionXml(connection));
        }

        /// <summary>
        /// Adds the request's tag labels (sent in quotes) that the content lacks and answers with all its tags.
        /// </summary>
        private static async Task AddTagsAsync(RequestContext r, List<string> tags)
        {
            foreach (var tag in (await r.BodyXmlAsync()).Descendants("tag").Select(x => ((string)x.Attribute("label")).Trim('"')))
            {
                lock (tags)
                {
                    if (!tags.Contains(tag, StringComparer.OrdinalIgnoreCase)) tags.Add(tag);
                }
            }

            await r.XmlAsync(200, new XElement("tags", tags.Select(t => new XElement("tag", new XAttribute("label", t)))));
        }

        private async Task AddTaskAsync(RequestContext r, string kind)
        {
            Authorize(r);
            var schedule = Find(Data.Schedules, r.Id("scheduleId"), x => x.Id);
            var body = await r.BodyXmlAsync();
            var id = Guid.Parse((string)body.Descendants(kind).First().Attribute("id"));
            var task = new RefreshTask { ScheduleId = schedule.Id, WorkbookId = kind == "workbook" ? id : null, DataSourceId = kind == "datasource" ? id : null };
            lock (Data.Lock) Data.Tasks.Add(task);
            await r.XmlAsync(200, new XElement("task", new XElement("extractRefresh", new XAttribute("id", task.Id), new XElement("schedule", new XAttribute("id", schedule.Id)))));
        }

        /// <summary>
        /// The commit of a publish: the upload session's bytes and the request_payload part. The
        /// session stays until the commit succeeds, so a refused commit can be sent again.
        /// </summary>
        private async Task<(XElement Payload, byte[] Content, string UploadId)> CommitAsync(RequestContext r)
        {
            var uploadId = r.Query("uploadSessionId");
            var upload = Data.Upload(uploadId);

            XElement payload = null;
            await foreach (var (name, bytes) in ReadPartsAsync(r))
            {
                if (name == "request_payload") payload = RequestContext.StripNamespaces(XElement.Parse(Encoding.UTF8.GetString(bytes)));
            }

            return (payload ?? throw new ResponseException(400, "400000", "The request_payload part is missing"), upload.ToArray(), uploadId);
        }

        private static bool Overwrite(RequestContext r) => string.Equals(r.Query("overwrite"), "true", StringComparison.OrdinalIgnoreCase);

        private static async IAsyncEnumerable<(string Name, byte[] Bytes)> ReadPartsAsync(RequestContext r)
        {
            var boundary = HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(r.Http.Request.ContentType).Boundary).Value;
            var reader = new MultipartReader(boundary, r.Http.Request.Body);
            MultipartSection section;
            while ((section = await reader.ReadNextSectionAsync()) != null)
            {
                var disposition = section.ContentDisposition ?? "";
                var name = disposition.Split(';').Select(x => x.Trim()).Where(x => x.StartsWith("name=", StringComparison.Ordinal)).Select(x => x.Substring(5).Trim('"')).FirstOrDefault();
                using var memory = new System.IO.MemoryStream();
                await section.Body.CopyToAsync(memory);
                yield return (name, memory.ToArray());
            }
        }

        /// <summary>
        /// A list page: the query's filter (field:operator:value, comma separated) and sort
        /// (field:asc|desc) are applied to the items' attributes, then PageNumber/PageSize.
        /// </summary>
        private static Task PagedAsync(RequestContext r, string listName, IEnumerable<XElement> source)
        {
            var items = source.ToList();
            var filter = r.Query("filter");
            if (!string.IsNullOrEmpty(filter))
            {
                foreach (var expression in SplitTopLevel(filter))
                {
                    var parts = expression.Split(':', 3);
                    if (parts.Length != 3) throw new ResponseException(400, "400065", $"Bad filter expression '{expression}'");
                    items = items.Where(x => Matches(x, parts[0], parts[1], parts[2])).ToList();
                }
            }

            var sort = r.Query("sort");
            if (!string.IsNullOrEmpty(sort))
            {
                IOrderedEnumerable<XElement> ordered = null;
                foreach (var expression in sort.Split(','))
                {
                    var parts = expression.Split(':');
                    var descending = parts.Length > 1 && string.Equals(parts[1], "desc", StringComparison.OrdinalIgnoreCase);
                    Func<XElement, string> key = x => Field(x, parts[0]).FirstOrDefault() ?? "";
                    ordered = ordered == null
                        ? (descending ? items.OrderByDescending(key, StringComparer.OrdinalIgnoreCase) : items.OrderBy(key, StringComparer.OrdinalIgnoreCase))
                        : (descending ? ordered.ThenByDescending(key, StringComparer.OrdinalIgnoreCase) : ordered.ThenBy(key, StringComparer.OrdinalIgnoreCase));
                }

                items = ordered.ToList();
            }

            var pageSize = int.TryParse(r.Query("pageSize"), out var size) ? size : 100;
            var pageNumber = int.TryParse(r.Query("pageNumber"), out var number) ? number : 1;
            var page = items.Skip((pageNumber - 1) * pageSize).Take(pageSize);
            return r.XmlAsync(200,
                new XElement("pagination", new XAttribute("pageNumber", pageNumber), new XAttribute("pageSize", pageSize), new XAttribute("totalAvailable", items.Count)),
                new XElement(listName, page));
        }

        private static IEnumerable<string> SplitTopLevel(string value)
        {
            var depth = 0;
            var start = 0;
            for (var i = 0; i < value.Length; i++)
            {
                if (value[i] == '[') depth++;
                else if (value[i] == ']') depth--;
                else if (value[i] == ',' && depth == 0)
                {
                    yield return value.Substring(start, i - start);
                    start = i + 1;
                }
            }

            yield return value.Substring(start);
        }

        /// <summary>
        /// The values of a field: an attribute of the item, "xName" as the name of its x element,
        /// "tags" as its tag labels.
        /// </summary>
        private static IEnumerable<string> Field(XElement item, string field)
        {
            if (string.Equals(field, "tags", StringComparison.OrdinalIgnoreCase) || string.Equals(field, "tag", StringComparison.OrdinalIgnoreCase))
            {
                return item.Descendants("tag").Select(x => (string)x.Attribute("label"));
            }

            var attribute = item.Attributes().FirstOrDefault(x => string.Equals(x.Name.LocalName, field, StringComparison.OrdinalIgnoreCase));
            if (attribute != null)
            {
                return new[] { attribute.Value };
            }

            if (field.EndsWith("Name", StringComparison.OrdinalIgnoreCase))
            {
                var child = item.Elements().FirstOrDefault(x => string.Equals(x.Name.LocalName, field.Substring(0, field.Length - 4), StringComparison.OrdinalIgnoreCase));
                var name = (string)child?.Attribute("name");
                if (name != null) return new[] { name };
            }

            return Array.Empty<string>();
        }

        private static bool Matches(XElement item, string field, string op, string value)
        {
            var values = Field(item, field).ToList();
            switch (op.ToLowerInvariant())
            {
                case "eq":
                case "has":
                    return values.Any(x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase));
                case "in":
                    var set = value.Trim('[', ']').Split(',');
                    return values.Any(x => set.Contains(x, StringComparer.OrdinalIgnoreCase));
                case "gt": return values.Any(x => string.CompareOrdinal(x, value) > 0);
                case "gte": return values.Any(x => string.CompareOrdinal(x, value) >= 0);
                case "lt": return values.Any(x => string.CompareOrdinal(x, value) < 0);
                case "lte": return values.Any(x => string.CompareOrdinal(x, value) <= 0);
                default: throw new ResponseException(400, "400066", $"Unknown filter operator '{op}'");
            }
        }

        private static string Time(DateTime value) => value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

        private static byte[] Image(string name) => Encoding.UTF8.GetBytes("\u0089PNG " + name);

        private static XElement SiteXml(Site site) =>
            new XElement("site", new XAttribute("id", site.Id), new XAttribute("name", site.Name), new XAttribute("contentUrl", site.ContentUrl ?? ""), new XAttribute("adminMode", site.AdminMode));

        private static XElement UserXml(User user) =>
            new XElement("user", new XAttribute("id", user.Id), new XAttribute("name", user.Name), new XAttribute("siteRole", user.SiteRole), new XElement("domain", new XAttribute("name", "local")));

        private XElement ProjectXml(Project project) =>
            new XElement("project", new XAttribute("id", project.Id), new XAttribute("name", project.Name), new XAttribute("description", project.Description ?? ""),
                project.ParentId != null ? new XAttribute("parentProjectId", project.ParentId) : null,
                new XAttribute("contentPermissions", "ManagedByOwner"),
                new XElement("owner", new XAttribute("id", project.OwnerId)));

        private XElement WorkbookXml(Workbook workbook)
        {
            var project = Data.Projects.FirstOrDefault(x => x.Id == workbook.ProjectId);
            var owner = Data.Users.FirstOrDefault(x => x.Id == workbook.OwnerId);
            return new XElement("workbook", new XAttribute("id", workbook.Id), new XAttribute("name", workbook.Name), new XAttribute("description", ""),
                new XAttribute("contentUrl", workbook.ContentUrl), new XAttribute("showTabs", workbook.ShowTabs ? "true" : "false"), new XAttribute("size", workbook.Content?.Length ?? 0),
                new XAttribute("webpageUrl", $"http://localhost/#/workbooks/{workbook.WgId}"), new XAttribute("createdAt", Time(workbook.CreatedAt)), new XAttribute("updatedAt", Time(workbook.UpdatedAt)),
                new XElement("project", new XAttribute("id", workbook.ProjectId), new XAttribute("name", project?.Name ?? "")),
                new XElement("owner", new XAttribute("id", workbook.OwnerId), new XAttribute("name", owner?.Name ?? "")),
                new XElement("tags", workbook.Tags.Select(t => new XElement("tag", new XAttribute("label", t)))));
        }

        private static XElement ViewXml(Workbook workbook, View view) =>
            new XElement("view", new XAttribute("id", view.Id), new XAttribute("name", view.Name), new XAttribute("contentUrl", view.ContentUrl),
                new XElement("workbook", new XAttribute("id", workbook.Id)), new XElement("owner", new XAttribute("id", workbook.OwnerId)));

        private static XElement ConnectionXml(Connection connection) =>
            new XElement("connection", new XAttribute("id", connection.Id), new XAttribute("type", connection.Type), new XAttribute("serverAddress", connection.ServerAddress),
                new XAttribute("serverPort", connection.ServerPort), new XAttribute("userName", connection.UserName));

        private XElement DataSourceXml(DataSource dataSource)
        {
            var project = Data.Projects.FirstOrDefault(x => x.Id == dataSource.ProjectId);
            return new XElement("datasource", new XAttribute("id", dataSource.Id), new XAttribute("name", dataSource.Name), new XAttribute("contentUrl", dataSource.ContentUrl),
                new XAttribute("type", dataSource.Type), new XAttribute("createdAt", Time(dataSource.CreatedAt)), new XAttribute("updatedAt", Time(dataSource.UpdatedAt)),
                new XElement("project", new XAttribute("id", dataSource.ProjectId), new XAttribute("name", project?.Name ?? "")),
                new XElement("owner", new XAttribute("id", dataSource.OwnerId)),
                new XElement("tags", dataSource.Tags.Select(t => new XElement("tag", new XAttribute("label", t)))));
        }

        private static XElement JobXml(string kind, Guid id, string name) =>
            new XElement("job", new XAttribute("id", Guid.NewGuid()), new XAttribute("mode", "Asynchronous"), new XAttribute("type", "RefreshExtract"), new XAttribute("createdAt", Time(DateTime.UtcNow)),
                new XElement("extractRefreshJob", new XElement(kind, new XAttribute("id", id), new XAttribute("name", name))));

        private static XElement ScheduleXml(Schedule schedule) =>
            new XElement("schedule", new XAttribute("id", schedule.Id), new XAttribute("name", schedule.Name), new XAttribute("state", "Active"), new XAttribute("priority", schedule.Priority),
                new XAttribute("createdAt", Time(new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc))), new XAttribute("updatedAt", Time(new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc))),
                new XAttribute("type", schedule.Type), new XAttribute("frequency", schedule.Frequency), new XAttribute("nextRunAt", Time(DateTime.UtcNow.Date.AddDays(1))),
                new XAttribute("executionOrder", schedule.ExecutionOrder),
                new XElement("frequencyDetails", new XAttribute("start", schedule.Start)));

        private static XElement SubscriptionXml(Subscription subscription) =>
            new XElement("subscription", new XAttribute("id", subscription.Id), new XAttribute("subject", subscription.Subject ?? ""),
                new XElement("content", new XAttribute("id", subscription.ContentId), new XAttribute("type", subscription.ContentType ?? "Workbook")),
                new XElement("schedule", new XAttribute("id", subscription.ScheduleId)),
                new XElement("user", new XAttribute("id", subscription.UserId)));

        private static XElement PermissionsXml(string kind, Guid id, List<Grant> grants) =>
            new XElement("permissions", new XElement(kind, new XAttribute("id", id)),
                grants.Select(g => new XElement("granteeCapabilities", new XElement(g.Kind, new XAttribute("id", g.GranteeId)),
                    new XElement("capabilities", g.Capabilities.Select(c => new XElement("capability", new XAttribute("name", c.Name), new XAttribute("mode", c.Mode)))))));

        private static void AddGrants(List<Grant> grants, XElement request)
        {
            foreach (var capabilities in request.Descendants("granteeCapabilities"))
            {
                var grantee = capabilities.Elements().First(x => x.Name.LocalName is "user" or "group");
                var grant = new Grant { Kind = grantee.Name.LocalName, GranteeId = Guid.Parse((string)grantee.Attribute("id")) };
                grant.Capabilities.AddRange(capabilities.Descendants("capability").Select(c => ((string)c.Attribute("name"), (string)c.Attribute("mode"))));
                lock (grants)
                {
                    grants.RemoveAll(x => x.GranteeId == grant.GranteeId);
                    grants.Add(grant);
                }
            }
        }
    }
}
