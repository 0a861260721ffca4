/*
 * Gives Extract a public parameterless constructor that initializes nothing.
 */
using Seldavex.PowerTools.Extensions;

namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
	internal partial class Extract
    {
        public Extract()
        {

        }
    }
}
