/*
 * Starts each SystemUser with an empty, non-null Users set.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class SystemUser
	{
		public SystemUser()
		{
			// A new SystemUser can be enumerated or filled without a null check.
			Users = new HashSet<User>();
		}
	}
}
