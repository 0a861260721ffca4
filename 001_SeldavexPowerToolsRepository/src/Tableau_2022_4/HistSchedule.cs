namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    /// <summary>
    /// An executed schedule.
    /// </summary>
    internal partial class HistSchedule
    {
    }
}
