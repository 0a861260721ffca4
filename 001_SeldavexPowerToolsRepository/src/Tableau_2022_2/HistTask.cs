#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

/// <summary>
/// Represents the HistTask entity.
/// </summary>
internal partial class HistTask : IHistTask
{
    /// <summary>
    /// Represents the HistTask entity.
    /// </summary>
    public HistTask()
    {
    }
}
