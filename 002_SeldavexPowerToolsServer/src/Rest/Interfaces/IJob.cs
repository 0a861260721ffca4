/*
 * Server job with id, mode, type and a settable creation timestamp.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IJob
    {
        Guid Id { get; }

        string Mode { get; }

        string Type { get; }

        DateTime CreatedTimestampUtc { get; set; }
    }
}
