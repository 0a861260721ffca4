using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A process type and index as a value: equal to any key with the same type and index.
    /// </summary>
    public readonly struct TableauProcessKey : ITableauProcessKey, IEquatable<TableauProcessKey>
    {
        public TableauProcessKey(TableauProcessType type, uint index)
        {
            Type = type;
            Index = index;
        }

        public TableauProcessKey(ITableauProcessKey key)
            : this(key.Type, key.Index)
        {
        }

        public TableauProcessType Type { get; }

        public uint Index { get; }

        public bool Equals(TableauProcessKey other) => Type == other.Type && Index == other.Index;

        public override bool Equals(object obj) => obj is ITableauProcessKey key && this == key;

        public override int GetHashCode() => HashCode.Combine(Type, Index);

        public static bool operator ==(TableauProcessKey left, ITableauProcessKey right) => right != null && left.Type == right.Type && left.Index == right.Index;

        public static bool operator !=(TableauProcessKey left, ITableauProcessKey right) => !(left == right);

        public override string ToString() => $"{Type}[{Index}]";
    }
}
