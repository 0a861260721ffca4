/*
 * Enumerable set of dashboard layouts, looked up by name or taken as the default.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    public interface IDashboardLayoutCollection : IEnumerable<IDashboardLayout>
    {
        IDashboardLayout this[string name] { get; }
        IDashboardLayout Default { get; }
    }
}
