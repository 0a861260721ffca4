using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal static class WorksheetHideShowManager
    {
        /// <summary>
        /// No windows means the sheet counts as hidden; with several windows, one hidden window is
        /// enough.
        /// </summary>
        public static bool GetIsHidden(TableauProductVersion version, IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType> windowsFfsXmlSet)
        {
            // There is no window associated with the worksheet, which to be hidden
            if (windowsFfsXmlSet.IsNullOrEmpty()) return true;

            // Only one window is expected to be associated with a worksheet for the supported versions of Tableau
            return windowsFfsXmlSet.Any(windowFfsXml => windowFfsXml.Hidden.DefaultNonEmptyValue() == true);
        }

        public static void Hide(TableauProductVersion version, IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType> windowsFfsXmlSet)
        {
            // There is no window associated with the worksheet, which to be hidden          
            if (windowsFfsXmlSet.IsNullOrEmpty()) return;

            foreach (var windowFfsXml in windowsFfsXmlSet)
            {
                windowFfsXml.Hidden.SetAllOrCreateSingle(true);
            }
        }

        /// <summary>
        /// A sheet without a window gets a new one, reported through onWindowCreated, before
        /// clearing the hidden flag; workbook must not be null.
        /// </summary>
        public static void Unhide(TableauProductVersion version, IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType> windowsFfsXmlSet, string worksheetName, Physical.Workbook workbook, Action<Physical.Workbook.WindowsLocalType.WindowLocalType> onWindowCreated)
        {
            Guard.AgainstNull(workbook, nameof(workbook));

            if (windowsFfsXmlSet.IsNullOrEmpty())
            {
                var windowLocalType = workbook.AddWorksheetWindow(worksheetName);
                onWindowCreated?.Invoke(windowLocalType);

                windowsFfsXmlSet = new[] { windowLocalType };
            }

            foreach (var windowFfsXml in windowsFfsXmlSet)
            {
                // Clearing the flag, not setting false, is what marks a window as shown.
                windowFfsXml.Hidden.Clear();
            }
        }
    }
}
