/*
 * Schedule's constructor starts HistSchedules and Tasks empty; Task here resolves to this
 * namespace's entity class, not System.Threading.Tasks.Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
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
