/*
 * Builds the text style for the value shown inside a mark. The caller's style is wrapped so that,
 * on every read, each missing property is looked up through field, sheet pane, worksheet, workbook
 * and theme settings until one is non-null. Resolve only checks its argument and hands the
 * worksheet, the optional field and the mark to a new nested view. The mark affects alignment
 * only, through its Text settings, and no font property consults it.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
  /// <summary>
  /// Resolves the text style for the value rendered in a pivot mark.
  /// </summary>
  internal class MarkTextStyleResolver : IFormattedTextStyleResolver
  {
    private readonly Worksheet _worksheet;
    /// <summary>
    /// May be null. It skips Guard.AgainstNull, and each chain reaches it with ?., so a null field
    /// removes only that step.
    /// </summary>
    private readonly WorksheetField _field;
    private readonly Mark _mark;

    public MarkTextStyleResolver(Worksheet worksheet, WorksheetField field, Mark mark)
    {
      _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
      _field = field;
      _mark = Guard.AgainstNull(mark, nameof(mark));
    }

    /// <summary>
    /// Resolve a chart text style. 
    /// </summary>
    /// <param name="textStyle">The original chart text style to resolve.</param>
    /// <returns>The resolved chart text style.</returns>
    public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
    {
      Guard.AgainstNull(textStyle, nameof(textStyle));
      
      // Returns a new wrapper per call. No value is fixed here, so the same result can report
      // different values after the formatting changes.
      return new LiveTextStyle(_worksheet, _field, _mark, textStyle);
    }

    private class LiveTextStyle : IFormattedTextStyle
    {
      private readonly Worksheet _worksheet;

      private readonly WorksheetField _field;

      private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

      private readonly IFormattedTextStyle _inner;

      /// <summary>
      /// Read only by Alignment.
      /// </summary>
      private readonly Mark _mark;
      
      public LiveTextStyle(Worksheet worksheet, WorksheetField field, Mark mark, IFormattedTextStyle inner)
      {
        _worksheet = worksheet;
        _field = field;
        _mark = mark;
        _inner = inner;
      }

      /// <summary>
      /// The order is: caller, field pane default font, sheet pane font, sheet worksheet font,
      /// workbook worksheet font, workbook default font, theme mark text font. Unlike the mark
      /// label chain, there is no mark font step.
      /// </summary>
      public string FontName => _inner.FontName ??
                                _field?.Formatting.Pane.DefaultFont.FontFamily ??
                                _worksheet.Formatting.Sheet.Pane.Font.FontFamily ??
                                _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                                _worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
                                _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                                StyleThemeValues?.MarkTextFont.FontName;

      /// <summary>
      /// Follows the FontName order without the workbook DefaultFont step, and Bold, Italic and
      /// Underline below do the same. Example: caller and field give nothing, sheet pane size is
      /// unset, and a sheet worksheet size of 11 gives 11.
      /// </summary>
      public int? FontSize => _inner.FontSize ??
                              _field?.Formatting.Pane.DefaultFont.FontSize ??
                              _worksheet.Formatting.Sheet.Pane.Font.FontSize ??
                              _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
                              _worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
                              StyleThemeValues?.MarkTextFont.FontSize;

      public bool? Bold => _inner.Bold ??
                           _field?.Formatting.Pane.DefaultFont.Bold ??
                           _worksheet.Formatting.Sheet.Pane.Font.Bold ??
                           _worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
                           _worksheet.Workbook.Formatting.WorksheetFont.Bold ??
                           StyleThemeValues?.MarkTextFont.Bold;

      public bool? Italic => _inner.Italic ??
                             _field?.Formatting.Pane.DefaultFont.Italic ??
                             _worksheet.Formatting.Sheet.Pane.Font.Italic ??
                             _worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
                             _worksheet.Workbook.Formatting.WorksheetFont.Italic ??
                             StyleThemeValues?.MarkTextFont.Italic;

      public bool? Underline => _inner.Underline ??
                                _field?.Formatting.Pane.DefaultFont.Underline ??
                                _worksheet.Formatting.Sheet.Pane.Font.Underline ??
                                _worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
                                _worksheet.Workbook.Formatting.WorksheetFont.Underline ??
                                StyleThemeValues?.MarkTextFont.Underline;

      /// <summary>
      /// After the caller, starts from the mark's own Text horizontal alignment. Then come the
      /// field pane default and the sheet pane, each converted by ToFontAlignment, and finally the
      /// theme's mark text alignment.
      /// </summary>
      public FontAlignment? Alignment => _inner.Alignment ??
                                         _mark.Text.Alignment.Horizontal.ToFontAlignment() ??
                                         _field?.Formatting.Pane.DefaultAlignment.Horizontal.ToFontAlignment() ??
                                         _worksheet.Formatting.Sheet.Pane.Alignment.Horizontal.ToFontAlignment() ??
                                         StyleThemeValues?.MarkTextAlignment;

      /// <summary>
      /// Color keeps the full FontName order, including the workbook DefaultFont step.
      /// </summary>
      public Color? FontColor => _inner.FontColor ??
                                 _field?.Formatting.Pane.DefaultFont.Color ??
                                 _worksheet.Formatting.Sheet.Pane.Font.Color ??
                                 _worksheet.Formatting.Sheet.Worksheet.Font.Color ??
                                 _worksheet.Workbook.Formatting.WorksheetFont.Color ??
                                 _worksheet.Workbook.Formatting.DefaultFont.Color ??
                                 StyleThemeValues?.MarkTextFont.Color;
    }
  }
}
