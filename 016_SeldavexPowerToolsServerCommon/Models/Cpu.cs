using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A processor of a machine. CPUs with the same values are equal.
    /// </summary>
    public class Cpu : IEquatable<Cpu>
    {
        public string Name { get; set; }

        public int Cores { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped] // the servers database keeps no such column
        public int LogicalCores { get; set; }

        /// <summary>
        /// Clock speed in MHz.
        /// </summary>
        public int Clock { get; set; }

        public bool Equals(Cpu other) => other is not null && Name == other.Name && Cores == other.Cores && LogicalCores == other.LogicalCores && Clock == other.Clock;

        public override bool Equals(object obj) => obj is Cpu other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Name, Cores, LogicalCores, Clock);

        public static bool operator ==(Cpu left, Cpu right) => left is null ? right is null : left.Equals(right);

        public static bool operator !=(Cpu left, Cpu right) => !(left == right);

        public override string ToString() => $"{Name} ({Cores} cores, {LogicalCores} logical, {Clock} MHz)";
    }
}
