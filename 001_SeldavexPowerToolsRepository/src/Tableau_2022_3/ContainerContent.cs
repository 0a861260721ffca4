/*
 * Gives ContainerContent a public parameterless constructor with no setup.
 */
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class ContainerContent
	{
		public ContainerContent()
		{
		}
	}
}
