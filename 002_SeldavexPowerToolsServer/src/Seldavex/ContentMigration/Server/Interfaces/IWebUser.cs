/*
 * Exposes luid as a Guid and domainName as a string.
 */
using System;

namespace Seldavex.ContentMigration.Server.Interfaces
{
    public interface IWebUser
    {
        Guid luid { get; }
        string domainName { get; }
    }
}
