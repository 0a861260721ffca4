/*
 * Read-only site value built from list-query columns. It carries its content URL and owning
 * environment id, and the constructor rejects an id of zero or less. IsPopulated is fixed at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ListQueryTableauSite : ITableauSite, ITableauSiteGraphContentUrl
    {
        public ListQueryTableauSite(long id, string name, string contentUrl, bool populated, int environmentId)
        {
            Id = Guard.AgainstNumbersLessThanOrEqualToZero(id, nameof(id));
            Name = name;
            ContentUrl = contentUrl;
            IsPopulated = populated;
            EnvironmentId = environmentId;
        }

        public long Id { get; }

        public string Name { get; }

        public string ContentUrl { get; }

        public bool IsPopulated { get; }

        public int EnvironmentId { get; }

        /// <summary>
        /// Answers false, so callers take the stored IsPopulated as final.
        /// </summary>
        public bool CanCalculateIsPopulated()
        {
            return false;
        }

        public IEnumerable<string> CalculateIsPopulated()
        {
            return Enumerable.Empty<string>();
        }
    }
}
