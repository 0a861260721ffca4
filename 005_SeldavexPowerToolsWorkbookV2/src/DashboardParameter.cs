/*
 * Models a parameter control zone on a dashboard. Its raw param is read as a column reference, and
 * the bracketed column name becomes the parameter name that is looked up in the parent workbook's
 * parameters.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardParameter : DashboardZone, IDashboardParameter
    {
        private readonly IDashboard _dashboard;

        public DashboardParameter(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));

            // Unlike the legend and filter titles, this title is built directly from the raw zone
            // elements, and it falls back to the parameter caption, which is read lazily.
            this.Title = new DashboardZoneFormattedText(
                zoneFfsXmlSet,
                new FormattedTextStringBasicRenderer(),
                () => this.ParameterCaption());
        }

        public IFormattedText Title { get; }

        public string ParameterName
        {
            get { return new ColumnReferenceString(this.RawParam).ColumnName.WrapWithSquareBrackets(); }
        }

        public IParameter GetParameter()
        {
            // A null anywhere in the chain returns null instead of throwing.
            return _dashboard?.ParentWorkbookFile?.Parameters?.ByName(this.ParameterName);
        }

        public override string ToString()
        {
            // A missing param gives an empty string.
            return this.RawParam ?? string.Empty;
        }
    }
}
