using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Wraps a value that may be null so it can be a dictionary key (dictionaries take no null key).
    /// </summary>
    public readonly struct NullableKey<T> : IEquatable<NullableKey<T>> where T : struct
    {
        public NullableKey(T? value)
        {
            Value = value;
        }

        public T? Value { get; }

        public bool Equals(NullableKey<T> other) => EqualityComparer<T?>.Default.Equals(Value, other.Value);

        public override bool Equals(object obj) => obj is NullableKey<T> other && Equals(other);

        public override int GetHashCode() => Value.HasValue ? Value.Value.GetHashCode() : 0;

        public override string ToString() => Value?.ToString() ?? "null";
    }
}
