/*
 * Gives View an explicit parameterless constructor that initializes nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class View
    {
        public View()
        {
        }
    }
}
