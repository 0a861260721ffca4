using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent
{
    /// <summary>
    /// Asks the agents for the sizes of the extract files on their node.
    /// </summary>
    public class ExtractFileSizesRequest
    {
    }

    public class ExtractFileSizesInfo
    {
        public ExtractFileSizesInfo()
        {
        }

        public ExtractFileSizesInfo(Dictionary<string, long> sizesByDataSourceGuid)
        {
            SizesByDataSourceGuid = sizesByDataSourceGuid;
        }

        /// <summary>
        /// Kilobytes of extract files per data source GUID.
        /// </summary>
        public Dictionary<string, long> SizesByDataSourceGuid { get; set; }
    }
}
