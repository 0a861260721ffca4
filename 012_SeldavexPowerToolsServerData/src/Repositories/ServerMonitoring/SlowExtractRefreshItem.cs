/*
 * Holds one result row of SlowExtractRefreshQuery: a refreshed entity, its longest background job
 * duration, and in MaximumMillisecondsId the lowest job id that reached that duration.
 */
using System;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class SlowExtractRefreshItem : ISlowExtractRefreshItem
    {
        public long TableauEntityId { get; }
        public string TableauEntityName { get; }
        public ExtractRefreshEntityType TableauEntityType { get; }
        public TimeSpan MaximumDuration { get; }
        public long MaximumMillisecondsId { get; }

        public SlowExtractRefreshItem(
            long tableauEntityId,
            string tableauEntityName,
            ExtractRefreshEntityType tableauEntityType,
            TimeSpan maximumDuration,
            long maximumMillisecondsId)
        {
            TableauEntityId = tableauEntityId;
            TableauEntityName = tableauEntityName;
            TableauEntityType = tableauEntityType;
            MaximumDuration = maximumDuration;
            MaximumMillisecondsId = maximumMillisecondsId;
        }
    }
}
