/*
 * Immutable holder for one filter condition: a field from the endpoint's enum, a comparison
 * operator and a raw value, each set once by the constructor.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering
{
    internal class FilterField<T> : IFilterField<T> where T : struct, IComparable, IConvertible, IFormattable
    {
        /// <inheritdoc />
        public T Field { get; }

        /// <inheritdoc />
        public FilterOperator Operator { get; }

        /// <inheritdoc />
        public object Value { get; }

        public FilterField(T field, FilterOperator @operator, object value)
        {
            Field = field;
            Operator = @operator;
            Value = value;
        }
    }
}
