namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Renders the text of formatted-text runs, resolving field and sheet variables.
    /// </summary>
    public interface IFormattedTextStringRenderer
    {
        string Render(string text);
    }
}
