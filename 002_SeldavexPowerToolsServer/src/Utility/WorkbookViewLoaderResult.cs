/*
 * Holds the workbooks whose views loaded and those that failed. Each input sequence is copied into
 * its own list at construction, and a null sequence becomes an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Utility
{
    internal class WorkbookViewLoaderResult<TWorkbook> : IWorkbookViewLoaderResult<TWorkbook>
    {
        public IList<TWorkbook> PopulatedWorkbooks { get; }

        public IList<TWorkbook> FailedWorkbooks { get; }

        internal WorkbookViewLoaderResult(IEnumerable<TWorkbook> populatedWorkbooks, IEnumerable<TWorkbook> failedWorkbooks)
        {
            PopulatedWorkbooks = (populatedWorkbooks ?? Enumerable.Empty<TWorkbook>()).ToList();
            FailedWorkbooks = (failedWorkbooks ?? Enumerable.Empty<TWorkbook>()).ToList();
        }
    }
}
