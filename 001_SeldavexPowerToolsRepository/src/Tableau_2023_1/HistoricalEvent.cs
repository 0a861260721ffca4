/*
 * Constructor part of the partial HistoricalEvent entity, which implements IHistoricalEvent; it
 * sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class HistoricalEvent : IHistoricalEvent
    {
        public HistoricalEvent()
        {
        }
    }
}
