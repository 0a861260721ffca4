/*
 * A new Schedule gets empty HistSchedules and Tasks sets, so both collections are non-null from
 * construction.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Schedule
    {
        public Schedule()
        {
            HistSchedules = new HashSet<HistSchedule>();
            Tasks = new HashSet<Task>();
        }
    }
}
