/*
 * Empty parameterless constructor; a new Extract keeps default member values.
 */
#pragma warning disable CS1591


#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Extract
    {
        public Extract()
        {
        }
    }
}
