using System;
using System.Globalization;
using System.Linq;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder
{
    /// <summary>
    /// Parses an extract refresh job's arguments, <c>&lt;entity type&gt;, &lt;entity id&gt;, &lt;entity name&gt;[, ...]</c>
    /// (the brackets of the log line already removed).
    /// </summary>
    public class BackgroundJobArgumentsParser : IBackgroundJobArgumentsParser
    {
        public ExtractRefreshArguments Parse(string arguments, int siteId)
        {
            if (string.IsNullOrWhiteSpace(arguments))
            {
                return null;
            }

            var items = arguments.Trim('[', ']', '"', ' ').Split(',').Select(x => x.Trim()).ToArray();
            if (items.Length < 2
                || !Enum.TryParse(items[0], true, out ExtractRefreshEntityType entityType)
                || !int.TryParse(items[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var entityId))
            {
                return null;
            }

            return new ExtractRefreshArguments
            {
                EntityType = entityType,
                EntityId = entityId,
                EntityName = items.Length > 2 && items[2] != "null" ? items[2] : null,
                TableauSiteEntityId = siteId,
            };
        }
    }
}
