using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public interface ITableauView : ITableauViewGraphContentUrl
    {
        long Id { get; }
        ITableauWorkbook Workbook { get; }

        string ContentUrlViewSegment { get; }

        /// <summary>
        /// Returns the backing workbook on this object, if it exists, or null if one isn't set.
        /// </summary>
        public ITableauWorkbook GetWorkbookOrNull()
        {
            try
            {
                return this.Workbook;
            }
            catch (UninitializedPropertyException)
            {
                return null;
            }
        }
    }
}
