/*
 * Starts each datasource with an empty Extracts set instead of null.
 */
#nullable disable
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class Datasource
{
    public Datasource()
    {
        Extracts = new HashSet<Extract>();
    }
}
