/*
 * Starts each Domain with an empty, non-null SystemUsers set.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Domain
	{
		public Domain()
		{
			// A new Domain can be enumerated or filled without a null check.
			SystemUsers = new HashSet<SystemUser>();
		}
	}
}
