/*
 * Models a highlighter zone on a dashboard. The raw name is read as a worksheet name and the raw
 * param as a column reference that yields a data source name and a bracketed field name. These
 * values find the field and the worksheet through the owning dashboard. Unlike the filter zone, it
 * carries no title.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;

    internal class DashboardHighlighter : DashboardZone, IDashboardHighlighter
    {
        private readonly IDashboard _dashboard;

        public DashboardHighlighter(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));
        }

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
            // Parsed anew from the raw param on each read.
            get { return new ColumnReferenceString(this.RawParam).ColumnName.WrapWithSquareBrackets(); }
        }

        public IFieldWithInstance GetField()
        {
            return FieldWithInstanceFinder.FindFromDashboard(_dashboard, this.DataSourceName, this.FieldName, this.WorksheetName);
        }

        public IWorksheet GetWorksheet()
        {
            // If the dashboard has no worksheet collection, this gives null.
            return _dashboard.Worksheets?.ByName(this.WorksheetName);
        }

        public override string ToString()
        {
            // A missing param gives an empty string.
            return this.RawParam ?? string.Empty;
        }
    }
}
