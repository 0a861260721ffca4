using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardZone
    {
        /// <summary>
        /// Gets the raw data.
        /// </summary>
        IEnumerable<Physical.DashboardZone> Raw { get; }

        /// <summary>
        /// Gets the collection of zones contained in this zone.
        /// Only applicable to layout types.
        /// Returns an empty collection for terminal node types. 
        /// </summary>
        IDashboardZoneCollection Zones { get; }

        /// <summary>
        /// Gets the type of this zone.
        /// </summary>
        DashboardZoneType? ZoneType { get; }

        /// <summary>
        /// Size and position are null when the zone does not store them.
        /// </summary>
        int? Height { get; }

        int? Width { get; }

        int? X { get; }

        int? Y { get; }

        /// <summary>
        /// Gets the unique identifier for this zone.
        /// </summary>
        int? Id { get; }
    }
}
