namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Reads the VizQL request type from a request URL.
    /// </summary>
    public interface IVizQLRequestTypeParser
    {
        /// <summary>
        /// The display name of the request type of the URL, and the type itself.
        /// </summary>
        string ParseRequestType(string url, out VizQLRequestType requestType);
    }
}
