/*
 * Builds the text style for a legend title. The caller's style is wrapped in a nested view, and
 * each missing property of that view is filled from worksheet, workbook and theme settings.
 * Resolve only checks its argument and pairs it with the worksheet given at construction. Each
 * property is expression-bodied, so its chain is walked again on every read, and later edits to
 * the formatting objects show up in a style that was already returned. In every chain the caller's
 * own value comes first, and the first non-null value wins.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
  /// <Summary>
  /// Resolves the title text style for a legend.
  /// </Summary>
  internal class LegendTitleStyleResolver : IFormattedTextStyleResolver
  {
    /// <summary>
    /// The worksheet whose formatting, workbook and theme feed every fallback chain. It is shared
    /// by each style that Resolve returns.
    /// </summary>
    private readonly Worksheet _worksheet;

    public LegendTitleStyleResolver(Worksheet worksheet)
    {
      _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
    }

    /// <Summary>
    /// Resolve a chart text style. 
    /// </Summary>
    /// <param name="textStyle">The original chart text style to resolve.</param>
    /// <returns>The resolved chart text style.</returns>
    public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
    {
      Guard.AgainstNull(textStyle, nameof(textStyle));

      // The returned object keeps textStyle itself and reads its values at each property access,
      // not once here.
      return new LiveTextStyle(_worksheet, textStyle);
    }

    private class LiveTextStyle : IFormattedTextStyle
    {
      private readonly Worksheet _worksheet;

      /// <summary>
      /// Yields null if the worksheet, its workbook or the theme is missing. In that case the final
      /// theme step of each chain gives null rather than a value.
      /// </summary>
      private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

      private readonly IFormattedTextStyle _inner;

      public LiveTextStyle(Worksheet worksheet, IFormattedTextStyle inner)
      {
        _worksheet = worksheet;
        _inner = inner;
      }

      /// <summary>
      /// The order is: caller, legend title font, legend body font, sheet worksheet font, workbook
      /// worksheet font, workbook default font, theme legend title font. For example, if the caller
      /// and title font give no family but the body font has one, the body family is returned.
      /// </summary>
      public string FontName => _inner.FontName ??
                                _worksheet.Formatting.Legends.TitleFont.FontFamily ??
                                _worksheet.Formatting.Legends.BodyFont.FontFamily ??
                                _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                                _worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
                                _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                                StyleThemeValues?.LegendTitleFont.FontName;

      /// <summary>
      /// Follows the same order as FontName but has no workbook DefaultFont step. Bold, Italic and
      /// Underline below follow this shorter order too, so a value unset above the theme comes from
      /// the theme or stays null.
      /// </summary>
      public int? FontSize => _inner.FontSize ??
                              _worksheet.Formatting.Legends.TitleFont.FontSize ??
                              _worksheet.Formatting.Legends.BodyFont.FontSize ??
                              _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
                              _worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
                              StyleThemeValues?.LegendTitleFont.FontSize;

      public bool? Bold => _inner.Bold ??
                           _worksheet.Formatting.Legends.TitleFont.Bold ??
                           _worksheet.Formatting.Legends.BodyFont.Bold ??
                           _worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
                           _worksheet.Workbook.Formatting.WorksheetFont.Bold ??
                           StyleThemeValues?.LegendTitleFont.Bold;

      public bool? Italic => _inner.Italic ??
                             _worksheet.Formatting.Legends.TitleFont.Italic ??
                             _worksheet.Formatting.Legends.BodyFont.Italic ??
                             _worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
                             _worksheet.Workbook.Formatting.WorksheetFont.Italic ??
                             StyleThemeValues?.LegendTitleFont.Italic;

      public bool? Underline => _inner.Underline ??
                                _worksheet.Formatting.Legends.TitleFont.Underline ??
                                _worksheet.Formatting.Legends.BodyFont.Underline ??
                                _worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
                                _worksheet.Workbook.Formatting.WorksheetFont.Underline ??
                                StyleThemeValues?.LegendTitleFont.Underline;

      /// <summary>
      /// A shorter chain that uses no font settings. It takes the caller's value, then the legend's
      /// TitleAlignment converted by ToFontAlignment, then the theme's legend title alignment.
      /// </summary>
      public FontAlignment? Alignment => _inner.Alignment ??
                                         _worksheet.Formatting.Legends.TitleAlignment.ToFontAlignment() ??
                                         StyleThemeValues?.LegendTitleAlignment;

      /// <summary>
      /// Color keeps the full FontName order, including the workbook DefaultFont step.
      /// </summary>
      public Color? FontColor => _inner.FontColor ??
                                 _worksheet.Formatting.Legends.TitleFont.Color ??
                                 _worksheet.Formatting.Legends.BodyFont.Color ??
                                 _worksheet.Formatting.Sheet.Worksheet.Font.Color ??
                                 _worksheet.Workbook.Formatting.WorksheetFont.Color ??
                                 _worksheet.Workbook.Formatting.DefaultFont.Color ??
                                 StyleThemeValues?.LegendTitleFont.Color;
    }
  }
}
