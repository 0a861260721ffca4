/*
 * Gives the partial HistoricalEvent entity, which implements IHistoricalEvent, an empty
 * parameterless constructor.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class HistoricalEvent : IHistoricalEvent
    {
        public HistoricalEvent()
        {
        }
    }
}
