/*
 * Extract refresh task with its id and its schedule reduced to an identifiable reference.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IExtractRefreshTask
    {
        Guid Id { get; }

        IIdentifiable Schedule { get; }
    }
}
