/*
 * Starts each Datasource with an empty, non-null Extracts set.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Datasource
	{
		public Datasource()
		{
			// A new Datasource can take extracts without a null check.
			Extracts = new HashSet<Extract>();
		}
	}
}
