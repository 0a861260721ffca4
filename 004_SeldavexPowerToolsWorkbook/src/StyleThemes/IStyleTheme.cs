namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    /// <summary>The fonts and alignments a style theme gives the text of a workbook when nothing else sets them.</summary>
    internal interface IStyleTheme
    {
        ThemeFontStyle AnnotationTextFont { get; }
        FontAlignment AnnotationTextAlignment { get; }
        ThemeFontStyle DashboardTextFont { get; }
        FontAlignment DashboardTextAlignment { get; }
        ThemeFontStyle DashboardTitleFont { get; }
        FontAlignment DashboardTitleAlignment { get; }
        ThemeFontStyle HighlighterTitleFont { get; }
        FontAlignment HighlighterTitleAlignment { get; }
        ThemeFontStyle LegendTitleFont { get; }
        FontAlignment LegendTitleAlignment { get; }
        ThemeFontStyle MarkLabelFont { get; }
        FontAlignment MarkLabelAlignment { get; }
        ThemeFontStyle MarkTextFont { get; }
        FontAlignment MarkTextAlignment { get; }
        ThemeFontStyle PageTitleFont { get; }
        FontAlignment PageTitleAlignment { get; }
        ThemeFontStyle ParameterTitleFont { get; }
        FontAlignment ParameterTitleAlignment { get; }
        ThemeFontStyle QuickFilterTitleFont { get; }
        FontAlignment QuickFilterTitleAlignment { get; }
        ThemeFontStyle StoryboardDescriptionFont { get; }
        FontAlignment StoryboardDescriptionAlignment { get; }
        ThemeFontStyle StoryboardTitleFont { get; }
        ThemeFontStyle WorksheetDefaultFont { get; }
        FontAlignment WorksheetDefaultAlignment { get; }
        ThemeFontStyle WorksheetTitleFont { get; }
        FontAlignment WorksheetTitleAlignment { get; }
        ThemeFontStyle WorksheetTooltipFont { get; }
        FontAlignment WorksheetTooltipAlignment { get; }
    }
}
