/*
 * Starts each Container with an empty, non-null ContainerContents set.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Container
	{
		public Container()
		{
			// Code can add to or enumerate this set on a new instance without a null check.
			ContainerContents = new HashSet<ContainerContent>();
		}
	}
}
