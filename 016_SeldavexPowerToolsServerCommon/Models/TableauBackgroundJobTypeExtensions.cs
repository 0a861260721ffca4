using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    public static class TableauBackgroundJobTypeExtensions
    {
        /// <summary>
        /// The scheduled task type whose runs start jobs of this type.
        /// </summary>
        public static TableauBackgroundTaskType GetCorrespondingTableauBackgroundTaskType(this TableauBackgroundJobType jobType)
        {
            switch (jobType)
            {
                case TableauBackgroundJobType.ExtractRefresh:
                    return TableauBackgroundTaskType.RefreshExtract;
                case TableauBackgroundJobType.SubscriptionExtractRefresh:
                    return TableauBackgroundTaskType.IncrementExtract;
                default:
                    throw new ArgumentOutOfRangeException(nameof(jobType), jobType, "No scheduled task starts jobs of this type.");
            }
        }
    }
}
