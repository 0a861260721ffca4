namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The unit of a measured value, as charts label it.
    /// </summary>
    public enum UnitOfMeasure
    {
        Percentage,
        Bytes,
        Gigabytes,
        BitsPerSecond,
        KilobitsPerSecond,
        MegabitsPerSecond,
        GigabitsPerSecond,
    }
}
