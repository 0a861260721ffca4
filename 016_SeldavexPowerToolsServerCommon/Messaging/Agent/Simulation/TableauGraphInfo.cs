using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation
{
    /// <summary>
    /// The sites, workbooks, views and data sources a simulation found mentioned in a log export, sent to the master so it can
    /// stand in for the server's repository. Sites are keyed by URL namespace, workbooks by content URL; what is known only
    /// by name or id is kept under a key made from that.
    /// </summary>
    public class TableauGraphInfo
    {
        /// <summary>
        /// The key of the site (or workbook) entries go to when theirs is not known.
        /// </summary>
        public const string UNKNOWN_KEY = "";

        public TableauGraphInfo()
        {
        }

        public TableauGraphInfo(Guid agentKey)
        {
            AgentKey = agentKey;
        }

        public Guid AgentKey { get; set; }

        public Dictionary<string, SeldavexSiteInfo> Sites { get; set; } = new Dictionary<string, SeldavexSiteInfo>(StringComparer.OrdinalIgnoreCase);

        public SeldavexSiteInfo EnsureSite(string siteUrlNamespace)
        {
            var key = siteUrlNamespace ?? UNKNOWN_KEY;
            if (!Sites.TryGetValue(key, out var site))
            {
                site = new SeldavexSiteInfo { UrlNamespace = siteUrlNamespace };
                Sites.Add(key, site);
            }
            return site;
        }

        /// <summary>
        /// Names <paramref name="site"/> when given, else the site with that name, else a new site known only by its name.
        /// </summary>
        public SeldavexSiteInfo EnsureSiteWithName(string siteName, SeldavexSiteInfo site)
        {
            if (string.IsNullOrEmpty(siteName))
            {
                return EnsureSiteOrUnknown(site);
            }
            if (site != null)
            {
                site.Name ??= siteName;
                return site;
            }
            return Sites.Values.FirstOrDefault(x => string.Equals(x.Name, siteName, StringComparison.OrdinalIgnoreCase))
                   ?? AddSite("name:" + siteName, new SeldavexSiteInfo { Name = siteName });
        }

        public SeldavexSiteInfo EnsureSiteWithTableauSiteId(int tableauSiteId)
        {
            return Sites.Values.FirstOrDefault(x => x.TableauSiteId == tableauSiteId)
                   ?? AddSite("id:" + tableauSiteId, new SeldavexSiteInfo { TableauSiteId = tableauSiteId });
        }

        public SeldavexSiteInfo EnsureSiteOrUnknown(SeldavexSiteInfo site) => site ?? EnsureSite(null);

        /// <summary>
        /// Adds what <paramref name="other"/> knows to this graph.
        /// </summary>
        public void Merge(TableauGraphInfo other)
        {
            if (other == null)
            {
                return;
            }
            foreach (var (key, otherSite) in other.Sites)
            {
                if (Sites.TryGetValue(key, out var site))
                {
                    site.Merge(otherSite);
                }
                else
                {
                    Sites.Add(key, otherSite);
                }
            }
        }

        private SeldavexSiteInfo AddSite(string key, SeldavexSiteInfo site)
        {
            Sites[key] = site;
            return site;
        }
    }

    public class SeldavexSiteInfo
    {
        public string UrlNamespace { get; set; }

        public string Name { get; set; }

        public int? TableauSiteId { get; set; }

        public Dictionary<string, SeldavexWorkbookInfo> Workbooks { get; set; } = new Dictionary<string, SeldavexWorkbookInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Names of data sources by their id.
        /// </summary>
        public Dictionary<int, string> DataSources { get; set; } = new Dictionary<int, string>();

        public SeldavexWorkbookInfo EnsureWorkbook(string workbookContentUrl)
        {
            var key = workbookContentUrl ?? TableauGraphInfo.UNKNOWN_KEY;
            if (!Workbooks.TryGetValue(key, out var workbook))
            {
                workbook = new SeldavexWorkbookInfo { ContentUrl = workbookContentUrl };
                Workbooks.Add(key, workbook);
            }
            return workbook;
        }

        public SeldavexWorkbookInfo EnsureWorkbookWithTableauId(int tableauId, string name)
        {
            var workbook = Workbooks.Values.FirstOrDefault(x => x.TableauId == tableauId);
            if (workbook == null)
            {
                workbook = new SeldavexWorkbookInfo { TableauId = tableauId };
                Workbooks.Add("id:" + tableauId, workbook);
            }
            workbook.Name ??= name;
            return workbook;
        }

        public void EnsureDataSourceWithTableauId(int tableauId, string name)
        {
            if (!DataSources.TryGetValue(tableauId, out var known) || known == null)
            {
                DataSources[tableauId] = name;
            }
        }

        /// <summary>
        /// The workbook that has a view named <paramref name="viewName"/>, else the site's unknown workbook.
        /// </summary>
        public SeldavexWorkbookInfo SearchWorkbookByViewNameOrUnknown(string viewName)
        {
            return Workbooks.Values.FirstOrDefault(w => w.Views.Any(v => string.Equals(v.Name, viewName, StringComparison.OrdinalIgnoreCase)))
                   ?? EnsureWorkbook(null);
        }

        internal void Merge(SeldavexSiteInfo other)
        {
            Name ??= other.Name;
            TableauSiteId ??= other.TableauSiteId;
            foreach (var (key, otherWorkbook) in other.Workbooks)
            {
                if (Workbooks.TryGetValue(key, out var workbook))
                {
                    workbook.Merge(otherWorkbook);
                }
                else
                {
                    Workbooks.Add(key, otherWorkbook);
                }
            }
            foreach (var (id, name) in other.DataSources)
            {
                EnsureDataSourceWithTableauId(id, name);
            }
        }
    }

    public class SeldavexWorkbookInfo
    {
        public string ContentUrl { get; set; }

        public string Name { get; set; }

        public int? TableauId { get; set; }

        public List<SeldavexViewInfo> Views { get; set; } = new List<SeldavexViewInfo>();

        public SeldavexViewInfo EnsureViewWithName(string viewName)
            => Views.FirstOrDefault(v => string.Equals(v.Name, viewName, StringComparison.OrdinalIgnoreCase))
               ?? AddView(new SeldavexViewInfo { Name = viewName });

        public SeldavexViewInfo EnsureViewWithContentUrl(string viewContentUrl)
            => Views.FirstOrDefault(v => string.Equals(v.ContentUrl, viewContentUrl, StringComparison.OrdinalIgnoreCase))
               ?? AddView(new SeldavexViewInfo { ContentUrl = viewContentUrl });

        internal void Merge(SeldavexWorkbookInfo other)
        {
            Name ??= other.Name;
            TableauId ??= other.TableauId;
            foreach (var view in other.Views)
            {
                if (view.ContentUrl != null)
                {
                    EnsureViewWithContentUrl(view.ContentUrl).Name ??= view.Name;
                }
                else
                {
                    EnsureViewWithName(view.Name);
                }
            }
        }

        private SeldavexViewInfo AddView(SeldavexViewInfo view)
        {
            Views.Add(view);
            return view;
        }
    }

    public class SeldavexViewInfo
    {
        public string Name { get; set; }

        public string ContentUrl { get; set; }
    }

    /// <summary>
    /// The master's acknowledgement of a <see cref="TableauGraphInfo"/>.
    /// </summary>
    public class TableauGraphInfoResponse
    {
    }
}
