/*
 * Supplies the title text style for a storyboard. Resolve wraps a caller's style in a
 * LiveTextStyle that works through each property in order: the caller's value, the storyboard's
 * title font, the workbook's storyboard title font, then theme values named for dashboard titles.
 * Properties are expression bodies, so the lookup runs again on each read and reflects current
 * formatting.
 */
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class StoryboardTitleStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Storyboard _storyboard;

        public StoryboardTitleStyleResolver(Storyboard storyboard)
        {
            _storyboard = Guard.AgainstNull(storyboard, nameof(storyboard));
        }

        /// <summary>
        /// Builds a fresh wrapper around the given style on each call; the resolver itself keeps
        /// only the storyboard.
        /// </summary>
        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new LiveTextStyle(_storyboard, textStyle);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Storyboard _storyboard;
            private readonly IFormattedTextStyle _inner;

            /// <summary>
            /// Null when the storyboard, its workbook or the theme values are null, which makes the
            /// last step of each chain yield null.
            /// </summary>
            private IStyleTheme StyleThemeValues => _storyboard?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Storyboard storyboard, IFormattedTextStyle inner)
            {
                _storyboard = storyboard;
                _inner = inner;
            }

            /// <summary>
            /// Only FontName and FontColor insert the workbook default font between the workbook's
            /// storyboard title font and the theme. Example: if only the workbook default font and
            /// the theme name a family, the default font's family wins and the theme name is never
            /// read.
            /// </summary>
            public string FontName => _inner.FontName
                                      ?? _storyboard.Formatting.TitleFont.FontFamily
                                      ?? _storyboard.Workbook.Formatting.StoryboardTitleFont.FontFamily
                                      ?? _storyboard.Workbook.Formatting.DefaultFont.FontFamily
                                      ?? StyleThemeValues?.DashboardTitleFont.FontName;

            public int? FontSize => _inner.FontSize
                                      ?? _storyboard.Formatting.TitleFont.FontSize
                                      ?? _storyboard.Workbook.Formatting.StoryboardTitleFont.FontSize
                                      ?? StyleThemeValues?.DashboardTitleFont.FontSize;

            public bool? Bold => _inner.Bold
                                      ?? _storyboard.Formatting.TitleFont.Bold
                                      ?? _storyboard.Workbook.Formatting.StoryboardTitleFont.Bold
                                      ?? StyleThemeValues?.DashboardTitleFont.Bold;

            public bool? Italic => _inner.Italic
                                      ?? _storyboard.Formatting.TitleFont.Italic
                                      ?? _storyboard.Workbook.Formatting.StoryboardTitleFont.Italic
                                      ?? StyleThemeValues?.DashboardTitleFont.Italic;

            public bool? Underline => _inner.Underline
                                      ?? _storyboard.Formatting.TitleFont.Underline
                                      ?? _storyboard.Workbook.Formatting.StoryboardTitleFont.Underline
                                      ?? StyleThemeValues?.DashboardTitleFont.Underline;

            /// <summary>
            /// Alignment skips the workbook level entirely. Only the storyboard's title alignment,
            /// converted by ToFontAlignment, sits between the caller and the theme.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment
                                               ?? _storyboard.Formatting.TitleAlignment.ToFontAlignment()
                                               ?? StyleThemeValues?.DashboardTitleAlignment;

            public Color? FontColor => _inner.FontColor
                                       ?? _storyboard.Formatting.TitleFont.Color
                                       ?? _storyboard.Workbook.Formatting.StoryboardTitleFont.Color
                                       ?? _storyboard.Workbook.Formatting.DefaultFont.Color
                                       ?? StyleThemeValues?.DashboardTitleFont.Color;
        }
    }
}
