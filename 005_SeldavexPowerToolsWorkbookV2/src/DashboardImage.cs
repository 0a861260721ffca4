/*
 * Models an image zone whose file name is stored in the zone's raw param and whose link URL is
 * stored in the Url attribute of its underlying zone elements, of which there may be several.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardImage : DashboardZone, IDashboardImage
    {
        public DashboardImage(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet, IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
        }

        public string FileName
        {
            get
            {
                return this.RawParam;
            }
            set
            {
                this.RawParam = value;
            }
        }

        public string Url
        {
            get
            {
                // The first element whose URL has a non-null default value wins; if none has one,
                // the property returns null.
                foreach (var z in this.Raw)
                {
                    var url = z.Url.DefaultNonEmptyValue();

                    if (url != null)
                    {
                        return url;
                    }
                }

                return null;
            }
            set
            {
                foreach (var z in this.Raw)
                {
                    // Assigning null clears the URL on every element, while any other value is
                    // written to each element.
                    if (value == null)
                    {
                        z.Url.Clear();
                        continue;
                    }

                    z.Url.SetAllOrCreateSingle(value);
                }
            }
        }

        public override string ToString()
        {
            return this.FileName ?? string.Empty;
        }
    }
}
