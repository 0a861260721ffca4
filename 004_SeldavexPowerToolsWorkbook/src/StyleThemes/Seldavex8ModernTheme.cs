/*
 * Provides a further fixed IStyleTheme in which almost every font is black Arial, mostly at 8
 * points, with larger sizes for titles. Segoe UI is kept only for tooltips. One shared instance
 * serves all callers, and the getters return the stored objects. Parameter, page, pane, header and
 * highlighter getters reuse existing font objects instead of defining their own. Seven alignments
 * are set to Center, and the rest hold the enum default.
 */
using System.Drawing;
using System.Linq;

using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    internal class Seldavex8ModernTheme : IStyleTheme
    {
        /// <summary>
        /// The static initializers run in text order, so this shared instance is created before the
        /// static fonts below are assigned. The constructor must leave those fields alone, but the
        /// getters read them only when called.
        /// </summary>
        public static Seldavex8ModernTheme Instance = new Seldavex8ModernTheme();

        /// <summary>
        /// This is Arial 18, not bold, in black. Its size matches the other two themes' dashboard
        /// titles, but unlike the Default theme's title it is not bold.
        /// </summary>
        private static ThemeFontStyle _dashboardTitleFont = new ThemeFontStyle("Arial", 18, false, false, false, Color.Black);

        private static ThemeFontStyle _dashboardTextFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        /// <summary>
        /// This is an instance field, set during the one constructor call that creates Instance.
        /// </summary>
        private readonly ThemeFontStyle _storyboardTitleFont = new ThemeFontStyle("Arial", 20, false, false, false, Color.Black);

        private static ThemeFontStyle _markLabelFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        private static ThemeFontStyle _markTextFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        private static ThemeFontStyle _annotationTextFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        /// <summary>
        /// This bold 8-point quick filter title is shared with HighlighterTitleFont.
        /// </summary>
        private static ThemeFontStyle _quickFilterTitleFont = new ThemeFontStyle("Arial", 8, true, false, false, Color.Black);

        /// <summary>
        /// This is the only Segoe UI font in this theme, at 10 points, and it holds the same values
        /// as the Classic theme's tooltip font.
        /// </summary>
        private static ThemeFontStyle _worksheetTooltipFont = new ThemeFontStyle("Segoe UI", 10, false, false, false, Color.Black);

        private static ThemeFontStyle _worksheetTitleFont = new ThemeFontStyle("Arial", 11, false, false, false, Color.Black);

        private static ThemeFontStyle _worksheetDefaultFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        /// <summary>
        /// This bold 8-point object is also what ParameterTitleFont and PageTitleFont return.
        /// </summary>
        private static ThemeFontStyle _legendTitleFont = new ThemeFontStyle("Arial", 8, true, false, false, Color.Black);

        /// <summary>
        /// The storyboard description font and border match the other two themes field for field.
        /// Here they are static readonly, unlike the other static fonts in this class.
        /// </summary>
        private static readonly ThemeFontStyle _storyboardDescriptionFont = new ThemeFontStyle("Arial", 14, false, false, false, Color.FromArgb(85, 85, 85));

        /// <summary>
        /// FromArgb takes alpha 217 first, which gives about 85 percent opacity, then red 251,
        /// green 242 and blue 226.
        /// </summary>
        private static readonly ThemeBorderStyle _storyboardDescriptionBorder = new ThemeBorderStyle(LineStyle.Solid, LineWidth._1, Color.FromArgb(217, 251, 242, 226));

        /// <summary>
        /// Only these seven alignments are initialized to Center. Each other alignment property has
        /// no initializer or setter and so holds enum value 0.
        /// </summary>
        public FontAlignment DashboardTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment DashboardTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment WorksheetTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment StoryboardDescriptionAlignment { get; } = FontAlignment.Center;
        public FontAlignment AnnotationTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment MarkTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment MarkLabelAlignment { get; } = FontAlignment.Center;
        private Seldavex8ModernTheme()
        {
        }
        public ThemeFontStyle DashboardTitleFont { get { return _dashboardTitleFont; } }
        public ThemeFontStyle DashboardTextFont { get { return _dashboardTextFont; } }



        public ThemeFontStyle MarkLabelFont { get { return _markLabelFont; } }
        public ThemeFontStyle MarkTextFont { get { return _markTextFont; } }


        public ThemeFontStyle AnnotationTextFont { get { return _annotationTextFont; } }


        public ThemeFontStyle QuickFilterTitleFont { get { return _quickFilterTitleFont; } }
        /// <summary>
        /// With no initializer, quick filter titles keep FontAlignment's default rather than
        /// Center.
        /// </summary>
        public FontAlignment QuickFilterTitleAlignment { get; }

        public ThemeFontStyle WorksheetTooltipFont { get { return _worksheetTooltipFont; } }
        public ThemeFontStyle WorksheetTitleFont { get { return _worksheetTitleFont; } }


        public ThemeFontStyle WorksheetDefaultFont { get { return _worksheetDefaultFont; } }


        public ThemeFontStyle LegendTitleFont { get { return _legendTitleFont; } }
        public FontAlignment LegendTitleAlignment { get; }


        public ThemeFontStyle StoryboardTitleFont { get { return _storyboardTitleFont; } }

        public ThemeFontStyle StoryboardDescriptionFont { get { return _storyboardDescriptionFont; } }

        public ThemeBorderStyle StoryboardDescriptionBorder { get { return _storyboardDescriptionBorder; } }


        /// <summary>
        /// These three also stay at the enum default, as they do in the other two themes.
        /// </summary>
        public FontAlignment StoryboardTitleAlignment { get; }
        public FontAlignment WorksheetDefaultAlignment { get; }
        public FontAlignment WorksheetTooltipAlignment { get; }

        // No special formatting specified in 8.3 Applications for Parameter titles beyond Legend Title
        public ThemeFontStyle ParameterTitleFont => LegendTitleFont;
        public FontAlignment ParameterTitleAlignment { get; }

        // No special formatting specified in 8.3 Applications for Page Control titles beyond Title (Legend)
        public ThemeFontStyle PageTitleFont => LegendTitleFont;
        public FontAlignment PageTitleAlignment { get; }

        // in 10.2 Seldavex Desktop
        // they call this out separately from labels

        // In spite of the statement in the documentation that pane and labels and headers are different,
        // in practice they all get the same values as the worksheet defaults, so just return the default fonts.

        public ThemeFontStyle WorksheetPaneFont => _worksheetDefaultFont;

        /// <summary>
        /// Panes and headers receive the worksheet default object itself: 8-point black Arial.
        /// </summary>
        public ThemeFontStyle WorksheetHeaderFont => _worksheetDefaultFont;

        public ThemeFontStyle HighlighterTitleFont => _quickFilterTitleFont;
        /// <summary>
        /// Highlighter titles take the quick filter font object, and this alignment also stays at
        /// the enum default.
        /// </summary>
        public FontAlignment HighlighterTitleAlignment { get; }
    }
}
