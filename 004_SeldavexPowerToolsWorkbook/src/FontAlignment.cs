namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Alignment is stored as the numeric strings "0", "1", "2" in the file, not as words.
    /// </summary>
    public enum FontAlignment : byte
    {
        [SeldavexValue("0")]
        Left,
        [SeldavexValue("1")]
        Center,
        [SeldavexValue("2")]
        Right,
        // the start of the line, as Left
        Near = Left
    }
}
