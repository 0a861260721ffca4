/*
 * Event data that carries the TableauFile whose changes have finished; File is checked against
 * null.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class WorkbookChangesCompletedEventArgs : EventArgs
    {
        public WorkbookChangesCompletedEventArgs(TableauFile file)
        {
            File = Guard.AgainstNull(file, nameof(file));
        }

        public TableauFile File { get; }
    }
}
