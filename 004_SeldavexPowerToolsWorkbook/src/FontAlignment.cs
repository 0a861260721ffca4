namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Alignment is stored as the numeric strings "0", "1", "2" in the file, not as words.
    /// </summary>
    public enum FontAlignment : byte
    {
        [TableauValue("0")]
        Left,
        [TableauValue("1")]
        Center,
        [TableauValue("2")]
        Right
    }
}
