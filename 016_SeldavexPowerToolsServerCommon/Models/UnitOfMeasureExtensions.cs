using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    public static class UnitOfMeasureExtensions
    {
        /// <summary>
        /// The short label of the unit, e.g. <c>%</c>, <c>GB</c>, <c>Mbps</c>.
        /// </summary>
        public static string ToUnitOfMeasureAbbreviation(this UnitOfMeasure unit) => unit switch
        {
            UnitOfMeasure.Percentage => "%",
            UnitOfMeasure.Bytes => "B",
            UnitOfMeasure.Gigabytes => "GB",
            UnitOfMeasure.BitsPerSecond => "bps",
            UnitOfMeasure.KilobitsPerSecond => "Kbps",
            UnitOfMeasure.MegabitsPerSecond => "Mbps",
            UnitOfMeasure.GigabitsPerSecond => "Gbps",
            _ => throw new ArgumentOutOfRangeException(nameof(unit), unit, null),
        };
    }
}
