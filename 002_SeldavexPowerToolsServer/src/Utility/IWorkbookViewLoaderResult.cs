using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// The workbooks whose views were loaded and those that failed.
    /// </summary>
    public interface IWorkbookViewLoaderResult<TWorkbook>
    {
        IList<TWorkbook> PopulatedWorkbooks { get; }

        IList<TWorkbook> FailedWorkbooks { get; }
    }
}
