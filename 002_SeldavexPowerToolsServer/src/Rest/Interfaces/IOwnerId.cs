/*
 * Owner id shared by data sources and workbooks through inheritance.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IOwnerId
    {
        Guid OwnerId { get; }
    }
}
