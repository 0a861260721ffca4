#nullable disable


namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

/// <summary>
/// Represents the View entity.
/// </summary>
internal partial class View 
{
    /// <summary>
    /// Represents the View entity.
    /// </summary>
    public View()
    {
    }
}
