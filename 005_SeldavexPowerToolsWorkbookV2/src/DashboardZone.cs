/*
 * Base for dashboard zones. It wraps one or more raw zone elements that describe the same zone.
 * Each read takes the first non-empty or non-null value across those elements, while a Param write
 * goes to every element. Child zones are built through the factory from the same raw set.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using System.Linq;
    using Seldavex.PowerTools.Extensions;

    internal class DashboardZone : IDashboardZone
    {
        public DashboardZone(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
        {
            dashboard.AgainstNull(nameof(dashboard));
            zoneFactory.AgainstNull(nameof(zoneFactory));
            zoneFfsXmlSet.AgainstNullOrEmpty(nameof(zoneFfsXmlSet));

            this.Raw = zoneFfsXmlSet;
            this.Zones = new DashboardZoneCollection(zoneFactory, dashboard, zoneFfsXmlSet);
        }

        /// <summary>
        /// Elements whose Name is empty are skipped. The result is null when every element's Name
        /// is empty.
        /// </summary>
        public string RawName => this.Raw.Select(x => x.Name.DefaultNonEmptyValue()).FirstNonEmptyOrDefault();

        protected string RawParam
        {
            get => this.Raw.Select(x => x.Param.DefaultNonEmptyValue()).FirstNonEmptyOrDefault();
            set
            {
                foreach (var xz in this.Raw)
                {
                    if (value is null)
                    {
                        xz.Param.Clear();
                    }
                    else
                    {
                        xz.Param.SetAllOrCreateSingle(value);
                    }
                }
            }
        }

        public IEnumerable<Physical.DashboardZone> Raw { get; }

        public IDashboardZoneCollection Zones { get; }

        /// <summary>
        /// When no raw element has a Type, the zone counts as a worksheet zone. Otherwise the first
        /// Type that parses as a DashboardZoneType wins, and the result is null if none of them
        /// parse.
        /// </summary>
        public DashboardZoneType? ZoneType =>
            this.Raw.All(xz => !xz.Type.Any())
                ? DashboardZoneType.Worksheet
                : this.Raw.Select(g => g.Type.DefaultParsableValue<DashboardZoneType>()).FirstNonNull();

        public int? Height => this.Raw.Select(x => x.H.DefaultNonEmptyValue()).FirstNonNull();

        public int? Width => this.Raw.Select(x => x.W.DefaultNonEmptyValue()).FirstNonNull();

        public int? X => this.Raw.Select(x => x.X.DefaultNonEmptyValue()).FirstNonNull();

        public int? Y => this.Raw.Select(x => x.Y.DefaultNonEmptyValue()).FirstNonNull();

        public int? Id => this.Raw.Select(x => x.Id.DefaultNonEmptyValue()).FirstNonNull();

        public override string ToString()
        {
            // ZoneType is null only when some element has a Type that did not parse, so
            // FirstOrDefault finds that element and its raw Type text is shown.
            return this.ZoneType.HasValue
              ? EnumHelper.GetDisplayName(this.ZoneType.Value)
              : this.Raw.FirstOrDefault(xz => xz.Type.Any()).Type.DefaultNonEmptyValue();
        }
    }
}
