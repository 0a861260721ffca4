namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    /// <summary>
    /// The width of a modal dialog.
    /// </summary>
    public enum ModalSize
    {
        Default,
        Small,
        Large,
    }
}
