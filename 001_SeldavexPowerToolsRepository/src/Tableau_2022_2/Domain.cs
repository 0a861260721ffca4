/*
 * Starts each domain with an empty SystemUsers set instead of null.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class Domain 
{
    public Domain()
    {
        SystemUsers = new HashSet<SystemUser>();
    }
}
