using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Common.Background.Processing
{
    /// <summary>
    /// What a run of a background task is part of.
    /// </summary>
    public interface IBackgroundTaskProcessingContext
    {
        TaskTypeValue TaskType { get; }
    }
}
