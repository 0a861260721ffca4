/*
 * Gives HistTask, an IHistTask implementation, an empty parameterless constructor.
 */
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class HistTask : IHistTask
	{
		public HistTask()
		{
		}
	}
}
