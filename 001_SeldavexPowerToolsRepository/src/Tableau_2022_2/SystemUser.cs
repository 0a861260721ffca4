/*
 * Starts each system user with an empty Users set instead of null.
 */
#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class SystemUser 
{
    public SystemUser()
    {
        Users = new HashSet<User>();
    }
}
