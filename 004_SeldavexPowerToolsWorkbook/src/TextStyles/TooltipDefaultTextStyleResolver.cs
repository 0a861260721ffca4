/*
 * Supplies the default text style for worksheet tooltips. Resolve wraps a caller's style in a
 * LiveTextStyle that answers each property from a fixed order of sources: the caller's value, the
 * sheet's tooltip font, the workbook's tooltip font, and finally the theme's worksheet tooltip
 * values. The chain is re-evaluated on every property read, so styles resolved earlier follow
 * later formatting changes.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class TooltipDefaultTextStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Worksheet _worksheet;

        public TooltipDefaultTextStyleResolver(Worksheet worksheet)
        {
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
        }

        /// <summary>
        /// Each call returns a new wrapper around the caller's style and caches no resolved values.
        /// </summary>
        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new LiveTextStyle(_worksheet, textStyle);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Worksheet _worksheet;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// Yields null when the worksheet, its workbook or the theme values are null, so the
            /// final fallback then leaves the property unset.
            /// </summary>
            private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
            {
                _worksheet = worksheet;
                _inner = inner;
            }

            /// <summary>
            /// FontName and FontColor also try the workbook default font before the theme. The
            /// other font properties go straight from the workbook tooltip font to the theme.
            /// </summary>
            public string FontName => _inner.FontName
                                    ?? _worksheet.Formatting.Sheet.Tooltip.Font.FontFamily
                                      ?? _worksheet.Workbook.Formatting.TooltipFont.FontFamily
                                      ?? _worksheet.Workbook.Formatting.DefaultFont.FontFamily
                                      ?? StyleThemeValues?.WorksheetTooltipFont.FontName;

            public int? FontSize => _inner.FontSize
                                    ?? _worksheet.Formatting.Sheet.Tooltip.Font.FontSize
                                    ?? _worksheet.Workbook.Formatting.TooltipFont.FontSize
                                    ?? StyleThemeValues?.WorksheetTooltipFont.FontSize;

            public bool? Bold => _inner.Bold
                                 ?? _worksheet.Formatting.Sheet.Tooltip.Font.Bold
                                 ?? _worksheet.Workbook.Formatting.TooltipFont.Bold
                                 ?? StyleThemeValues?.WorksheetTooltipFont.Bold;

            public bool? Italic => _inner.Italic
                                 ?? _worksheet.Formatting.Sheet.Tooltip.Font.Italic
                                 ?? _worksheet.Workbook.Formatting.TooltipFont.Italic
                                 ?? StyleThemeValues?.WorksheetTooltipFont.Italic;

            public bool? Underline => _inner.Underline
                                 ?? _worksheet.Formatting.Sheet.Tooltip.Font.Underline
                                 ?? _worksheet.Workbook.Formatting.TooltipFont.Underline
                                 ?? StyleThemeValues?.WorksheetTooltipFont.Underline;

            /// <summary>
            /// No worksheet or workbook setting supplies tooltip alignment here, so only the
            /// caller's style or the theme can provide it.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment
                                               ?? StyleThemeValues?.WorksheetTooltipAlignment;

            /// <summary>
            /// Example: with no caller, sheet or workbook tooltip color, a workbook default font
            /// color is used and the theme color is never read.
            /// </summary>
            public Color? FontColor => _inner.FontColor
                                       ?? _worksheet.Formatting.Sheet.Tooltip.Font.Color
                                       ?? _worksheet.Workbook.Formatting.TooltipFont.Color
                                       ?? _worksheet.Workbook.Formatting.DefaultFont.Color
                                       ?? StyleThemeValues?.WorksheetTooltipFont.Color;
        }
    }
}
