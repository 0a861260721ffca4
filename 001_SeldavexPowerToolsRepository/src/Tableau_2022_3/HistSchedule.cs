/*
 * Gives HistSchedule a public parameterless constructor with no setup.
 */
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class HistSchedule
	{
		public HistSchedule()
		{
		}
	}
}
