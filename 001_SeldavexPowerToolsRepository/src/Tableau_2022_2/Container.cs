namespace Seldavex.PowerTools.Repository.Tableau_2022_2;
using System.Collections.Generic;

/// <summary>
/// Represents the Container entity.
/// </summary>
internal partial class Container 
{
    /// <summary>
    /// Represents the Container entity.
    /// </summary>
    public Container()
    {
        // Starts with an empty ContainerContents set, so a new container is never null on that
        // side.
        ContainerContents = new HashSet<ContainerContent>();
    }
}
