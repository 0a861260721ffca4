namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// Progress report for commands processed in batches: a running total plus the size of the
    /// latest batch.
    /// </summary>
    public struct ResultCountCommandProgress
    {
        public int TotalResultCount { get; }

        /// <summary>
        /// Result count of the batch being processed in this status update.
        /// </summary>
        public int LastResultCount { get; }

        public ResultCountCommandProgress(int totalResultCount, int lastResultCount)
        {
            TotalResultCount = totalResultCount;
            LastResultCount = lastResultCount;
        }
    }
}
