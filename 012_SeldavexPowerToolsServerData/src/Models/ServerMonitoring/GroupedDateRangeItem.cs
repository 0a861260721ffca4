/*
 * Immutable pair of a key of any type and a DateRange, both fields readonly and fixed by the
 * constructor.
 */
namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// A date range grouped under a key
    /// </summary>
    internal struct GroupedDateRangeItem<T>
    {
        public readonly T Key;
        public readonly DateRange DateRange;

        public GroupedDateRangeItem(T key, DateRange dateRange)
        {
            Key = key;
            DateRange = dateRange;
        }

        public override string ToString()
        {
            // Prints the range first, then the key.
            return $"{DateRange}, Key: {Key}";
        }
    }
}
