/*
 * Text style with every part nullable, so a style may leave font, size, weight, alignment or color
 * unspecified.
 */
using System.Drawing;

namespace Seldavex.PowerTools.Workbook;

public interface IFormattedTextStyle
{
    string? FontName { get; }
    int? FontSize { get; }
    bool? Bold { get; }
    bool? Italic { get; }
    bool? Underline { get; }
    FontAlignment? Alignment { get; }
    Color? FontColor { get; }
}
