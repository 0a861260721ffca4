namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    /// <summary>
    /// The style of a table.
    /// </summary>
    public enum PTTableType
    {
        Default,
        Hover,
    }
}
