using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// A process type and index as a value: equal when both are equal, whatever key it is compared with.
    /// </summary>
    public readonly struct SeldavexProcessKey : ISeldavexProcessKey, IEquatable<SeldavexProcessKey>
    {
        public SeldavexProcessKey(TableauProcessType type, uint index)
        {
            Type = type;
            Index = index;
        }

        public SeldavexProcessKey(ISeldavexProcessKey key)
            : this(key.Type, key.Index)
        {
        }

        public TableauProcessType Type { get; }

        public uint Index { get; }

        public bool Equals(SeldavexProcessKey other) => Type == other.Type && Index == other.Index;

        public override bool Equals(object obj) => obj is ISeldavexProcessKey key && this == key;

        public override int GetHashCode() => HashCode.Combine(Type, Index);

        public static bool operator ==(SeldavexProcessKey left, ISeldavexProcessKey right) => right != null && left.Type == right.Type && left.Index == right.Index;

        public static bool operator !=(SeldavexProcessKey left, ISeldavexProcessKey right) => !(left == right);

        public static bool operator ==(SeldavexProcessKey left, SeldavexProcessKey right) => left.Equals(right);

        public static bool operator !=(SeldavexProcessKey left, SeldavexProcessKey right) => !left.Equals(right);

        public override string ToString() => $"{Type}[{Index}]";
    }
}
