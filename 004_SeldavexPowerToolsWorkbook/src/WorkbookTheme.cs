namespace Seldavex.PowerTools.Workbook
{
    /// <summary>The workbook style theme (the name of the workbook's style-theme element).</summary>
    public enum WorkbookTheme
    {
        [SeldavexValue("default")]
        Default,
        [SeldavexValue("classic")]
        Classic,
        [SeldavexValue("modern")]
        Modern,
        [SeldavexValue("previous")]
        Previous,
    }
}
