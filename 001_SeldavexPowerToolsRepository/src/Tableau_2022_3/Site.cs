/*
 * Starts each Site with eight empty, non-null collections, one for each kind of child entity.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Site
	{
		public Site()
		{
			// Every collection starts empty rather than null, so a new Site can be filled or
			// enumerated without checks.
			BackgroundJobs = new HashSet<BackgroundJob>();
			Datasources = new HashSet<Datasource>();
			Extracts = new HashSet<Extract>();
			Projects = new HashSet<Project>();
			Tasks = new HashSet<Task>();
			Users = new HashSet<User>();
			Views = new HashSet<View>();
			Workbooks = new HashSet<Workbook>();
		}
	}
}
