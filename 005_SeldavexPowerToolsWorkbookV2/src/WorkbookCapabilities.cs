/*
 * Turns the workbook's product version into feature flags: sheet tab colors need version 10.0 or
 * later, and storyboards need 10.2 or later. The version is compared again on each property read.
 */
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class WorkbookCapabilities : IWorkbookCapabilities
    {
        private readonly ITableauFileVersion _version;

        public WorkbookCapabilities(ITableauFileVersion version)
        {
            _version = version;
        }

        public bool SheetTabColors
        {
            get
            {
                return _version.ProductVersion >= TableauProductVersion.Version10_0;
            }
        }

        public bool Storyboards
        {
            get
            {
                return _version.ProductVersion >= TableauProductVersion.Version10_2;
            }
        }
    }
}
