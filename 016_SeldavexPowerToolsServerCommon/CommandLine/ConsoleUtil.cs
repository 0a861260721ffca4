using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Reads host arguments. An argument matches a name with or without leading dashes or slash, and with any <c>:value</c> or <c>=value</c> suffix.
    /// </summary>
    public static class ConsoleUtil
    {
        private static string Normalize(string arg)
        {
            var name = arg.TrimStart('-', '/');
            var end = name.IndexOfAny(new[] { ':', '=' });
            return end < 0 ? name : name.Substring(0, end);
        }

        public static bool HasArg(string[] args, string name)
        {
            var wanted = Normalize(name);
            return args != null && args.Any(a => string.Equals(Normalize(a), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public static bool HasAnyArg(string[] args, IEnumerable<string> names) => names.Any(n => HasArg(args, n));

        /// <summary>
        /// Gets the value of <c>name value</c>, <c>name=value</c> or <c>name:value</c>.
        /// </summary>
        public static bool TryGetArgValue(string[] args, string name, out string value)
        {
            var wanted = Normalize(name);
            for (int i = 0; args != null && i < args.Length; i++)
            {
                if (!string.Equals(Normalize(args[i]), wanted, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var arg = args[i].TrimStart('-', '/');
                if (arg.Length > wanted.Length)
                {
                    value = arg.Substring(wanted.Length + 1);
                    return true;
                }
                if (i + 1 < args.Length)
                {
                    value = args[i + 1];
                    return true;
                }
            }
            value = null;
            return false;
        }
    }
}
