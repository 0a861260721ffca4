/*
 * Gives HistoricalEvent, an IHistoricalEvent implementation, an empty parameterless constructor.
 */
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class HistoricalEvent : IHistoricalEvent
	{
		public HistoricalEvent()
		{

		}
	}
}
