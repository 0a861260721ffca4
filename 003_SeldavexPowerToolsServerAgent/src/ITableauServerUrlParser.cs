namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Reads site, workbook and view out of the request URLs the server's gateway logs.
    /// </summary>
    public interface ITableauServerUrlParser
    {
        /// <summary>The site, workbook and view a request URL names; parts it does not name are null.</summary>
        TableauServerRequestInfo ParseRequestInfo(string url);

        /// <summary>True for requests of static resources (scripts, styles, images, fonts), which say nothing about use.</summary>
        bool ShouldIgnoreUrl(string url);
    }
}
