using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    /// <summary>
    /// Options for creating a subscription; ContentType says whether ContentId points to a workbook
    /// or a view.
    /// </summary>
    public class SubscriptionCreateOptions
    {
        // Subject Line
        public string? Subject { get; set; }

        // Content Type ("workbook", "view")
        public string? ContentType { get; set; }

        // Content Id
        public Guid ContentId { get; set; }

        // Schedule Id
        public Guid ScheduleId { get; set; }

        // User Id
        public Guid UserId { get; set; }
    }
}
