/*
 * Starts each new container with an empty ContainerContents set, so items can be added without
 * first creating the collection.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class Container
    {
        public Container()
        {
            ContainerContents = new HashSet<ContainerContent>();
        }
    }
}
