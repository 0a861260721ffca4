#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    using System.Drawing;

    using Seldavex.PowerTools.Workbook.Formatting;

    /// <summary>
    /// The private constructor means only this class can create instances, and it creates just the
    /// one held in Instance, so every caller of the theme reads the same shared objects.
    /// </summary>
    internal class Tableau10DefaultTheme : IStyleTheme
    {
        /// <summary>
        /// Every font below gets a family string, a point size, three false flags and a color; the
        /// 0x33, 0x55 and 0x66 colors have equal red, green and blue parts, so they are grays, and
        /// lower values are darker. Dashboard titles use 18 point in the darker 0x33 gray.
        /// </summary>
        private static readonly ThemeFontStyle _dashboardTitleFont = new ThemeFontStyle ("Tableau Book",
                                                                                         18,
                                                                                         false,
                                                                                         false,
                                                                                         false,
                                                                                         Color.FromArgb (0x33, 0x33, 0x33));
        /// <summary>
        /// Dashboard text, mark labels, mark text, the worksheet default and worksheet headers all
        /// share this 9-point, 0x66 gray setting, but each has its own field, so changing one
        /// leaves the others as they are.
        /// </summary>
        private static readonly ThemeFontStyle _dashboardTextFont = new ThemeFontStyle ("Tableau Book",
                                                                                        9,
                                                                                        false,
                                                                                        false,
                                                                                        false,
                                                                                        Color.FromArgb (0x66, 0x66, 0x66));
        private static readonly ThemeFontStyle _markLabelFont = new ThemeFontStyle ("Tableau Book",
                                                                                    9,
                                                                                    false,
                                                                                    false,
                                                                                    false,
                                                                                    Color.FromArgb (0x66, 0x66, 0x66));
        private static readonly ThemeFontStyle _markTextFont = new ThemeFontStyle ("Tableau Book",
                                                                                   9,
                                                                                   false,
                                                                                   false,
                                                                                   false,
                                                                                   Color.FromArgb (0x66, 0x66, 0x66));
        /// <summary>
        /// Annotation text and worksheet tooltips are 10 point, one step above the 9-point body
        /// fonts, and use the darker 0x33 gray.
        /// </summary>
        private static readonly ThemeFontStyle _annotationTextFont = new ThemeFontStyle ("Tableau Book",
                                                                                         10,
                                                                                         false,
                                                                                         false,
                                                                                         false,
                                                                                         Color.FromArgb (0x33, 0x33, 0x33));
        /// <summary>
        /// This font is returned by QuickFilterTitleFont, ParameterTitleFont, PageTitleFont and
        /// HighlighterTitleFont, so editing it changes all four; with nothing set at any formatting
        /// level, a parameter title or current page title resolves to 8 point, black, in this
        /// family.
        /// </summary>
        private static readonly ThemeFontStyle _quickFilterTitleFont = new ThemeFontStyle ("Tableau Medium",
                                                                                           8,
                                                                                           false,
                                                                                           false,
                                                                                           false,
                                                                                           Color.Black);
        private static readonly ThemeFontStyle _worksheetTooltipFont = new ThemeFontStyle ("Tableau Book",
                                                                                           10,
                                                                                           false,
                                                                                           false,
                                                                                           false,
                                                                                           Color.FromArgb (0x33, 0x33, 0x33));
        /// <summary>
        /// Worksheet titles are the largest worksheet font at 15 point; WorksheetTitleStyleResolver
        /// ends its FontSize chain here, so a title with no size set on the sheet title, sheet or
        /// workbook comes out at 15.
        /// </summary>
        private static readonly ThemeFontStyle _worksheetTitleFont = new ThemeFontStyle ("Tableau Light",
                                                                                         15,
                                                                                         false,
                                                                                         false,
                                                                                         false,
                                                                                         Color.FromArgb (0x33, 0x33, 0x33));
        private static readonly ThemeFontStyle _worksheetDefaultFont = new ThemeFontStyle ("Tableau Book",
                                                                                           9,
                                                                                           false,
                                                                                           false,
                                                                                           false,
                                                                                           Color.FromArgb (0x66, 0x66, 0x66));
        /// <summary>
        /// Legend titles use the same family and black color as the quick filter title, but at 9
        /// point instead of 8.
        /// </summary>
        private static readonly ThemeFontStyle _legendTitleFont = new ThemeFontStyle ("Tableau Medium",
                                                                                      9,
                                                                                      false,
                                                                                      false,
                                                                                      false,
                                                                                      Color.Black);
        /// <summary>
        /// Storyboard titles match the dashboard title's 18-point size and 0x33 gray but name a
        /// different family string.
        /// </summary>
        private static readonly ThemeFontStyle _storyboardTitleFont = new ThemeFontStyle ("Tableau Regular",
                                                                                          18,
                                                                                          false,
                                                                                          false,
                                                                                          false,
                                                                                          Color.FromArgb (0x33, 0x33, 0x33));
        /// <summary>
        /// Storyboard descriptions are 14 point in 0x55 gray, between the 0x33 and 0x66 shades used
        /// elsewhere.
        /// </summary>
        private static readonly ThemeFontStyle _storyboardDescriptionFont = new ThemeFontStyle ("Tableau Book",
                                                                                                14,
                                                                                                false,
                                                                                                false,
                                                                                                false,
                                                                                                Color.FromArgb (0x55, 0x55, 0x55));
        /// <summary>
        /// The only border in the theme: a solid line of width LineWidth._1 in 0xAC gray, lighter
        /// than any font color here.
        /// </summary>
        private static readonly ThemeBorderStyle _storyboardDescriptionBorder = new ThemeBorderStyle (LineStyle.Solid,
                                                                                                      LineWidth._1,
                                                                                                      Color.FromArgb (0xAC,
                                                                                                       0xAC,
                                                                                                       0xAC));
        /// <summary>
        /// Pane text is 9 point like the default worksheet font but in the darker 0x33 gray, while
        /// the header font below keeps 0x66.
        /// </summary>
        private static readonly ThemeFontStyle _worksheetPaneFont = new ThemeFontStyle ("Tableau Book",
                                                                                        9,
                                                                                        false,
                                                                                        false,
                                                                                        false,
                                                                                        Color.FromArgb (0x33, 0x33, 0x33));
        private static readonly ThemeFontStyle _worksheetHeaderFont = new ThemeFontStyle ("Tableau Book",
                                                                                          9,
                                                                                          false,
                                                                                          false,
                                                                                          false,
                                                                                          Color.FromArgb (0x66, 0x66, 0x66));

        /// <summary>
        /// The shared theme object; the properties read the static fields at call time, so the only
        /// per-instance state is the get-only alignment auto-properties.
        /// </summary>
        public static Tableau10DefaultTheme Instance = new Tableau10DefaultTheme();

        /// <summary>
        /// Private and empty: no code outside this class can build another theme, and nothing sets
        /// the get-only alignments, so they stay at the default FontAlignment.
        /// </summary>
        private Tableau10DefaultTheme()
        {
        }

        #region Dashboards
        public ThemeFontStyle DashboardTitleFont => _dashboardTitleFont;
        /// <summary>
        /// With no initializer, this returns the default FontAlignment value; the same holds for
        /// every other alignment written as a bare get-only auto-property.
        /// </summary>
        public FontAlignment DashboardTitleAlignment { get; }

        public ThemeFontStyle DashboardTextFont => _dashboardTextFont;
        public FontAlignment DashboardTextAlignment { get; }
        #endregion

        #region Worksheets

        public ThemeFontStyle MarkLabelFont => _markLabelFont;
        /// <summary>
        /// MarkLabelAlignment is set to Center once at construction, while MarkTextAlignment and
        /// AnnotationTextAlignment compute Center on each read; all three return Center.
        /// </summary>
        public FontAlignment MarkLabelAlignment { get; } = FontAlignment.Center;

        public ThemeFontStyle MarkTextFont => _markTextFont;
        public FontAlignment MarkTextAlignment => FontAlignment.Center;

        public ThemeFontStyle AnnotationTextFont => _annotationTextFont;
        public FontAlignment AnnotationTextAlignment => FontAlignment.Center;

        public ThemeFontStyle QuickFilterTitleFont => _quickFilterTitleFont;
        public FontAlignment QuickFilterTitleAlignment { get; }

        /// <summary>
        /// The tooltip font's alignment, WorksheetTooltipAlignment, is declared near the end of the
        /// class and returns the default FontAlignment.
        /// </summary>
        public ThemeFontStyle WorksheetTooltipFont => _worksheetTooltipFont;

        public ThemeFontStyle WorksheetTitleFont => _worksheetTitleFont;
        public FontAlignment WorksheetTitleAlignment { get; }

        public ThemeFontStyle WorksheetDefaultFont => _worksheetDefaultFont;

        public ThemeFontStyle LegendTitleFont => _legendTitleFont;
        public FontAlignment LegendTitleAlignment { get; }

        // from tableau 8.1 onwards
        public ThemeFontStyle ParameterTitleFont => QuickFilterTitleFont;

        /// <summary>
        /// Page titles reuse the quick filter title font, as parameter titles do above;
        /// WorksheetCurrentPageTitleStyleResolver reads this as the last step of its font chains.
        /// </summary>
        public ThemeFontStyle PageTitleFont => QuickFilterTitleFont;

        #endregion

        #region Storyboards

        public ThemeFontStyle StoryboardTitleFont => _storyboardTitleFont;
        public ThemeFontStyle StoryboardDescriptionFont => _storyboardDescriptionFont;
        public ThemeBorderStyle StoryboardDescriptionBorder => _storyboardDescriptionBorder;

        /// <summary>
        /// The description is centered, while StoryboardTitleAlignment returns the default
        /// FontAlignment; this instance gives no way to change either.
        /// </summary>
        public FontAlignment StoryboardDescriptionAlignment => FontAlignment.Center; // does not offer for configuration
        public FontAlignment StoryboardTitleAlignment { get; } // does not offer for configuration

        #endregion

        /// <summary>
        /// These four alignments have no initializer, so each returns the default FontAlignment;
        /// ParameterTitleAlignment and PageTitleAlignment are the theme fallbacks used by the
        /// parameter and current page title resolvers.
        /// </summary>
        public FontAlignment WorksheetDefaultAlignment { get; }
        public FontAlignment WorksheetTooltipAlignment { get; }
        public FontAlignment ParameterTitleAlignment { get; }
        public FontAlignment PageTitleAlignment { get; }
        /// <summary>
        /// Pane and header fonts come from their own fields, so they can differ from
        /// WorksheetDefaultFont even though both share its family and size.
        /// </summary>
        public ThemeFontStyle WorksheetPaneFont => _worksheetPaneFont;
        public ThemeFontStyle WorksheetHeaderFont => _worksheetHeaderFont;
        /// <summary>
        /// Reads the quick filter field directly rather than through QuickFilterTitleFont, which
        /// yields the same object that ParameterTitleFont and PageTitleFont return.
        /// </summary>
        public ThemeFontStyle HighlighterTitleFont => _quickFilterTitleFont;
        public FontAlignment HighlighterTitleAlignment { get; }
    }
}
