using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// The dashboard formatting.
    /// </summary>
    public sealed class DashboardFormatting
    {
        /// <summary>
        /// The dashboard XML set.
        /// </summary>
        private IEnumerable<DashboardLocalType> _ffsXmlSet;

        /// <summary>
        /// The background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _background;

        /// <summary>
        /// The title alignment format provider.
        /// </summary>
        private readonly StyleFormatEnumOption<HorizontalTextAlignment> _titleAlignment;

        /// <summary>
        /// The title background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _titleBackground;

        /// <summary>
        /// The subtitle background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _subtitleBackground;

        /// <summary>
        /// The default text background format provider.
        /// </summary>
        private readonly StyleFormatColorOption _defaultTextBackground;

        /// <summary>
        /// Initializes an instance of the <see cref="DashboardFormatting"/> class.
        /// </summary>
        internal DashboardFormatting(Dashboard dashboard)
        {
            // The dashboard must not be null, because its XML set is read straight away and loaded
            // from.
            Guard.AgainstNull(dashboard, nameof(dashboard));
            // The cast assumes the dashboard implements the wrapper interface; if it does not, the
            // cast throws.
            _ffsXmlSet = ((IFfsXmlWrapper<DashboardLocalType>)dashboard).FfsXmlSet;

            // The dashboard background uses the table element, not a dashboard-specific one.
            _background = new StyleFormatColorOption(
                StyleRuleElement.Table,
                StyleRuleFormatAttr.BackgroundColor);

            Parameters = new ParameterFormatting();

            TitleFont = new FontStyle(StyleRuleElement.DashTitle);

            _titleAlignment = new StyleFormatEnumOption<HorizontalTextAlignment>(
                StyleRuleElement.DashTitle,
                StyleRuleFormatAttr.TextAlign);

            _titleBackground = new StyleFormatColorOption(
                StyleRuleElement.DashTitle,
                StyleRuleFormatAttr.BackgroundColor);

            TitleBorder = new Border(StyleRuleElement.DashTitle);

            SubtitleFont = new FontStyle(StyleRuleElement.DashSubtitle);

            _subtitleBackground = new StyleFormatColorOption(
                StyleRuleElement.DashSubtitle,
                StyleRuleFormatAttr.BackgroundColor);

            DefaultTextFont = new FontStyle(StyleRuleElement.DashText);

            DefaultTextAlignment = new TextAlignment(StyleRuleElement.DashText);

            _defaultTextBackground = new StyleFormatColorOption(
                StyleRuleElement.DashText,
                StyleRuleFormatAttr.BackgroundColor);

            DefaultTextBorder = new Border(StyleRuleElement.DashText);

            // Styles from every dashboard XML node are merged into one sequence before loading.
            var dashboardStyles = _ffsXmlSet.SelectMany(x => x.Style);

            // When no style is present, loading is skipped and every option keeps its initial
            // value.
            if (!dashboardStyles.IsNullOrEmpty())
            {
                // All options, including the parameter ones, must be created above before this
                // loop runs, or they would stay unloaded.
                foreach (var provider in GetFormatProviders())
                {
                    provider.Load(dashboardStyles);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public Color? Background
        {
            get { return _background.Value; }
            set { _background.Value = value; }
        }

        /// <summary>
        /// Gets the parameter formatting.
        /// </summary>
        public ParameterFormatting Parameters { get; }

        /// <summary>
        /// Gets the title font.
        /// </summary>
        public FontStyle TitleFont { get; }

        /// <summary>
        /// Gets or sets the title alignment.
        /// </summary>
        public HorizontalTextAlignment? TitleAlignment
        {
            get { return _titleAlignment.Value; }
            set { _titleAlignment.Value = value; }
        }

        /// <summary>
        /// Gets or sets the title background color.
        /// </summary>
        public Color? TitleBackground
        {
            get { return _titleBackground.Value; }
            set { _titleBackground.Value = value; }
        }

        /// <summary>
        /// Gets the title border.
        /// </summary>
        public Border TitleBorder { get; }

        /// <summary>
        /// Gets the subtitle font.
        /// </summary>
        public FontStyle SubtitleFont { get; }

        /// <summary>
        /// Gets or sets the subtitle background color.
        /// </summary>
        public Color? SubtitleBackground
        {
            get { return _subtitleBackground.Value; }
            set { _subtitleBackground.Value = value; }
        }

        /// <summary>
        /// Gets the default text font.
        /// </summary>
        public FontStyle DefaultTextFont { get; }

        /// <summary>
        /// Gets the default text alignment.
        /// </summary>
        public TextAlignment DefaultTextAlignment { get; }

        /// <summary>
        /// Gets or sets the default text background color.
        /// </summary>
        public Color? DefaultTextBackground
        {
            get { return _defaultTextBackground.Value; }
            set { _defaultTextBackground.Value = value; }
        }

        /// <summary>
        /// Gets the default text border.
        /// </summary>
        public Border DefaultTextBorder { get; }


        /// <summary>
        /// This list is the single set used for both loading and saving, so an option left out is
        /// neither read nor written.
        /// </summary>
        private IEnumerable<StyleFormatProvider> GetFormatProviders()
        {
            StyleFormatProvider[] providers =
            {
                _background,
                TitleFont,
                _titleAlignment,
                _titleBackground,
                TitleBorder,
                SubtitleFont,
                _subtitleBackground,
                DefaultTextFont,
                DefaultTextAlignment,
                _defaultTextBackground,
                DefaultTextBorder
            };
            IStyleFormatProviderGroup[] groups = { Parameters };

            return providers.Concat(groups.SelectMany(x => x.GetStyleFormatProviders()));
        }
        /// <summary>
        /// Writes the current value of every provider back to the dashboard XML set; the list is
        /// built once so all providers are written in one call.
        /// </summary>
        internal void Save()
        {
            StyleSaving.SetStyles<DashboardLocalType, StylesheetStyle>(GetFormatProviders().ToList(), _ffsXmlSet);
        }
    }
}
