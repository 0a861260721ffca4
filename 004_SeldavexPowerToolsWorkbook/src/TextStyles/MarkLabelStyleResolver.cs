/*
 * Builds the text style for a mark's label. The caller's style is wrapped in a nested view that
 * fills each missing property from the mark label, the field, the sheet pane, the worksheet, the
 * workbook and finally the theme. Resolve does nothing beyond a null check. Each property walks
 * its chain on every read and takes the first non-null value, so later edits to any of these
 * sources are seen by a returned style. The worksheet and mark are required, while the field may
 * be null, and its step is then skipped.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
  /// <summary>
  /// Resolves the label text style for a mark.
  /// </summary>
  internal class MarkLabelStyleResolver : IFormattedTextStyleResolver
  {
    private readonly Worksheet _worksheet;
    /// <summary>
    /// Optional. Unlike worksheet and mark, it is not passed through Guard.AgainstNull, and every
    /// chain reads it with ?. so a null field only drops that step.
    /// </summary>
    private readonly WorksheetField _field;
    private readonly Mark _mark;

    public MarkLabelStyleResolver(Worksheet worksheet, WorksheetField field, Mark mark)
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
      
      // Each call makes a new wrapper around the given style. All wrappers from this resolver
      // share its worksheet, field and mark.
      return new LiveTextStyle(_worksheet, _field, _mark, textStyle);
    }

    private class LiveTextStyle : IFormattedTextStyle
    {
      private readonly Worksheet _worksheet;

      private readonly WorksheetField _field;

      private IStyleTheme StyleThemeValues => _worksheet?.Workbook?.StyleThemeValues;

      private readonly IFormattedTextStyle _inner;

      private readonly Mark _mark;
      
      /// <summary>
      /// This constructor does no checks of its own. The worksheet and mark were checked by the
      /// outer constructor, and the style was checked by Resolve.
      /// </summary>
      public LiveTextStyle(Worksheet worksheet, WorksheetField field, Mark mark, IFormattedTextStyle inner)
      {
        _worksheet = worksheet;
        _field = field;
        _mark = mark;
        _inner = inner;
      }

      /// <summary>
      /// The order is: caller, mark label font, field pane default font, sheet pane font, sheet
      /// worksheet font, workbook worksheet font, workbook default font, theme mark label font. For
      /// example, if the caller, label and field give no family and the sheet pane font has one,
      /// the pane family is returned and later steps are never read.
      /// </summary>
      public string FontName => _inner.FontName ??
                                _mark.Label.Font.FontFamily ??
                                _field?.Formatting.Pane.DefaultFont.FontFamily ??
                                _worksheet.Formatting.Sheet.Pane.Font.FontFamily ??
                                _worksheet.Formatting.Sheet.Worksheet.Font.FontFamily ??
                                _worksheet.Workbook.Formatting.WorksheetFont.FontFamily ??
                                _worksheet.Workbook.Formatting.DefaultFont.FontFamily ??
                                StyleThemeValues?.MarkLabelFont.FontName;
                                
      /// <summary>
      /// Size, and likewise Bold, Italic and Underline below, follow the FontName order without the
      /// workbook DefaultFont step. Example: caller null, label null, field null and sheet pane
      /// size 10 gives 10.
      /// </summary>
      public int? FontSize => _inner.FontSize ??
                              _mark.Label.Font.FontSize ??
                              _field?.Formatting.Pane.DefaultFont.FontSize ??
                              _worksheet.Formatting.Sheet.Pane.Font.FontSize ??
                              _worksheet.Formatting.Sheet.Worksheet.Font.FontSize ??
                              _worksheet.Workbook.Formatting.WorksheetFont.FontSize ??
                              StyleThemeValues?.MarkLabelFont.FontSize;

      public bool? Bold => _inner.Bold ??
                           _mark.Label.Font.Bold ??
                           _field?.Formatting.Pane.DefaultFont.Bold ??
                           _worksheet.Formatting.Sheet.Pane.Font.Bold ??
                           _worksheet.Formatting.Sheet.Worksheet.Font.Bold ??
                           _worksheet.Workbook.Formatting.WorksheetFont.Bold ??
                           StyleThemeValues?.MarkLabelFont.Bold;

      public bool? Italic => _inner.Italic ??
                             _mark.Label.Font.Italic ??
                             _field?.Formatting.Pane.DefaultFont.Italic ??
                             _worksheet.Formatting.Sheet.Pane.Font.Italic ??
                             _worksheet.Formatting.Sheet.Worksheet.Font.Italic ??
                             _worksheet.Workbook.Formatting.WorksheetFont.Italic ??
                             StyleThemeValues?.MarkLabelFont.Italic;

      public bool? Underline => _inner.Underline ??
                                _mark.Label.Font.Underline ??
                                _field?.Formatting.Pane.DefaultFont.Underline ??
                                _worksheet.Formatting.Sheet.Pane.Font.Underline ??
                                _worksheet.Formatting.Sheet.Worksheet.Font.Underline ??
                                _worksheet.Workbook.Formatting.WorksheetFont.Underline ??
                                StyleThemeValues?.MarkLabelFont.Underline;

      /// <summary>
      /// Uses only horizontal alignment: the label's, then the field pane default, then the sheet
      /// pane, each converted by ToFontAlignment. The theme's mark label alignment comes last.
      /// </summary>
      public FontAlignment? Alignment => _inner.Alignment ??
                                         _mark.Label.Alignment.Horizontal.ToFontAlignment() ??
                                         _field?.Formatting.Pane.DefaultAlignment.Horizontal.ToFontAlignment() ??
                                         _worksheet.Formatting.Sheet.Pane.Alignment.Horizontal.ToFontAlignment() ??
                                         StyleThemeValues?.MarkLabelAlignment;

      /// <summary>
      /// Color keeps the full FontName order, including the workbook DefaultFont step.
      /// </summary>
      public Color? FontColor => _inner.FontColor ??
                                 _mark.Label.Font.Color ??
                                 _field?.Formatting.Pane.DefaultFont.Color ??
                                 _worksheet.Formatting.Sheet.Pane.Font.Color ??
                                 _worksheet.Formatting.Sheet.Worksheet.Font.Color ??
                                 _worksheet.Workbook.Formatting.WorksheetFont.Color ??
                                 _worksheet.Workbook.Formatting.DefaultFont.Color ??
                                 StyleThemeValues?.MarkLabelFont.Color;
    }
  }
}
