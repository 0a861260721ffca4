/*
 * Supplies the IStyleTheme fonts, alignments and storyboard description border for another theme
 * through a single shared instance. Dashboard and worksheet titles use bold Trebuchet MS, while
 * everything else uses Arial. Many fonts are an opaque gray with 85 in each channel. Getters
 * return the stored static readonly objects as they are, and parameter, page, pane, header and
 * highlighter getters reuse existing font objects. Only five alignments are set to Center; every
 * other alignment keeps the enum default.
 */
using System.Drawing;
using System.Linq;

using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.StyleThemes
{
    internal class Seldavex8DefaultTheme : IStyleTheme
    {
        /// <summary>
        /// This is the shared instance. It is initialized before the static font fields below
        /// because static initializers run in text order. The constructor must not read those
        /// fields, although the getters may, since they read them at call time.
        /// </summary>
        public static Seldavex8DefaultTheme Instance = new Seldavex8DefaultTheme();

        /// <summary>
        /// This is Trebuchet MS at 18 and bold, the third argument. FromArgb(85, 85, 85) gives red,
        /// green and blue of 85 with alpha 255.
        /// </summary>
        private static readonly ThemeFontStyle _dashboardTitleFont = new ThemeFontStyle("Trebuchet MS", 18, true, false, false, Color.FromArgb(85, 85, 85));

        private static readonly ThemeFontStyle _dashboardTextFont = new ThemeFontStyle("Arial", 9, false, false, false, Color.FromArgb(85, 85, 85));

        /// <summary>
        /// This is an instance field rather than static, filled during the single constructor call
        /// made for Instance.
        /// </summary>
        private readonly ThemeFontStyle _storyboardTitleFont = new ThemeFontStyle("Arial", 20, false, false, false, Color.FromArgb(85, 85, 85));

        /// <summary>
        /// Mark labels, mark text and annotations each hold their own 8-point black Arial object.
        /// The values are equal, but the references are not shared.
        /// </summary>
        private static readonly ThemeFontStyle _markLabelFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        private static readonly ThemeFontStyle _markTextFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        private static readonly ThemeFontStyle _annotationTextFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.Black);

        private static readonly ThemeFontStyle _quickFilterTitleFont = new ThemeFontStyle("Arial", 9, true, false, false, Color.FromArgb(85, 85, 85));

        private static readonly ThemeFontStyle _worksheetTooltipFont = new ThemeFontStyle("Arial", 10, false, false, false, Color.Black);

        /// <summary>
        /// Worksheet titles are bold Trebuchet MS at 12, one point larger than the 11 used by the
        /// Classic and Modern themes.
        /// </summary>
        private static readonly ThemeFontStyle _worksheetTitleFont = new ThemeFontStyle("Trebuchet MS", 12, true, false, false, Color.FromArgb(85, 85, 85));

        private static readonly ThemeFontStyle _worksheetDefaultFont = new ThemeFontStyle("Arial", 8, false, false, false, Color.FromArgb(85, 85, 85));

        private static readonly ThemeFontStyle _legendTitleFont = new ThemeFontStyle("Arial", 9, true, false, false, Color.FromArgb(85, 85, 85));

        private static readonly ThemeFontStyle _storyboardDescriptionFont = new ThemeFontStyle("Arial", 14, false, false, false, Color.FromArgb(85, 85, 85));

        /// <summary>
        /// This has the same values as the other two themes' borders: alpha 217 of 255, about 85
        /// percent opaque, over red 251, green 242 and blue 226.
        /// </summary>
        private static readonly ThemeBorderStyle _storyboardDescriptionBorder = new ThemeBorderStyle(LineStyle.Solid, LineWidth._1, Color.FromArgb(217, 251, 242, 226));
        /// <summary>
        /// Only these five alignments are initialized. Every other FontAlignment property in this
        /// class has neither an initializer nor a setter, so it stays at enum value 0.
        /// </summary>
        public FontAlignment DashboardTitleAlignment { get; } = FontAlignment.Center;
        public FontAlignment StoryboardDescriptionAlignment { get; } = FontAlignment.Center;
        public FontAlignment AnnotationTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment MarkTextAlignment { get; } = FontAlignment.Center;
        public FontAlignment MarkLabelAlignment { get; } = FontAlignment.Center;
        private Seldavex8DefaultTheme()
        {
        }
        public ThemeFontStyle DashboardTitleFont { get { return _dashboardTitleFont; } }
        public ThemeFontStyle DashboardTextFont { get { return _dashboardTextFont; } }
        /// <summary>
        /// This property sits beside its font but has no initializer. It keeps FontAlignment's
        /// default, whereas the Classic and Modern themes set Center here.
        /// </summary>
        public FontAlignment DashboardTextAlignment { get; }


        public ThemeFontStyle MarkLabelFont { get { return _markLabelFont; } }
        public ThemeFontStyle MarkTextFont { get { return _markTextFont; } }


        public ThemeFontStyle AnnotationTextFont { get { return _annotationTextFont; } }


        public ThemeFontStyle QuickFilterTitleFont { get { return _quickFilterTitleFont; } }
        public FontAlignment QuickFilterTitleAlignment { get; }

        public ThemeFontStyle WorksheetTooltipFont { get { return _worksheetTooltipFont; } }
        public ThemeFontStyle WorksheetTitleFont { get { return _worksheetTitleFont; } }
        public FontAlignment WorksheetTitleAlignment { get; }


        public ThemeFontStyle WorksheetDefaultFont { get { return _worksheetDefaultFont; } }


        public ThemeFontStyle LegendTitleFont { get { return _legendTitleFont; } }
        public FontAlignment LegendTitleAlignment { get; }


        public ThemeFontStyle StoryboardTitleFont { get { return _storyboardTitleFont; } }

        public ThemeFontStyle StoryboardDescriptionFont { get { return _storyboardDescriptionFont; } }

        public ThemeBorderStyle StoryboardDescriptionBorder { get { return _storyboardDescriptionBorder; } }


        public FontAlignment StoryboardTitleAlignment { get; }
        public FontAlignment WorksheetDefaultAlignment { get; }
        public FontAlignment WorksheetTooltipAlignment { get; }

        // No special formatting specified in 8.3 Applications for Parameter titles beyond Legend Title
        public ThemeFontStyle ParameterTitleFont => LegendTitleFont;
        /// <summary>
        /// Parameter titles share the legend title font object but keep the enum default alignment.
        /// </summary>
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
        /// Pane and header getters return the worksheet default object itself: 8-point Arial in
        /// gray, not bold.
        /// </summary>
        public ThemeFontStyle WorksheetHeaderFont => _worksheetDefaultFont;

        /// <summary>
        /// Highlighter titles share the bold 9-point quick filter title object.
        /// HighlighterTitleAlignment below stays at the enum default.
        /// </summary>
        public ThemeFontStyle HighlighterTitleFont => _quickFilterTitleFont;
        public FontAlignment HighlighterTitleAlignment { get; }
    }
}
