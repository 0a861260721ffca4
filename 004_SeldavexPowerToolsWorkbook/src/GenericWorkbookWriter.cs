/*
 * A WorkbookWriter whose product version is supplied by the caller, while the build version passes
 * straight to the base constructor.
 */
using System.Xml.XPath;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal class GenericWorkbookWriter : WorkbookWriter
    {
        public GenericWorkbookWriter(TableauProductVersion productVersion, string buildVersion)
            : base(buildVersion)
        {
            ProductVersion = productVersion;
        }

        protected override TableauProductVersion ProductVersion { get; }
    }
}
