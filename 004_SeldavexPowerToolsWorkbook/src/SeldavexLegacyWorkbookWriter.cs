/*
 * A workbook writer pinned to the minimum supported product version, both in the base constructor
 * and in the ProductVersion override.
 */
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal class SeldavexLegacyWorkbookWriter : GenericWorkbookWriter
    {
        public SeldavexLegacyWorkbookWriter(string buildVersion) : base(SeldavexProductVersionHelper.Minimum, buildVersion)
        {
        }

        protected override TableauProductVersion ProductVersion => SeldavexProductVersionHelper.Minimum;
    }
}
