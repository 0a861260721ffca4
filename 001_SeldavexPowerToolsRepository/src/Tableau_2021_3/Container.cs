/*
 * Creates Container entities with an empty ContainerContents set, so the collection is non-null
 * from construction.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class Container
    {
        public Container()
        {
            ContainerContents = new HashSet<ContainerContent>();
        }
    }
}
