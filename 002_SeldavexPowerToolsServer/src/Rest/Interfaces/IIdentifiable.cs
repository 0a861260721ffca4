/*
 * Anything reduced to a Guid id, such as the schedule reference of an extract refresh task.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IIdentifiable
    {
        Guid Id { get; }
    }
}
