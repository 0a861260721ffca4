using System;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardLegend : IWorksheetReferenceDashboardZone, IDashboardZone
    {
        /// <summary>
        /// Gets the title of this legend.
        /// </summary>
        IFormattedText Title { get; }

        /// <summary>
        /// Gets the type of legend this represents.
        /// </summary>
        LegendType Type { get; }

        /// <summary>
        /// Gets the name of the field this legend is shown for.
        /// </summary>
        string FieldName { get; }

        /// <summary>
        /// Gets the name of the datasource the <see cref="FieldName"/> is from.
        /// </summary>
        string DataSourceName { get; }

        /// <summary>
        /// Gets the field this legend represents.
        /// </summary>
        IFieldWithInstance GetField();
    }
}
