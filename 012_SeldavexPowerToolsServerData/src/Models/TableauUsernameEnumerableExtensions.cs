using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public static class TableauUsernameEnumerableExtensions
    {
        /// <summary>
        /// The first username, in the given order, that names a domain; else the first username; null when there is none.
        /// </summary>
        public static TableauUsername? GetBestUsername(this IEnumerable<TableauUsername?> usernames)
        {
            var known = usernames.Where(x => x.HasValue && !string.IsNullOrEmpty(x.Value.Username)).ToList();
            return known.FirstOrDefault(x => x.Value.HasDomain) ?? known.FirstOrDefault();
        }
    }
}
