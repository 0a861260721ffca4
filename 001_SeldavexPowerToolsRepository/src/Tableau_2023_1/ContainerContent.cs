/*
 * Constructor part of the partial ContainerContent entity; it sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class ContainerContent
    {
        public ContainerContent()
        {
        }
    }
}
