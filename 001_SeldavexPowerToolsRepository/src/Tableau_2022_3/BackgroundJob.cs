/*
 * Gives the BackgroundJob entity a public parameterless constructor that sets nothing.
 */
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class BackgroundJob
	{
		public BackgroundJob()
		{

		}
	}

}
