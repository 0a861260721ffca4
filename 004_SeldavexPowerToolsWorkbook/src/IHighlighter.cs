/*
 * A highlighter exposing its formatted title text block.
 */
namespace Seldavex.PowerTools.Workbook;

public interface IHighlighter
{
    FormattedTextBlock Title { get; }
}
