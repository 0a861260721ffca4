/*
 * Exception that marks a canceled dependency analysis; because it is an
 * OperationCanceledException, handlers for general cancellation also catch it.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    public class DependencySearchCanceledException : OperationCanceledException
    {
        public DependencySearchCanceledException() :
            base("The dependency analysis was canceled.")
        {
        }
    }
}
