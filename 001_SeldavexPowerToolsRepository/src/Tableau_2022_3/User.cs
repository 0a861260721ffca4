/*
 * Starts each User with six empty, non-null sets of datasources, projects, views and workbooks.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class User
	{
		public User()
		{
			// Datasources and workbooks each get two separate sets, so the same item can appear in
			// one, both or neither.
			DatasourceModifiedByUsers = new HashSet<Datasource>();
			DatasourceOwners = new HashSet<Datasource>();
			Projects = new HashSet<Project>();
			Views = new HashSet<View>();
			WorkbookModifiedByUsers = new HashSet<Workbook>();
			WorkbookOwners = new HashSet<Workbook>();
		}
	}
}
