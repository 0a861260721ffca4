/*
 * Turns a sortable field into a sort request with a lowercased alias. If the field is already the
 * active sort, its direction is flipped so a repeat request reverses the order; otherwise its
 * stored direction is kept.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Mvc
{
    public static class SortableFieldHelper
    {
        public static SortByFieldRequest ToSortByFieldRequest(this ISortableField field)
        {
            if (field == null)
                throw new ArgumentNullException(nameof(field));

            return new SortByFieldRequest(
                                field.Alias.ToLowerInvariant(),
                                field.IsActive ? field.Direction == ListSortDirection.Descending ? ListSortDirection.Ascending : ListSortDirection.Descending : field.Direction);
        }
    }
}
