/*
 * Constructor part of the partial View entity; it sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class View
    {
        public View()
        {
        }
    }
}
