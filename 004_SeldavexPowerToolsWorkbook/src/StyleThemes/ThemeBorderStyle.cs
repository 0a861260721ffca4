/*
 * Holds a border's line style, line width and color. They are set once by the internal constructor
 * and read through get-only properties, so a theme can hand one instance to many callers.
 */
using System.Drawing;

using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    internal class ThemeBorderStyle
    {
        public LineStyle Style { get; }
        public LineWidth Width { get; }
        public Color Color { get; }

        internal ThemeBorderStyle(LineStyle style, LineWidth width, Color color)
        {
            this.Style = style;
            this.Width = width;
            this.Color = color;
        }
    }
}
