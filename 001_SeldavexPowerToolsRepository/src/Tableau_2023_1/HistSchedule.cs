/*
 * Constructor part of the partial HistSchedule entity; it sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class HistSchedule
    {
        public HistSchedule()
        {
        }
    }
}
