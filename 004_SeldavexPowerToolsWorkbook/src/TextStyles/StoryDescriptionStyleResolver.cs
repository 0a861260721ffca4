/*
 * Supplies the text style for a story description item placed on a storyboard. The constructor
 * accepts only items whose parent sheet is a Storyboard, and it keeps both the item and the
 * storyboard. Resolve wraps a caller's style in a LiveTextStyle whose properties take the caller's
 * value first, then the storyboard's description settings, then theme values. Each property is
 * recomputed on every read, so formatting changes made after resolving are still seen.
 */
using System;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class StoryDescriptionStyleResolver : IFormattedTextStyleResolver
    {
        private readonly Dashboards.StoryDescriptionItem _storyDescriptionItem;
        private readonly Storyboard _storyboard;

        public StoryDescriptionStyleResolver(Dashboards.StoryDescriptionItem storyDescriptionItem)
        {
            Guard.AgainstNull(storyDescriptionItem, nameof(storyDescriptionItem));

            // The pattern match both checks and captures the storyboard. Any other parent sheet,
            // including a null one, fails the match and throws ArgumentException before any field
            // is set.
            if (!(storyDescriptionItem.ParentSheet is Storyboard storyboard))
            {
                throw new ArgumentException("Item must be on a storyboard.", nameof(storyDescriptionItem));
            }

            _storyDescriptionItem = storyDescriptionItem;
            _storyboard = storyboard;
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            Guard.AgainstNull(textStyle, nameof(textStyle));
            return new LiveTextStyle(_storyDescriptionItem, textStyle, _storyboard);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly Storyboard _storyboard;
            private readonly IFormattedTextStyle _inner;
            private readonly Dashboards.StoryDescriptionItem _storyDescriptionItem;

            /// <summary>
            /// Reaches the theme through the item's ParentSheet as it is now, not through the
            /// stored storyboard. The two agree as long as the item stays on the storyboard it was
            /// built with.
            /// </summary>
            private IStyleTheme StyleThemeValues => _storyDescriptionItem?.ParentSheet?.Workbook?.StyleThemeValues;

            public LiveTextStyle(Dashboards.StoryDescriptionItem storyDescriptionItem, IFormattedTextStyle inner,
                Storyboard storyboard)
            {
                _storyboard = storyboard;
                _inner = inner;
                _storyDescriptionItem = storyDescriptionItem;
            }

            /// <summary>
            /// FontName and FontColor fall back to the workbook default font before the theme,
            /// while size, bold, italic and underline skip that step.
            /// </summary>
            public string FontName => _inner.FontName
                                      ?? _storyboard.Formatting.DescriptionFont.FontFamily
                                      ?? _storyboard.Workbook.Formatting.DefaultFont.FontFamily
                                      ?? StyleThemeValues?.StoryboardDescriptionFont.FontName;

            public int? FontSize => _inner.FontSize
                                    ?? _storyboard.Formatting.DescriptionFont.FontSize
                                    ?? StyleThemeValues?.StoryboardDescriptionFont.FontSize;

            public bool? Bold => _inner.Bold
                                 ?? _storyboard.Formatting.DescriptionFont.Bold
                                 ?? StyleThemeValues?.StoryboardDescriptionFont.Bold;

            public bool? Italic => _inner.Italic
                                   ?? _storyboard.Formatting.DescriptionFont.Italic
                                   ?? StyleThemeValues?.StoryboardDescriptionFont.Italic;

            public bool? Underline => _inner.Underline
                                      ?? _storyboard.Formatting.DescriptionFont.Underline
                                      ?? StyleThemeValues?.StoryboardDescriptionFont.Underline;

            /// <summary>
            /// The item's own horizontal alignment overrides the storyboard-wide description
            /// alignment. Either one is used only when the caller's style sets no alignment, and
            /// the theme comes last.
            /// </summary>
            public FontAlignment? Alignment => _inner.Alignment
                                               ?? _storyDescriptionItem.Alignment.Horizontal.ToFontAlignment()
                                               ?? _storyboard.Formatting.DescriptionAlignment.Horizontal
                                               .ToFontAlignment()
                                               ?? StyleThemeValues?.StoryboardDescriptionAlignment;

            public Color? FontColor => _inner.FontColor
                                       ?? _storyboard.Formatting.DescriptionFont.Color
                                       ?? _storyboard.Workbook.Formatting.DefaultFont.Color
                                       ?? StyleThemeValues?.StoryboardDescriptionFont.Color;
        }
    }
}
