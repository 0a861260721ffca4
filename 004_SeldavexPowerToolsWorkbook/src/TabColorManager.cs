using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WindowLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Reads and writes a sheet's tab colour, which the file keeps as the "tab-color" of the sheet's window.
    /// Color.Empty means no colour.
    /// </summary>
    internal static class TabColorManager
    {
        public static Color GetTabColor(IEnumerable<WindowLocalType> windowFfsXmlSet)
        {
            var value = (windowFfsXmlSet ?? Enumerable.Empty<WindowLocalType>())
                .Select(w => w.TabColor.DefaultNonEmptyValue())
                .FirstOrDefault(v => v != null);
            return value == null ? Color.Empty : SeldavexColorTranslator.FromSeldavex(value) ?? Color.Empty;
        }

        public static void SetTabColor(ISheet sheet, IEnumerable<WindowLocalType> windowFfsXmlSet, Color color, Action<IEnumerable<WindowLocalType>> onWindowsCreated)
        {
            Guard.AgainstNull(sheet, nameof(sheet));
            SetTabColor(sheet.Workbook.XFile.Workbook, sheet.Name, sheet.SheetType, windowFfsXmlSet, color, onWindowsCreated);
        }

        /// <summary>Sets the colour on every variant of the window, first creating the window when the sheet has none.</summary>
        public static void SetTabColor(Physical.Workbook workbook, string sheetName, SheetType sheetType, IEnumerable<WindowLocalType> windowFfsXmlSet, Color color, Action<IEnumerable<WindowLocalType>> onWindowsCreated)
        {
            Guard.AgainstNull(workbook, nameof(workbook));
            var windows = (windowFfsXmlSet ?? Enumerable.Empty<WindowLocalType>()).ToList();
            if (windows.Count == 0)
            {
                if (color.IsEmpty)
                {
                    return;
                }

                windows.Add(sheetType == SheetType.Worksheet
                    ? workbook.AddWorksheetWindow(sheetName)
                    : workbook.AddDashboardWindow(sheetName));
                onWindowsCreated?.Invoke(windows);
            }

            foreach (var window in windows)
            {
                if (color.IsEmpty)
                {
                    window.TabColor.Clear();
                }
                else
                {
                    window.TabColor.SetAllOrCreateSingle(color.ToSeldavex());
                }
            }
        }
    }
}
