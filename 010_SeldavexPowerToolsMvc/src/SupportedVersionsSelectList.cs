/*
 * A select list over the product-version enum. The base class also receives every value below the
 * version helper's minimum or above its latest, gathered by GetUnsupportedProductVersions.
 */
using System;
using System.Linq;

using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Mvc
{
    public class SupportedVersionsSelectList : EnumSelectList
    {
        public SupportedVersionsSelectList() : base(typeof(TableauProductVersion), GetUnsupportedProductVersions())
        {

        }

        private static Enum[] GetUnsupportedProductVersions()
        {
            return Enum.GetValues(typeof(TableauProductVersion))
                .Cast<TableauProductVersion>()
                .Where(x => x < SeldavexProductVersionHelper.Minimum || x > SeldavexProductVersionHelper.Latest)
                .Cast<Enum>().ToArray();
        }
    }
}
