/*
 * Implements IBorder over the style-format rules of one or more dashboard zone elements, reading
 * and writing the border style, width and color. Each getter scans the zones in order and returns
 * the first value that converts to the property's type, or null if none does. Each setter
 * translates the value once and writes it to every zone through SetZoneStyleFormat, so zones that
 * disagreed before agree afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// defines the border of a dashboard zone
    /// </summary>
    public class ZoneStyleBorder : IBorder
    {
        private readonly IEnumerable<DashboardZone> _zoneFfsXmlSet;

        internal ZoneStyleBorder(IEnumerable<DashboardZone> zoneFfsXmlSet)
        {
            // A null or empty set is rejected at construction, so every setter has at least one
            // zone to write to.
            Guard.AgainstNullOrEmpty(zoneFfsXmlSet, nameof(zoneFfsXmlSet));
            // The sequence is kept as given and enumerated again on every property get and set.
            this._zoneFfsXmlSet = zoneFfsXmlSet;
        }

        /// <summary>
        /// the style of the border
        /// </summary>
        public LineStyle? Style
        {
            get
            {
                foreach (var zone in _zoneFfsXmlSet)
                {
                    foreach (var styleFormat in zone.GetZoneStyleFormats(StyleRuleFormatAttr.BorderStyle.GetSeldavexValue()))
                    {
                        // Values that do not parse as a LineStyle give no value and are skipped,
                        // so a bad entry does not hide a good one in a later format or zone.
                        var val = styleFormat.Value.DefaultParsableValue<LineStyle>();
                        if (val.HasValue) return val.Value;
                    }
                }

                return null;
            }
            set
            {
                var attr = StyleRuleFormatAttr.BorderStyle.GetSeldavexValue();
                // A null Style becomes a null attribute value, which is then handed to
                // SetZoneStyleFormat for each zone.
                var val = value.HasValue ? value.Value.GetSeldavexValue() : null;

                foreach (var zone in _zoneFfsXmlSet)
                {
                    zone.SetZoneStyleFormat(attr, val);

                }
            }
        }

        /// <summary>
        /// the width of the line
        /// </summary>
        public LineWidth? Width
        {
            get
            {
                foreach (var zone in _zoneFfsXmlSet)
                {
                    foreach (var styleFormat in zone.GetZoneStyleFormats(StyleRuleFormatAttr.BorderWidth.GetSeldavexValue()))
                    {
                        // Same skip-unparsable scan as Style, parsing into LineWidth instead.
                        var val = styleFormat.Value.DefaultParsableValue<LineWidth>();
                        if (val.HasValue) return val.Value;
                    }
                }

                return null;
            }
            set
            {
                var attr = StyleRuleFormatAttr.BorderWidth.GetSeldavexValue();
                // As with Style, null maps to a null attribute value for every zone.
                var val = value.HasValue ? value.Value.GetSeldavexValue() : null;

                foreach (var zone in _zoneFfsXmlSet)
                {
                    zone.SetZoneStyleFormat(attr, val);
                }
            }
        }

        /// <summary>
        /// the color of the line
        /// </summary>
        public Color? Color
        {
            get
            {
                foreach (var zone in _zoneFfsXmlSet)
                {
                    foreach (var styleFormat in zone.GetZoneStyleFormats(StyleRuleFormatAttr.BorderColor.GetSeldavexValue()))
                    {
                        // Unlike style and width, color checks every non-empty attribute value,
                        // not only the default one, and returns the first one the translator turns
                        // into a color.
                        foreach (var val in styleFormat.Value.NonEmptyAttributeValues())
                        {
                            var color = SeldavexColorTranslator.FromSeldavex(val);
                            if (color.HasValue) return color.Value;
                        };
                    }
                }

                return null;
            }
            set
            {
                var attr = StyleRuleFormatAttr.BorderColor.GetSeldavexValue();
                // ToSeldavex takes the nullable color directly, so the translator decides what
                // null becomes; no null check is made here.
                var val = SeldavexColorTranslator.ToSeldavex(value);

                foreach (var zone in _zoneFfsXmlSet)
                {
                    zone.SetZoneStyleFormat(attr, val);

                }
            }
        }
    }
}
