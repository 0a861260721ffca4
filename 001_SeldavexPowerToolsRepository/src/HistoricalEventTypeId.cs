namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Values of historical_event_type_id that this code checks for.
    /// </summary>
    public static class HistoricalEventTypeId
    {
        /// <summary>The historical_event_type_id value for an enable schedule event</summary>
        public const int EnableSchedule = 52;

        /// <summary>The historical_event_type_id value for a disable schedule event</summary>
        public const int DisableSchedule = 53;
    }
}
