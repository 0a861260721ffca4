/*
 * Gives the historical event entity a parameterless constructor that sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class HistoricalEvent : IHistoricalEvent 
{
    public HistoricalEvent()
    {
    }
}
