/*
 * Read-only ITableauWorkbook filled from values that a hand-written list query has already
 * fetched. It keeps those values as given and does not support computing whether the workbook is
 * populated.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ListQueryTableauWorkbook : ITableauWorkbook
    {
        public ListQueryTableauWorkbook(long id, string name, string contentUrl, bool populated, ITableauSite site, ITableauContainer container = null)
        {
            // The id is checked through Guard.AgainstNumbersLessThanZero before it is stored.
            Id = Guard.AgainstNumbersLessThanZero(id, nameof(id));
            Name = name;
            ContentUrl = contentUrl;
            IsPopulated = populated;

            // site must be non-null because its Id is read here to fill SiteId.
            SiteId = site.Id;
            Site = site;
            // The container is optional and stays null when it is not passed.
            Container = container;
        }

        public long Id { get; }

        public string Name { get; }

        public string ContentUrl { get; }

        public bool IsPopulated { get; }

        public ITableauContainer Container { get; }

        public long SiteId { get; }

        public ITableauSite Site { get;  }

        /// <summary>
        /// Always false, so callers that check it first never reach CalculateIsPopulated for this
        /// type.
        /// </summary>
        public bool CanCalculateIsPopulated()
        {
            return false;
        }

        /*
        Manual query does not support CalculateIsPopulated
        this will return an empty enumerable
        */
        public IEnumerable<string> CalculateIsPopulated()
        {
           return Enumerable.Empty<string>();
        }
    }
}
