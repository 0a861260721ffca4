/*
 * Gives the container content entity a parameterless constructor that sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class ContainerContent 
{
    public ContainerContent()
    {
    }
}
