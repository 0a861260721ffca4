namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Represents the annotation on a worksheet.
    /// </summary>
    public interface IAnnotation
    {
        /// <summary>
        /// Gets the style-rule format Id.
        /// </summary>
        string StyleRuleFormatId { get; }

        /// <summary>
        /// Gets the annotation text.
        /// </summary>
        IFormattedText Text { get; }
    }
}
