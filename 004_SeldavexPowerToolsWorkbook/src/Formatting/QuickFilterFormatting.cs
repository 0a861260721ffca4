using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.Formatting;

/// <summary>
/// Formatting for Tableau worksheet Quick Filter.
/// </summary>
public sealed class QuickFilterFormatting : IStyleFormatProviderGroup
{
    private readonly StyleFormatEnumOption<HorizontalTextAlignment> _titleAlignment;

    /// <summary>
    /// Quick filters expose only fonts and title alignment, with no background or border options.
    /// </summary>
    internal QuickFilterFormatting()
    {
        BodyFont = new FontStyle(StyleRuleElement.QuickFilter);
        TitleFont = new FontStyle(StyleRuleElement.QuickFilterTitle);
        // Title alignment writes the TextAlign attribute on the QuickFilterTitle element, the same
        // element as the title font.
        _titleAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(StyleRuleElement.QuickFilterTitle, StyleRuleFormatAttr.TextAlign);
    }

    /// <summary>
    /// Font of Quick Filter values.
    /// </summary>
    public FontStyle BodyFont { get; }

    /// <summary>
    /// Font of Quick Filter name.
    /// </summary>
    public FontStyle TitleFont { get; }

    /// <summary>
    /// Alignment of Quick Filter name.
    /// </summary>
    public HorizontalTextAlignment? TitleAlignment
    {
        get
        {
            return _titleAlignment.Value;
        }
        set
        {
            _titleAlignment.Value = value;
        }
    }

    /// <summary>
    /// Each new option added to this class must also be yielded here to take effect.
    /// </summary>
    IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
    {
        yield return BodyFont;
        yield return TitleFont;
        yield return _titleAlignment;
    }
}
