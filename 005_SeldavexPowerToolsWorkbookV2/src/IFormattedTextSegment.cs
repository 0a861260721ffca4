namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// One run of formatted text.
    /// </summary>
    public interface IFormattedTextSegment
    {
        Physical.FormattedText.RunLocalType Raw { get; }

        IFormattedText Parent { get; }

        string Content { get; set; }
    }
}
