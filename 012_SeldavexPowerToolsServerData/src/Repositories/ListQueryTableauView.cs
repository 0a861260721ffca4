/*
 * Read-only view value built from list-query columns. The id guard accepts zero and rejects only
 * negative ids, and the workbook is optional and may be null.
 */
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ListQueryTableauView : ITableauView, ITableauViewGraphContentUrl
    {
        /// <summary>
        /// Always the empty string. Nothing assigns it.
        /// </summary>
        public string ContentUrlViewSegment { get; } = string.Empty;

        public ListQueryTableauView(
            long id,
            string name,
            string contentUrl,
            bool populated,
            ITableauWorkbook workbook = null)
        {
            Id = Guard.AgainstNumbersLessThanZero(id, nameof(id));
            Name = name;
            ContentUrl = contentUrl;
            IsPopulated = populated;
            Workbook = workbook;
        }

        public long Id { get; }

        public string Name { get; }

        public string ContentUrl { get; }

        public bool IsPopulated { get; }

        public ITableauWorkbook Workbook { get; }

        /// <summary>
        /// Answers false, so IsPopulated keeps the value given at construction, and
        /// CalculateIsPopulated yields nothing.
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
