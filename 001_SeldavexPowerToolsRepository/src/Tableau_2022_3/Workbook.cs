/*
 * Starts each Workbook with empty, non-null Extracts and Views sets.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Workbook
	{
		public Workbook()
		{
			// A new Workbook can be filled without null checks.
			Extracts = new HashSet<Extract>();
			Views = new HashSet<View>();
		}
	}
}
