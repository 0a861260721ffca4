/*
 * Constructor part of the partial Extract entity; it sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Extract
    {
        public Extract()
        {
        }
    }
}
