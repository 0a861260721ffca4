/*
 * Models a filter zone on a dashboard, together with the styled text of its title. The zone's raw
 * name is read as a worksheet name. Its raw param is read as a column reference and split into a
 * data source name and a bracketed field name. These three values locate the field and the
 * worksheet through the owning dashboard. The title text class chooses the zone element and the
 * zone-title attribute for style lookups, and falls back to the field caption.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardFilter : DashboardZone, IDashboardFilter
    {
        private readonly IDashboard _dashboard;

        public DashboardFilter(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
            // Kept so that GetField and GetWorksheet can search the owning dashboard.
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));

            // The lambda defers the caption lookup until the title is read, so the constructor
            // does not compute it.
            this.Title = new DashboardFilterFormattedText(
                new FormattedTextStringBasicRenderer(),
                this,
                () => this.FieldCaption(false));
        }

        public IFormattedText Title { get; }

        public string WorksheetName
        {
            get { return this.RawName; }
        }

        public string DataSourceName
        {
            get { return new ColumnReferenceString(this.RawParam).DataSourceName; }
        }

        public string FieldName
        {
            // The raw param is parsed again on every read, and the column name is wrapped in
            // square brackets, which is the form passed to the finder.
            get { return new ColumnReferenceString(this.RawParam).ColumnName.WrapWithSquareBrackets(); }
        }

        public IFieldWithInstance GetField()
        {
            return FieldWithInstanceFinder.FindFromDashboard(_dashboard, this.DataSourceName, this.FieldName, this.WorksheetName);
        }

        public IWorksheet GetWorksheet()
        {
            // If the dashboard has no worksheet collection, the result is null rather than an
            // exception.
            return _dashboard.Worksheets?.ByName(this.WorksheetName);
        }

        public override string ToString()
        {
            // Never returns null; a missing param gives an empty string.
            return this.RawParam ?? string.Empty;
        }
    }

    internal class DashboardFilterFormattedText : DashboardStyleFormattedText<IDashboardFilter>
    {
        public DashboardFilterFormattedText(
            IFormattedTextStringRenderer renderer,
            IDashboardFilter zone,
            Func<string> implicitDefaultText = null)
            : base(renderer, zone, implicitDefaultText)
        {
        }

        protected override StyleRuleElement StyleElement
        {
            get { return StyleRuleElement.Zone; }
        }

        protected override StyleRuleFormatAttr StyleAttribute
        {
            get { return StyleRuleFormatAttr.ZoneTitle; }
        }
    }
}
