/*
 * Signals a stopped dependency search; DependencySearch.Execute catches it and returns quietly.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    public class DependencySearchCanceledException : OperationCanceledException
    {
        public DependencySearchCanceledException() : base()
        {
        }
    }
}
