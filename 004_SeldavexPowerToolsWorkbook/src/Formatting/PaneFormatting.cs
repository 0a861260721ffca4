using System.Collections.Generic;
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Format of worksheet pane.
    /// </summary>
    public sealed class PaneFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatColorOption _background;

        /// <summary>
        /// Font and alignment use the Cell element while background and border use Pane, so cell
        /// text and the pane area are styled as separate elements.
        /// </summary>
        internal PaneFormatting()
        {
            Font = new FontStyle(StyleRuleElement.Cell);

            _background = new StyleFormatColorOption(StyleRuleElement.Pane,
                StyleRuleFormatAttr.BackgroundColor);

            Alignment = new TextAlignment(StyleRuleElement.Cell);
            Border = new Border(StyleRuleElement.Pane);
            // Trend lines are formatted through the TrendLine element, not the pane's own element.
            TrendLines = new Line(StyleRuleElement.TrendLine);
        }

        /// <summary>
        /// Font of pane cells.
        /// </summary>
        public FontStyle Font { get; }
        /// <summary>
        /// Text alignment for pane cells.
        /// </summary>
        public TextAlignment Alignment { get; }
        /// <summary>
        /// Gridline and band formatting option group for panes.
        /// </summary>
        public Border Border { get; }
        /// <summary>
        /// Formatting group for trend lines.
        /// </summary>
        public Line TrendLines { get; }
        /// <summary>
        /// Background color for all cells in the pane.
        /// </summary>
        public Color? Background
        {
            get
            {
                return _background.Value;
            }
            set
            {
                _background.Value = value;
            }
        }

        /// <summary>
        /// Every option created in the constructor must appear here, or its setting is dropped when
        /// rules are collected.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return Font;
            yield return _background;
            yield return Alignment;
            yield return TrendLines;
            yield return Border;
        }
    }
}
