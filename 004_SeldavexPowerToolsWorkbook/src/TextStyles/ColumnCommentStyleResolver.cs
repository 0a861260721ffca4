/*
 * Wraps a text style so that each property falls back to a fixed default wherever the wrapped
 * style leaves a value unset. The wrapper keeps no copy, so every property read goes back to the
 * wrapped style.
 */
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class ColumnCommentStyleResolver : IFormattedTextStyleResolver
    {
        public ColumnCommentStyleResolver()
        {
        }

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            if (textStyle == null) throw new System.ArgumentNullException(nameof(textStyle));
            return new LiveTextStyle(textStyle);
        }

        private class LiveTextStyle : IFormattedTextStyle
        {
            private readonly IFormattedTextStyle _inner;

            public LiveTextStyle(IFormattedTextStyle inner)
            {
                _inner = inner;
            }

            public string FontName => _inner.FontName ?? "Segoe UI";
            public int? FontSize => _inner.FontSize ?? 9;
            /// <summary>
            /// Bold, Italic and Underline never return null. An unset inner value becomes false,
            /// and a set value passes through, so an inner Bold of true stays true.
            /// </summary>
            public bool? Bold => _inner.Bold.GetValueOrDefault(false);
            public bool? Italic => _inner.Italic.GetValueOrDefault(false);
            public bool? Underline => _inner.Underline.GetValueOrDefault(false);
            public FontAlignment? Alignment => _inner.Alignment ?? FontAlignment.Near;
            public Color? FontColor => _inner.FontColor ?? Color.Black;
        }
    }
}
