/*
 * A sort request for one field alias with an optional direction, round-tripped through a
 * query-string form such as name-asc or name-desc.
 */
using System;
using System.ComponentModel;

namespace Seldavex.PowerTools.Data
{
    public struct SortByFieldRequest
    {
        private const string ASC_SUFFIX = "-asc";
        private const string DESC_SUFFIX = "-desc";

        /// <summary>
        /// Empty has an empty alias, so IsEmpty is true for it.
        /// </summary>
        public static SortByFieldRequest Empty { get; } = new SortByFieldRequest(string.Empty, null);

        public string FieldAlias { get; }
        public ListSortDirection? Direction { get; }
        public bool IsEmpty => string.IsNullOrEmpty(FieldAlias);

        public SortByFieldRequest(string fieldAlias, ListSortDirection? direction)
        {
            FieldAlias = Guard.AgainstNull(fieldAlias, nameof(fieldAlias));
            Direction = direction;
        }

        public override string ToString()
        {
            return ToQueryStringParameter();
        }

        public string ToQueryStringParameter()
        {
            // The alias is lowercased, so Name with Descending becomes name-desc; with no
            // direction, only the lowercased alias is written.
            var result = FieldAlias.ToLowerInvariant();
            if (Direction.HasValue)
            {
                result += Direction.Value == ListSortDirection.Ascending ? ASC_SUFFIX : DESC_SUFFIX;
            }

            return result;
        }

        public static SortByFieldRequest ParseQueryStringParameter(string? input)
        {
            string? fieldAlias = null;
            ListSortDirection? direction = null;

            // Suffixes match case-insensitively: "Price-DESC" gives alias "Price" and Descending.
            // Null input, or input with neither suffix, yields an empty alias and no direction, so
            // a bare "price" parses as an empty request.
            if (input?.EndsWith(ASC_SUFFIX, StringComparison.OrdinalIgnoreCase) == true)
            {
                fieldAlias = input.Substring(0, input.Length - ASC_SUFFIX.Length);
                direction = System.ComponentModel.ListSortDirection.Ascending;
            }
            else if (input?.EndsWith(DESC_SUFFIX, StringComparison.OrdinalIgnoreCase) == true)
            {
                fieldAlias = input.Substring(0, input.Length - DESC_SUFFIX.Length);
                direction = System.ComponentModel.ListSortDirection.Descending;
            }

            return new SortByFieldRequest(fieldAlias ?? string.Empty, direction);
        }
    }
}
