namespace Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes
{
    /// <summary>
    /// The latency a recorded delta measures.
    /// </summary>
    public enum DeltaTypeValue
    {
        ExtractRefreshLevelDbJobCompletionToDbSumSaveLatency,
        VizQLThreeTableauDataQueryAggregationLatency,
        VizQLSixViewSummaryAggregationLatency,
        VizQLSevenSessionSummaryAggregationLatency,
        VizQLSevenTableauDataQueryAggregationLatency,
        V_InitialSession_RequestCategory_Latency,
    }
}
