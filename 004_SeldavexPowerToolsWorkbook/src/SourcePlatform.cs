namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Platform that saved the file, stored as "win" or "mac".
    /// </summary>
    public enum SourcePlatform
    {
        [SeldavexValue("win")]
        Windows,
        [SeldavexValue("mac")]
        Mac,
        // no stored value: the file names no platform we know
        [SeldavexValue(null)]
        Unknown
    }
}
