/*
 * Empty parameterless constructor for HistoricalEvent, which implements IHistoricalEvent; it
 * initializes nothing.
 */
#pragma warning disable CS1591


#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class HistoricalEvent : IHistoricalEvent
    {
        public HistoricalEvent()
        {
        }
    }
}
