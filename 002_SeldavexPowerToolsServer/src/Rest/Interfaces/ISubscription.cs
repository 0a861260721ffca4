/*
 * Subscription linking content, schedule and user ids. Only Id and Subject are settable.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ISubscription
    {
        Guid Id { get; set; }

        string Subject { get; set; }

        string ContentType { get; }

        Guid ContentId { get; }

        Guid ScheduleId { get; }

        Guid UserId { get; }
    }
}
