using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Stores information about a performance metric gathered for a server specification
    /// </summary>
    public class PerformanceValue : Identifiable<long>, IRootArchiveModel
    {
        /// <summary>
        /// Backing field so TimestampUtc always has UTC kind.
        /// </summary>
        private DateTime _timestampUtc;

        /// <summary>
        /// Unique ID for instance
        /// </summary>
        public override long Id { get; set; }

        /// <summary>
        /// ID of the server that the performance was observed
        /// </summary>
        public int ServerId { get; set; }

        /// <summary>
        /// Server that the performance metric references
        /// </summary>
        public Server Server { get; set; }

        /// <summary>
        /// UTC timestamp of when the performance value was recorded
        /// </summary>
        public DateTime TimestampUtc
        {
            get => _timestampUtc.EnsureUtcKind();
            set => _timestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Performance counter type
        /// </summary>
        public PerformanceValueType Type { get; set; }

        /// <summary>
        /// Scalar value of the metric
        /// </summary>
        [Column(TypeName = "decimal(18,4)")]
        public decimal? ScalarValue { get; set; }
        
        /// <summary>
        /// Percentage value of the metric
        /// </summary>
        [Column(TypeName = "decimal(18,4)")]
        public decimal? Percentage { get; set; }

        /// <summary>
        /// Index of the core that the performance value references (if a per-core value type)
        /// </summary>
        public int? CpuCoreNumber { get; set; }

        /// <summary>
        /// ID of the network adapter spec reference (if a per-adapter value type)
        /// </summary>
        public int? ServerNetworkAdapterId { get; set; }

        /// <summary>
        /// The network adapter spec referenced (if a per-adapter value type)
        /// </summary>
        public ServerNetworkAdapter ServerNetworkAdapter { get; set; }

        /// <summary>
        /// ID of the associated process if this is a per-process performance value
        /// </summary>
        public int? TableauProcessId { get; set; }

        /// <summary>
        /// The process associated with this value, if this is a per-process performance value
        /// </summary>
        public TableauProcess TableauProcess { get; set; }

        /// <summary>
        /// Returns the index of the CPU or Network device that this value is associated with.
        /// </summary>
        [NotMapped]
        public int? HardwareIndex => CpuCoreNumber ?? ServerNetworkAdapterId;

        /// <summary>
        /// UTC time of when this value was archived
        /// </summary>
        /// <remarks>
        /// Should be set to null at all times except when PerformanceValues are archived
        /// </remarks>
        public DateTime? ArchivedTimestampUtc { get; set; }

        /// <summary>
        /// The hardware name, determined by this objects type.  
        /// Can be CPU core or network adapter depending on the desired type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="hardwareIndex"></param>
        /// <param name="networkAdaptersById"></param>
        /// <returns></returns>
        public static string GetHardwareName(PerformanceValueType type, int? hardwareIndex,
            Dictionary<int, ServerNetworkAdapter> networkAdaptersById)
        {
            // Only CPU and Network types have a hardware name. All other types return null.
            switch (type)
            {
                case PerformanceValueType.Cpu:
                    // CPU cores are named by their index, formatted with the default culture.
                    return hardwareIndex?.ToString(PTCulture.Default);
                case PerformanceValueType.Network:
                    if (hardwareIndex != null)
                    {
                        // A missing adapter ID gives a placeholder name instead of throwing, for
                        // example "Unknown Adapter 7".
                        return networkAdaptersById.ContainsKey(hardwareIndex.Value)
                            ? networkAdaptersById[hardwareIndex.Value].Name
                            : $"Unknown Adapter {hardwareIndex}";
                    }
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns value based on specified value type
        /// </summary>
        /// <param name="valType"></param>
        /// <returns></returns>
        public decimal? Get(ValueType valType)
        {
            // Delegates to the static overload so that callers holding raw values share the same
            // selection rule.
            return GetValue(valType, ScalarValue, Percentage);
        }

        /// <summary>
        /// Gets the value based on specified ValueType
        /// </summary>
        /// <param name="valType"></param>
        /// <param name="scalarValue"></param>
        /// <param name="percentage"></param>
        public static decimal? GetValue(ValueType valType, decimal? scalarValue, decimal? percentage)
        {
            switch (valType)
            {
                case ValueType.Scalar:
                    return scalarValue;
                case ValueType.Percentage:
                    return percentage;
                default:
                    // Any ValueType other than Scalar or Percentage throws rather than returning
                    // null.
                    throw new ArgumentException($@"Cannot get performance value for value type: ""{valType}""");
            }
        }
    }
}
