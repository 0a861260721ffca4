/*
 * Exposes joined group and user lists along with a default domain string.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Utility;

public interface IJoinedUsersAndGroups
{
    IList<IJoinedGroups> Groups { get; }
    IList<IJoinedUsers> Users { get; }
    string DefaultDomain { get; }
}
