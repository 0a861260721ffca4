/*
 * Starts each Project with four empty, non-null sets: datasources, workbooks, and two sets holding
 * other Project instances.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Project
	{
		public Project()
		{
			Datasources = new HashSet<Datasource>();
			// These two sets hold Project objects, so projects can link to one another.
			InverseControllingPermissionsProject = new HashSet<Project>();
			InverseParentProject = new HashSet<Project>();
			Workbooks = new HashSet<Workbook>();
		}
	}
}
