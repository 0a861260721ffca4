/*
 * An immutable pair of an enum-like field and a direction, which SorterBase collects and turns
 * into description:asc or description:desc text.
 */
using System;
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

internal class SortField<T> where T : struct, IComparable, IConvertible, IFormattable
{
    public T Field { get; }
    public ListSortDirection SortDirection { get; }
    
    public SortField(T field, ListSortDirection direction)
    {
        Field = field;
        SortDirection = direction;
    }
}
