/*
 * Internal callback taking the arguments for completed workbook changes.
 */
namespace Seldavex.PowerTools.Workbook
{
    internal delegate void WorkbookChangesCompletedEventHandler(WorkbookChangesCompletedEventArgs args);
}
