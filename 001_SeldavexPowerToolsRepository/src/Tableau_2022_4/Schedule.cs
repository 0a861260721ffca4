/*
 * Starts each new schedule with empty sets for its executed runs and its tasks.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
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
