// Stand-in for the monitored server: the older WgServer API (auth info, RSA login on a session
// cookie, site list, system info document, JSON web API methods) answered from ServerData.
using System;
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
                    Api("WorkbooksUrl", "/vizportal/api/clientxml/workbooks")),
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
                default:
                    await r.WriteAsync(200, "application/json", "{\"errors\":[{\"code\":404}]}");
                    return;
            }

            await r.WriteAsync(200, "application/json", new JsonObject { ["result"] = result }.ToJsonString());
        }
    }
}
