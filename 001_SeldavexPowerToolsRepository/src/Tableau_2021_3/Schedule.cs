/*
 * Creates Schedule entities with empty HistSchedules and Tasks sets, so both collections are
 * non-null from construction.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class Schedule
    {
        public Schedule()
        {
            HistSchedules = new HashSet<HistSchedule>();
            Tasks = new HashSet<Task>();
        }
    }
}
