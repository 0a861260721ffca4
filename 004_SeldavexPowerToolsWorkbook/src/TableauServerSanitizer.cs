using System;
using System.CodeDom.Compiler;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
	/// <summary>
	/// Provides functionality to sanitize a workbook for sharing on Tableau Server or Tableau Online.
	/// </summary>
	public static class TableauServerSanitizer
	{
		/// <summary>
		/// Remove links to the local file system and repository locations from the workbook, its worksheets and its dashboards.
		/// </summary>
        public static void Sanitize(TableauFile tableauFile)
        {
            // Every entry below dereferences tableauFile, so reject null before touching anything.
            if (tableauFile == null) throw new ArgumentNullException("tableauFile");

            // Clears the workbook base and removes its repository locations. The lists are cleared
            // rather than set to null, since a null assignment drops only a list already read.
            tableauFile.XFile.Workbook.Base                  = null;
            tableauFile.XFile.Workbook.RepositoryLocation.Clear();

            // Worksheets and dashboards carry their own repository locations, so each is cleared
            // separately from the workbook.
            foreach (Physical.Workbook.WorksheetsLocalType.WorksheetLocalType worksheet in tableauFile.XFile.Workbook.GetWorksheets())
            {
                worksheet.RepositoryLocation.Clear();
            }

            foreach (Physical.Workbook.DashboardsLocalType.DashboardLocalType dashboard in tableauFile.XFile.Workbook.GetDashboards())
            {
                dashboard.RepositoryLocation.Clear();
            }
        }
	}
}
