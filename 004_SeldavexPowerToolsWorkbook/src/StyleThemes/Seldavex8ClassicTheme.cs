/*
 * Defines one fixed set of fonts, alignments and a storyboard description border for workbook
 * elements, offered through IStyleTheme by a single shared instance. Most fonts are Segoe UI in
 * black. Font and border objects are built once in fields, and the getters hand out those stored
 * objects, so repeated calls return the same reference. Several getters return another element's
 * font object instead of defining a new one. Alignments are get-only auto-properties, and most are
 * fixed to Center by initializers.
 */
using System.Drawing;
using System.Linq;

using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    internal class Seldavex8ClassicTheme : IStyleTheme
    {
        /// <summary>
        /// This is the shared instance, reached through Instance because the constructor is
        /// private. Static initializers run in text order, so this one runs before the static font
        /// fields below are set. The constructor must therefore not read those fields. The getters
        /// can read them, because they read the fields only when called.
        /// </summary>
        public static Seldavex8ClassicTheme Instance = new Seldavex8ClassicTheme();

        /// <summary>
        /// The arguments are name, size, bold, italic, underline and color, so this is Segoe UI at
        /// 18 with none of the three flags set, in black.
        /// </summary>
        private static ThemeFontStyle _dashboardTitleFont = new ThemeFontStyle("Segoe UI", 18, false, false, false, Color.Black);

        private static ThemeFontStyle _dashboardTextFont = new ThemeFontStyle("Segoe UI", 9, false, false, false, Color.Black);

        /// <summary>
        /// With three arguments, FromArgb takes red 31, green 119 and blue 180 and sets alpha to
        /// 255. Mark labels and mark text get separate objects that hold these equal values.
        /// </summary>
        private static ThemeFontStyle _markLabelFont = new ThemeFontStyle("Segoe UI", 9, false, false, false, Color.FromArgb(31, 119, 180));

        private static ThemeFontStyle _markTextFont = new ThemeFontStyle("Segoe UI", 9, false, false, false, Color.FromArgb(31, 119, 180));

        private static ThemeFontStyle _annotationTextFont = new ThemeFontStyle("Segoe UI", 9, false, false, false, Color.Black);

        /// <summary>
        /// The third argument, true, makes this bold. HighlighterTitleFont returns this same
        /// object.
        /// </summary>
        private static ThemeFontStyle _quickFilterTitleFont = new ThemeFontStyle("Segoe UI", 9, true, false, false, Color.Black);
        
        private static ThemeFontStyle _worksheetTooltipFont = new ThemeFontStyle("Segoe UI", 10, false, false, false, Color.Black);

        private static ThemeFontStyle _worksheetTitleFont = new ThemeFontStyle("Segoe UI", 11, false, false, false, Color.Black);

        private static ThemeFontStyle _worksheetDefaultFont = new ThemeFontStyle("Segoe UI", 9, false, false, false, Color.Black);

        /// <summary>
        /// This bold 9-point legend title object is also what ParameterTitleFont and PageTitleFont
        /// return.
        /// </summary>
        private static ThemeFontStyle _legendTitleFont = new ThemeFontStyle("Segoe UI", 9, true, false, false, Color.Black);

        /// <summary>
        /// Unlike its neighbors, this is an instance field, set when the constructor runs. That
        /// happens once, because the only call to the private constructor is the Instance
        /// initializer.
        /// </summary>
        private readonly ThemeFontStyle _storyboardTitleFont = new ThemeFontStyle("Arial", 20, false, false, false, Color.Black);
        private static readonly ThemeFontStyle _storyboardDescriptionFont = new ThemeFontStyle("Arial", 14, false, false, false, Color.FromArgb(85, 85, 85));

        /// <summary>
        /// With four arguments, FromArgb reads alpha first. Alpha 217 of 255 leaves the border
        /// about 85 percent opaque over red 251, green 242 and blue 226.
        /// </summary>
        private static readonly ThemeBorderStyle _storyboardDescriptionBorder = new ThemeBorderStyle(LineStyle.Solid, LineWidth._1, Color.FromArgb(217, 251, 242, 226));

        public FontAlignment DashboardTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment DashboardTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment QuickFilterTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment WorksheetTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment LegendTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment StoryboardDescriptionAlignment { get; } = FontAlignment.Center;
        public FontAlignment AnnotationTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment MarkTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment MarkLabelAlignment { get; } = FontAlignment.Center;
        public FontAlignment ParameterTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment PageTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment HighlighterTitleAlignment { get; } = FontAlignment.Center;
        private Seldavex8ClassicTheme()
        {
        }
        public ThemeFontStyle DashboardTitleFont { get { return _dashboardTitleFont; } }
        public ThemeFontStyle DashboardTextFont { get { return _dashboardTextFont; } }



        public ThemeFontStyle MarkLabelFont { get { return _markLabelFont; } }
        public ThemeFontStyle MarkTextFont { get { return _markTextFont; } }


        public ThemeFontStyle AnnotationTextFont { get { return _annotationTextFont; } }


        public ThemeFontStyle QuickFilterTitleFont { get { return _quickFilterTitleFont; } }


        public ThemeFontStyle WorksheetTooltipFont { get { return _worksheetTooltipFont; } }
        public ThemeFontStyle WorksheetTitleFont { get { return _worksheetTitleFont; } }


        public ThemeFontStyle WorksheetDefaultFont { get { return _worksheetDefaultFont; } }


        public ThemeFontStyle LegendTitleFont { get { return _legendTitleFont; } }


        public ThemeFontStyle StoryboardTitleFont { get { return _storyboardTitleFont; } }

        public ThemeFontStyle StoryboardDescriptionFont { get { return _storyboardDescriptionFont; } }

        public ThemeBorderStyle StoryboardDescriptionBorder { get { return _storyboardDescriptionBorder; } }


        /// <summary>
        /// These three properties have neither an initializer nor a setter, and the constructor is
        /// empty. They therefore keep FontAlignment's default enum value 0, unlike the Center
        /// alignments above.
        /// </summary>
        public FontAlignment StoryboardTitleAlignment { get; }
        public FontAlignment WorksheetDefaultAlignment { get; }
        public FontAlignment WorksheetTooltipAlignment { get; }

        // No special formatting specified in 8.3 Applications for Parameter titles beyond Legend Title
        public ThemeFontStyle ParameterTitleFont => LegendTitleFont;

        // No special formatting specified in 8.3 Applications for Page Control titles beyond Title (Legend)
        public ThemeFontStyle PageTitleFont => LegendTitleFont;

        // in 10.2 Seldavex Desktop
        // they call this out separately from labels

        // In spite of the statement in the documentation that pane and labels and headers are different,
        // in practice they all get the same values as the worksheet defaults, so just return the default fonts.

        public ThemeFontStyle WorksheetPaneFont => _worksheetDefaultFont;

        /// <summary>
        /// Panes and headers receive the worksheet default object itself: 9-point black Segoe UI,
        /// not bold.
        /// </summary>
        public ThemeFontStyle WorksheetHeaderFont => _worksheetDefaultFont;

        /// <summary>
        /// Highlighter titles reuse the bold quick filter title object, and
        /// HighlighterTitleAlignment is Center like that title's alignment.
        /// </summary>
        public ThemeFontStyle HighlighterTitleFont => _quickFilterTitleFont;
    }
}
