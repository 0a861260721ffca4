/*
 * User fields carried by an update: names, email, password and site role.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IUserUpdate
    {
        string Name { get; }

        string FullName { get; }

        string Email { get; }

        string Password { get; }

        SiteRole SiteRole { get; }
    }
}
