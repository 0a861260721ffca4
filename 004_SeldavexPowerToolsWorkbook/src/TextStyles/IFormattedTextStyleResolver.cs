namespace Seldavex.PowerTools.Workbook.TextStyles
{
    /// <summary>Fills the unset parts of a text style from the formatting around the text.</summary>
    internal interface IFormattedTextStyleResolver
    {
        IFormattedTextStyle Resolve(IFormattedTextStyle textStyle);
    }
}
