namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Why an initial load request baseline was disabled; stored as a byte.
    /// </summary>
    public enum ServerHealthBaselineDisableReason : byte
    {
        None = 0,
        Manual = 1,
    }
}
