/*
 * A border made of style, width and color, each nullable, so any part may be left unset.
 */
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    public interface IBorder
    {
        LineStyle? Style { get; set; }
        LineWidth? Width { get; set; }
        Color? Color { get; set; }
    }
}
