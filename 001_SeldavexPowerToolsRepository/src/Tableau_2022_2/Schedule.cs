/*
 * Starts each schedule with empty HistSchedules and Tasks sets instead of null.
 */
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class Schedule 
{
    public Schedule()
    {
        HistSchedules = new HashSet<HistSchedule>();
        Tasks = new HashSet<Task>();
    }

}
