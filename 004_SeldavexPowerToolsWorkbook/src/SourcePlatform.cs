namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Platform that saved the file, stored as "win" or "mac".
    /// </summary>
    public enum SourcePlatform
    {
        [TableauValue("win")]
        Windows,
        [TableauValue("mac")]
        Mac
    }
}
