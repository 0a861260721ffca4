/*
 * Models legend zones on a dashboard. An abstract base holds the shared reading: the raw name is
 * the worksheet name, and the raw param is a column reference giving a data source and a bracketed
 * field name. Three subclasses fix the legend type as color, shape or size. The legend title text
 * class uses that type to pick the style attribute for the title, pairs it with the
 * legend-title-text element, and falls back to the field caption. A legend type outside those
 * three throws when the title's style attribute is read.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class DashboardLegend : DashboardZone, IDashboardLegend
    {
        private readonly IDashboard _dashboard;

        public DashboardLegend(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
            // Kept for the field and worksheet lookups below.
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));

            // The title holds this legend so it can read Type later, and the lambda fetches the
            // caption only when the text is needed.
            this.Title = new DashboardLegendFormattedText(
                new FormattedTextStringBasicRenderer(),
                this,
                () => this.FieldCaption(false));
        }

        public IFormattedText Title { get; }

        /// <summary>
        /// Each subclass sets this value, and it determines which title style attribute is used.
        /// </summary>
        public abstract LegendType Type { get; }

        public string FieldName
        {
            // Parsed from the raw param on each read, with the column name wrapped in square
            // brackets.
            get { return new ColumnReferenceString(this.RawParam).ColumnName.WrapWithSquareBrackets(); }
        }

        public string DataSourceName
        {
            get { return new ColumnReferenceString(this.RawParam).DataSourceName; }
        }

        public string WorksheetName
        {
            get { return this.RawName; }
        }

        public IFieldWithInstance GetField()
        {
            // The lookup keys are the data source, the bracketed field name and the worksheet
            // name, all derived from the raw zone values.
            return FieldWithInstanceFinder.FindFromDashboard(_dashboard, this.DataSourceName, this.FieldName, this.WorksheetName);
        }

        public IWorksheet GetWorksheet()
        {
            // If the dashboard has no worksheet collection, the result is null.
            return _dashboard.Worksheets?.ByName(this.WorksheetName);
        }

        public override string ToString()
        {
            // A missing param gives an empty string.
            return this.RawParam ?? string.Empty;
        }
    }

    internal class DashboardLegendColor : DashboardLegend
    {
        public DashboardLegendColor(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet, IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
        }

        /// <summary>
        /// Fixed per subclass by an initializer, so it never changes after construction.
        /// </summary>
        public override LegendType Type { get; } = LegendType.Color;
    }

    internal class DashboardLegendShape : DashboardLegend
    {
        public DashboardLegendShape(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet, IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
        }

        public override LegendType Type { get; } = LegendType.Shape;
    }

    internal class DashboardLegendSize : DashboardLegend
    {
        public DashboardLegendSize(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet, IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
        }

        public override LegendType Type { get; } = LegendType.Size;
    }

    internal class DashboardLegendFormattedText : DashboardStyleFormattedText<IDashboardLegend>
    {
        private static readonly string _legendTitleTextElementName = StyleRuleElement.LegendTitleText.GetSeldavexValue();

        public DashboardLegendFormattedText(
            IFormattedTextStringRenderer renderer,
            IDashboardLegend zone,
            Func<string> implicitDefaultText = null)
            : base(renderer, zone, implicitDefaultText)
        {
        }

        protected override StyleRuleElement StyleElement
        {
            get { return StyleRuleElement.LegendTitleText; }
        }

        protected override StyleRuleFormatAttr StyleAttribute
        {
            get
            {
                // Each legend type maps to its own title attribute, so color, shape and size
                // titles are styled separately.
                switch (this.Zone.Type)
                {
                    case LegendType.Color:
                        return StyleRuleFormatAttr.LegendColorTitle;
                    case LegendType.Shape:
                        return StyleRuleFormatAttr.LegendShapeTitle;
                    case LegendType.Size:
                        return StyleRuleFormatAttr.LegendSizeTitle;
                    default:
                        // The message includes the offending type to make unsupported legends easy
                        // to identify.
                        throw new InvalidOperationException("Zone type is not supported. Legend zone type: LegendType." + this.Zone.Type.ToString());
                }
            }
        }
    }
}
