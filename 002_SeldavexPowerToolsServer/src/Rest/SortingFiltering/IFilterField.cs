/*
 * Describes one filter clause: a field T, a FilterOperator and an untyped Value. The constraint
 * limits T to value types such as enums.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public interface IFilterField<T> 
    where T: struct, IComparable, IConvertible, IFormattable
{
    T Field { get; }
    FilterOperator Operator { get; }
    object Value { get; }
}
