/*
 * Gives the background job entity a parameterless constructor that sets nothing.
 */
#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class BackgroundJob 
{
    public BackgroundJob()
    {
    }
}
