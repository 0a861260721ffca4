/*
 * Wraps a text zone, exposing its formatted text, built from the zone's raw elements with a basic
 * string renderer, and a style rule format id.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using Seldavex.PowerTools.Workbook.Physical;

    internal class DashboardText : DashboardZone, IDashboardText
    {
        public DashboardText(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
            this.Text = new DashboardZoneFormattedText(zoneFfsXmlSet, new FormattedTextStringBasicRenderer());
        }

        public IFormattedText Text { get; }

        /// <summary>
        /// An Id of 7 gives "dash-text_7". With no Id the result is null.
        /// </summary>
        public string StyleRuleFormatId => this.Id is null ? null : $"dash-text_{this.Id}";

        public override string ToString() => this.Text.ToString();
    }
}
