using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process
{
    public static class TsmProcessExtensions
    {
        /// <summary>A service folder in a command line: <c>services/&lt;service&gt;_&lt;index&gt;</c> or <c>packages\&lt;service&gt;.&lt;build&gt;</c>.</summary>
        private static readonly Regex SERVICE_NAME_REGEX = new Regex(@"(?:services[\\/](?<name>[A-Za-z-]+)_\d+)|(?:packages[\\/](?<name>[A-Za-z-]+)\.\d)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The server process type the process runs, by the service folder its command line names, else by its own
        /// name without extension; null when neither is a known service name.
        /// </summary>
        public static TableauProcessType? GetSeldavexProcessType(this TsmProcess process)
        {
            Guard.AgainstNull(process, nameof(process));

            var match = SERVICE_NAME_REGEX.Match(process.CommandLine ?? string.Empty);
            var serviceName = match.Success ? match.Groups["name"].Value : Path.GetFileNameWithoutExtension(process.Name ?? string.Empty);
            if (string.IsNullOrEmpty(serviceName))
            {
                return null;
            }

            foreach (var type in Enum.GetValues<TableauProcessType>().Distinct())
            {
                if (string.Equals(type.CanonicalServiceName(), serviceName, StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }

            return null;
        }
    }
}
