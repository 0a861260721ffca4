// Stand-in for the monitored server: the content it holds, in memory (a site, users, groups,
// projects, workbooks with views, data sources, schedules, tasks, subscriptions, uploads, sessions).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace MonitoredServer
{
    public sealed class ServerData
    {
        public const string AdminName = "admin";
        public const string AdminPassword = "admin-password";
        public const string TokenName = "monitor-token";
        public const string TokenSecret = "monitor-secret";
        public const string ProductVersion = "2023.1.0";
        public const string RestApiVersion = "3.19";

        public readonly object Lock = new object();
        public readonly List<Site> Sites = new();
        public readonly List<User> Users = new();
        public readonly List<Group> Groups = new();
        public readonly List<Project> Projects = new();
        public readonly List<Workbook> Workbooks = new();
        public readonly List<DataSource> DataSources = new();
        public readonly List<Schedule> Schedules = new();
        public readonly List<RefreshTask> Tasks = new();
        public readonly List<Subscription> Subscriptions = new();
        public readonly List<string> Migrations = new();
        public readonly ConcurrentDictionary<string, List<byte>> Uploads = new();
        public readonly ConcurrentDictionary<string, Session> Sessions = new();

        private int _nextWgId = 1;

        public ServerData()
        {
            var site = new Site { Name = "Default", ContentUrl = "" };
            Sites.Add(site);
            Users.Add(new User { SiteId = site.Id, Name = AdminName, Password = AdminPassword, SiteRole = "ServerAdministrator", WgId = NextWgId() });
            Users.Add(new User { SiteId = site.Id, Name = "viewer", Password = "viewer-password", SiteRole = "Viewer", WgId = NextWgId() });
            Groups.Add(new Group { SiteId = site.Id, Name = "All Users", WgId = NextWgId() });
            var admin = Users[0];
            var project = new Project { SiteId = site.Id, Name = "Default", Description = "The default project", WgId = NextWgId(), OwnerId = admin.Id };
            Projects.Add(project);
            var created = new DateTime(2023, 1, 10, 8, 0, 0, DateTimeKind.Utc);
            foreach (var (name, tags, days) in new[] { ("Sales", "finance", 0), ("Operations", "ops", 3), ("Regional", "finance", 1), ("Forecast", "plan", 2), ("Inventory", "ops", 4) })
            {
                var workbook = new Workbook
                {
                    SiteId = site.Id, Name = name, ContentUrl = name, ProjectId = project.Id, OwnerId = admin.Id,
                    CreatedAt = created.AddDays(days), UpdatedAt = created.AddDays(days + 1), WgId = NextWgId(),
                    Content = System.Text.Encoding.UTF8.GetBytes($"<workbook name='{name}'/>"),
                };
                workbook.Tags.Add(tags);
                workbook.Views.Add(new View { Name = name + " Overview", ContentUrl = name + "/sheets/Overview", WgId = NextWgId() });
                workbook.Views.Add(new View { Name = name + " Detail", ContentUrl = name + "/sheets/Detail", WgId = NextWgId() });
                workbook.Connections.Add(new Connection { Type = "postgres", ServerAddress = "localhost", ServerPort = "5432", UserName = "reader" });
                Workbooks.Add(workbook);
            }

            var orders = new DataSource
            {
                SiteId = site.Id, Name = "Orders", ContentUrl = "Orders", Type = "postgres", ProjectId = project.Id, OwnerId = admin.Id,
                CreatedAt = created, UpdatedAt = created, WgId = NextWgId(), Content = System.Text.Encoding.UTF8.GetBytes("<datasource name='Orders'/>"),
            };
            orders.Connections.Add(new Connection { Type = "postgres", ServerAddress = "localhost", ServerPort = "5432", UserName = "reader" });
            DataSources.Add(orders);
            Schedules.Add(new Schedule { Name = "Nightly", Type = "Extract", Frequency = "Daily", Priority = 50, ExecutionOrder = "Parallel", Start = "02:00:00" });
        }

        public int NextWgId() => _nextWgId++;

        public string NewUpload()
        {
            var id = Guid.NewGuid().ToString("N");
            Uploads[id] = new List<byte>();
            return id;
        }

        public List<byte> Upload(string id, bool legacy = false) =>
            id != null && Uploads.TryGetValue(id, out var upload) ? upload : throw new ResponseException(404, "404003", "Unknown upload session", legacy);

        /// <summary>
        /// Adds a published workbook with one view.
        /// </summary>
        public Workbook AddWorkbook(Session session, string name, Guid projectId, bool showTabs, byte[] content, bool overwrite, bool legacy = false)
        {
            var workbook = new Workbook
            {
                SiteId = session.SiteId, Name = name, ContentUrl = name.Replace(" ", ""), ProjectId = projectId, OwnerId = session.UserId, ShowTabs = showTabs,
                CreatedAt = DateTime.UtcNow, UpdatedAt = DateTime.UtcNow, WgId = NextWgId(), Content = content,
            };
            workbook.Views.Add(new View { Name = "Sheet 1", ContentUrl = workbook.ContentUrl + "/sheets/Sheet1", WgId = NextWgId() });
            Add(Workbooks, workbook, x => x.ProjectId == projectId && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase), overwrite, legacy, "workbook");
            return workbook;
        }

        public DataSource AddDataSource(Session session, string name, Guid projectId, byte[] content, bool overwrite, bool legacy = false)
        {
            var dataSource = new DataSource
            {
                SiteId = session.SiteId, Name = name, ContentUrl = name.Replace(" ", ""), Type = "excel-direct", ProjectId = projectId, OwnerId = session.UserId,
                CreatedAt = DateTime.UtcNow, UpdatedAt = DateTime.UtcNow, WgId = NextWgId(), Content = content,
            };
            Add(DataSources, dataSource, x => x.ProjectId == projectId && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase), overwrite, legacy, "data source");
            return dataSource;
        }

        /// <summary>
        /// Published content takes the place of the project's content of the same name when overwrite
        /// is set; otherwise that name refuses it.
        /// </summary>
        private void Add<T>(List<T> items, T item, Func<T, bool> sameName, bool overwrite, bool legacy, string kind)
        {
            lock (Lock)
            {
                var existing = items.FirstOrDefault(sameName);
                if (existing != null && !overwrite)
                {
                    throw new ResponseException(409, "409004", $"A {kind} with this name already exists in the project", legacy);
                }

                if (existing != null) items.Remove(existing);
                items.Add(item);
            }
        }

        public Site DefaultSite => Sites[0];
    }

    public sealed class Session
    {
        public Guid SiteId { get; set; }
        public Guid UserId { get; set; }
    }

    public sealed class Site
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        public string ContentUrl { get; set; }
        public string AdminMode { get; set; } = "ContentAndUsers";
        public int WgId { get; set; }
    }

    public sealed class User
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid SiteId { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string SiteRole { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public int WgId { get; set; }
    }

    public sealed class Group
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid SiteId { get; set; }
        public string Name { get; set; }
        public int WgId { get; set; }
    }

    public sealed class Grant
    {
        public string Kind { get; set; }
        public Guid GranteeId { get; set; }
        public List<(string Name, string Mode)> Capabilities { get; } = new();
    }

    public sealed class Project
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid SiteId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Guid? ParentId { get; set; }
        public int WgId { get; set; }
        public Guid OwnerId { get; set; }
        public List<Grant> Permissions { get; } = new();

        /// <summary>
        /// The default permissions of the project's content, by content kind ("workbooks", "datasources", ...).
        /// </summary>
        public Dictionary<string, List<Grant>> DefaultPermissions { get; } = new(StringComparer.OrdinalIgnoreCase);
    }

    public sealed class View
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        public string ContentUrl { get; set; }
        public int WgId { get; set; }
    }

    public sealed class Connection
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Type { get; set; }
        public string ServerAddress { get; set; }
        public string ServerPort { get; set; }
        public string UserName { get; set; }
    }

    public sealed class Workbook
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid SiteId { get; set; }
        public string Name { get; set; }
        public string ContentUrl { get; set; }
        public bool ShowTabs { get; set; }
        public Guid ProjectId { get; set; }
        public Guid OwnerId { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        public int WgId { get; set; }
        public byte[] Content { get; set; }
        public List<string> Tags { get; } = new();
        public List<View> Views { get; } = new();
        public List<Connection> Connections { get; } = new();
        public List<Grant> Permissions { get; } = new();

        /// <summary>
        /// The user or group ("user" or "group") the workbook was published to impersonate.
        /// </summary>
        public (string Kind, string Name) ThumbnailUser { get; set; }
    }

    public sealed class DataSource
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid SiteId { get; set; }
        public string Name { get; set; }
        public string ContentUrl { get; set; }
        public string Type { get; set; }
        public Guid ProjectId { get; set; }
        public Guid OwnerId { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        public int WgId { get; set; }
        public byte[] Content { get; set; }
        public List<string> Tags { get; } = new();
        public List<Connection> Connections { get; } = new();
        public List<Grant> Permissions { get; } = new();
        public int RefreshCount { get; set; }
    }

    public sealed class Schedule
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        public string Type { get; set; }
        public string Frequency { get; set; }
        public int Priority { get; set; }
        public string ExecutionOrder { get; set; }
        public string Start { get; set; }
    }

    public sealed class RefreshTask
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid ScheduleId { get; set; }
        public Guid? WorkbookId { get; set; }
        public Guid? DataSourceId { get; set; }
    }

    public sealed class Subscription
    {
        public Guid Id { get; } = Guid.NewGuid();
        public Guid SiteId { get; set; }
        public string Subject { get; set; }
        public Guid ContentId { get; set; }
        public string ContentType { get; set; }
        public Guid ScheduleId { get; set; }
        public Guid UserId { get; set; }
    }
}
