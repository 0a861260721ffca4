using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Common.Models
{
    public static class VizQLRequestTypeExtensions
    {
        private const string COMMAND_PREFIX = "Command";

        /// <summary>The command request types by their command name: the member name after "Command" in kebab case, e.g. "rename-sheet".</summary>
        private static readonly Dictionary<string, VizQLRequestType> _commandsByName = Enum.GetNames<VizQLRequestType>()
            .Where(name => name.StartsWith(COMMAND_PREFIX, StringComparison.Ordinal))
            .ToDictionary(
                name => Regex.Replace(name.Substring(COMMAND_PREFIX.Length), "(?<=[a-z0-9])(?=[A-Z])", "-").ToLowerInvariant(),
                Enum.Parse<VizQLRequestType>,
                StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The request type of a VizQL command name, with or without its namespace prefix (as in "tabdoc:rename-sheet");
        /// <see cref="VizQLRequestType.Unknown"/> for other commands.
        /// </summary>
        public static VizQLRequestType GetByTableauCommandValue(string commandName)
        {
            if (string.IsNullOrWhiteSpace(commandName))
            {
                return VizQLRequestType.Unknown;
            }

            var name = commandName.Substring(commandName.LastIndexOf(':') + 1).Trim();
            return _commandsByName.TryGetValue(name, out var type) ? type : VizQLRequestType.Unknown;
        }
    }
}
