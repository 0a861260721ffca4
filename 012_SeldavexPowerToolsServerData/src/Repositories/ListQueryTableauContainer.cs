/*
 * Read-only container value built from list-query columns. The constructor rejects an id of zero
 * or less, and IsPopulated stays fixed at the value passed in.
 */
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ListQueryTableauContainer : ITableauContainer
    {
        public ListQueryTableauContainer(long id, 
            TableauContainerType type, 
            string name,
            bool populated)
        {
            Id = Guard.AgainstNumbersLessThanOrEqualToZero(id, nameof(id));
            Type = type;
            Name = name;
            IsPopulated = populated;
        }

        public long Id { get; }

        public TableauContainerType Type { get; }

        public string Name { get; }

        public bool IsPopulated { get; }

        /// <summary>
        /// Yields nothing, even though CanCalculateIsPopulated below answers true.
        /// </summary>
        public IEnumerable<string> CalculateIsPopulated()
        {
            return Enumerable.Empty<string>();
        }
        public bool CanCalculateIsPopulated()
        {
            return true;
        }
    }
}
