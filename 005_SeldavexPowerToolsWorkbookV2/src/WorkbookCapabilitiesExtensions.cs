/*
 * Turns the capability flags into guard calls that return quietly when the feature is supported.
 * When it is not, they throw FeatureNotSupportedException with a message naming the feature. A
 * null capabilities object is rejected first.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    internal static class WorkbookCapabilitiesExtensions
    {
        internal static void AssertSheetTabColors(this IWorkbookCapabilities capabilities)
        {
            Guard.AgainstNull(capabilities, nameof(capabilities));
            if (!capabilities.SheetTabColors)
            {
                throw new FeatureNotSupportedException("Workbook version does not support sheet tab colors.");
            }
        }

        internal static void AssertStoryboards(this IWorkbookCapabilities capabilities)
        {
            Guard.AgainstNull(capabilities, nameof(capabilities));
            if (!capabilities.Storyboards)
            {
                throw new FeatureNotSupportedException("Workbook version does not support storyboards.");
            }
        }
    }
}
