namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Stored as "off" and "on".
    /// </summary>
    public enum LineVisibility
    {
        [TableauValue("off")]
        Off,
        [TableauValue("on")]
        On
    }
}
