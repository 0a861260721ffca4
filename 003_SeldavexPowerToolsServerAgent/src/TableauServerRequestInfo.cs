namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// What a request URL says about the content requested.
    /// </summary>
    public sealed class TableauServerRequestInfo
    {
        public TableauServerRequestInfo(string siteUrlNamespace, string workbookContentUrl, string childViewName)
        {
            SiteUrlNamespace = siteUrlNamespace;
            WorkbookContentUrl = workbookContentUrl;
            ChildViewName = childViewName;
        }

        /// <summary>The site's URL namespace; empty for the default site.</summary>
        public string SiteUrlNamespace { get; }

        /// <summary>The workbook's content URL, or null.</summary>
        public string WorkbookContentUrl { get; }

        /// <summary>The view's URL name within the workbook, or null.</summary>
        public string ChildViewName { get; }

        /// <summary>The view's content URL (<c>workbook/sheets/view</c>), or null without workbook and view.</summary>
        public string FullViewContentUrl =>
            WorkbookContentUrl != null && ChildViewName != null ? $"{WorkbookContentUrl}/sheets/{ChildViewName}" : null;
    }
}
