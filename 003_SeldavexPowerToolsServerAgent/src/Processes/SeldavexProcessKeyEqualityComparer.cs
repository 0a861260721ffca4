using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server;

namespace Seldavex.PowerTools.Server.Agent.Processes
{
    /// <summary>
    /// Compares process keys by type and index only, whatever type implements them.
    /// </summary>
    public sealed class SeldavexProcessKeyEqualityComparer : IEqualityComparer<ITableauProcessDefinition>
    {
        public static readonly SeldavexProcessKeyEqualityComparer Instance = new SeldavexProcessKeyEqualityComparer();

        private SeldavexProcessKeyEqualityComparer()
        {
        }

        public bool Equals(ITableauProcessDefinition x, ITableauProcessDefinition y) =>
            ReferenceEquals(x, y) || (x != null && y != null && x.Type == y.Type && x.Index == y.Index);

        public int GetHashCode(ITableauProcessDefinition obj) => obj == null ? 0 : HashCode.Combine(obj.Type, obj.Index);
    }
}
