using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    /// <summary>
    /// A single user as the server returns it, such as the signed-in user.
    /// </summary>
    public interface IUserInfo
    {
        Guid Id { get; }

        string Name { get; }

        SiteRole SiteRole { get; }

        TableauUsername TableauUsername { get; }
    }
}
