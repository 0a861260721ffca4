using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardLayoutCollection : IEnumerable<IDashboardLayout>
    {
        /// <summary>
        /// Looks up by dashboard name.
        /// </summary>
        IDashboardLayout this[string name] { get; }

        /// <summary>
        /// Gets the default layout when there is only one layout or there is not one named Default.
        /// </summary>
        IDashboardLayout Default { get; }

        /// <summary>
        /// Looks up by name, with the same rule as the indexer.
        /// </summary>
        IDashboardLayout ByName(string name);
    }
}
