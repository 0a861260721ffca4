/*
 * Holds one font description made of name, size, bold, italic and underline flags, and color. The
 * values are stored exactly as passed and exposed only through get-only properties, which lets a
 * theme return one shared instance from several getters.
 */
using System.Drawing;


namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    internal class ThemeFontStyle
    {
        public string FontName { get; }
        public int FontSize { get; }
        public bool Bold { get; }
        public bool Italic { get; }
        public bool Underline { get; }
        public Color Color { get; }

        /// <summary>
        /// The arguments are read in this order. The constructor runs no checks, so a null name or
        /// a zero size is stored unchanged.
        /// </summary>
        internal ThemeFontStyle(string fontName,
            int fontSize,
            bool bold,
            bool italic,
            bool underline,
            Color color)
        {
            this.FontName = fontName;
            this.FontSize = fontSize;
            this.Bold = bold;
            this.Italic = italic;
            this.Underline = underline;
            this.Color = color;
        }
    }
}
