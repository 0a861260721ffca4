using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Formatting for a reference line or reference band in workbook.
    /// </summary>
    public sealed class ReferenceLineFormatting : IStyleFormatProviderGroup
    {
        private readonly StyleFormatColorOption _fillAbove;
        private readonly StyleFormatColorOption _fillBelow;
        private readonly StyleFormatColorOption _bandColor;
        private readonly StyleFormatBooleanOption _bandReversePalette;
        private readonly StyleFormatColorOption _shading;

        /// <summary>
        /// Builds formatting for a whole scope such as rows; Id stays null for instances made this
        /// way.
        /// </summary>
        internal ReferenceLineFormatting(StyleRuleFormatScope formatScope)
        {
            LabelFont = new FontStyle(StyleRuleElement.RefLine, formatScope);

            // Lines and label alignment pass the None data class explicitly so the rules are not
            // tied to a total or subtotal class.
            Line = new Line(StyleRuleElement.RefLine, formatScope, StyleRuleFormatDataClass.None);

            _fillAbove = new StyleFormatColorOption(StyleRuleElement.RefLine, formatScope,
                StyleRuleFormatAttr.FillAbove);

            _fillBelow = new StyleFormatColorOption(StyleRuleElement.RefLine, formatScope,
                StyleRuleFormatAttr.FillBelow);

            // Band options use the RefBand element while line, label and fill-above/below options
            // use RefLine.
            BandLine = new Line(StyleRuleElement.RefBand, formatScope, StyleRuleFormatDataClass.None);

            _bandColor = new StyleFormatColorOption(StyleRuleElement.RefBand, formatScope,
                StyleRuleFormatAttr.FillColor);

            _bandReversePalette = new StyleFormatBooleanOption(StyleRuleElement.RefBand, formatScope,
                StyleRuleFormatAttr.ReversePalette);

            LabelAlignment = new TextAlignment(StyleRuleElement.RefLine, formatScope, StyleRuleFormatDataClass.None);

            // Band shading writes BackgroundColor on RefBand, separate from the band FillColor set
            // through BandColor.
            _shading = new StyleFormatColorOption(StyleRuleElement.RefBand, formatScope,
                StyleRuleFormatAttr.BackgroundColor);
        }

        /// <summary>
        /// Builds formatting for one reference line identified by id; every option is keyed to that
        /// id instead of a scope.
        /// </summary>
        internal ReferenceLineFormatting(string id)
        {
            LabelFont = new FontStyle(StyleRuleElement.RefLine, id);

            Line = new Line(StyleRuleElement.RefLine, id);
            
            _fillAbove = new StyleFormatColorOption(StyleRuleElement.RefLine, id, StyleRuleFormatAttr.FillAbove);

            _fillBelow = new StyleFormatColorOption(StyleRuleElement.RefLine, id, StyleRuleFormatAttr.FillBelow);

            BandLine = new Line(StyleRuleElement.RefBand, id);

            _bandColor = new StyleFormatColorOption(StyleRuleElement.RefBand, id, StyleRuleFormatAttr.FillColor);

            _bandReversePalette = new StyleFormatBooleanOption(StyleRuleElement.RefBand, id,
                StyleRuleFormatAttr.ReversePalette);

            LabelAlignment = new TextAlignment(StyleRuleElement.RefLine, id);

            _shading = new StyleFormatColorOption(StyleRuleElement.RefBand, id,
                StyleRuleFormatAttr.BackgroundColor);

            // Id is stored only here, so only per-line instances carry an Id.
            Id = id;
        }

        /// <summary>
        /// Font for reference line label.
        /// </summary>
        public FontStyle LabelFont { get; }
        /// <summary>
        /// Format for reference lines.
        /// </summary>
        public Line Line { get; }
        /// <summary>
        /// Fill color above reference line.
        /// </summary>
        public Color? FillAbove
        {
            get
            {
                return _fillAbove.Value;
            }
            set
            {
                _fillAbove.Value = value;
            }
        }
        /// <summary>
        /// Fill color below reference line.
        /// </summary>
        public Color? FillBelow
        {
            get
            {
                return _fillBelow.Value;
            }
            set
            {
                _fillBelow.Value = value;
            }
        }
        /// <summary>
        /// Format for reference band lines.
        /// </summary>
        public Line BandLine { get; }
        /// <summary>
        /// Fill color of reference band.
        /// </summary>
        public Color? BandColor
        {
            get
            {
                return _bandColor.Value;
            }
            set
            {
                _bandColor.Value = value;
            }
        }
        /// <summary>
        /// Whether to apply reverse palette to reference band fill color.
        /// </summary>
        public bool? BandReversePalette
        {
            get
            {
                return _bandReversePalette.Value;
            }
            set
            {
                _bandReversePalette.Value = value;
            }
        }
        /// <summary>
        /// Alignment of reference line label.
        /// </summary>
        public TextAlignment LabelAlignment { get; }
        /// <summary>
        /// Shading color of reference band.
        /// </summary>
        public Color? Shading
        {
            get
            {
                return _shading.Value;
            }
            set
            {
                _shading.Value = value;
            }
        }

        /// <summary>
        /// Line header tuple ID for custom reference line formatting (does not apply to row or column report or sheet format).
        /// </summary>
        public string? Id { get; }


        /// <summary>
        /// All nine options must be yielded here, or their values are never emitted as style rules.
        /// </summary>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            yield return LabelFont;
            yield return Line;
            yield return _fillAbove;
            yield return _fillBelow;
            yield return BandLine;
            yield return _bandColor;
            yield return _bandReversePalette;
            yield return LabelAlignment;
            yield return _shading;
        }
    }

    /// <summary>
    /// A collection of reference line and band formats.
    /// </summary>
    public class ReferenceLineFormattingCollection : List<ReferenceLineFormatting>, IStyleFormatProviderGroup
    {
        /// <summary>
        /// Flattens the providers of every contained format in list order; an empty collection
        /// yields none.
        /// </summary>
        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // The cast is needed because each item implements the group interface explicitly.
            return this.SelectMany(x => ((IStyleFormatProviderGroup)x).GetStyleFormatProviders());
        }
    }
}
