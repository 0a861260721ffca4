/*
 * Starts each Schedule with empty, non-null HistSchedules and Tasks sets.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Schedule
	{
		public Schedule()
		{
			// A new Schedule can be enumerated or filled without null checks.
			HistSchedules = new HashSet<HistSchedule>();
			Tasks = new HashSet<Task>();
		}
	}
}
