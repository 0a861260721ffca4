/*
 * Container's constructor starts ContainerContents as an empty set, so a new container has a set
 * to add to.
 */
using System.Collections.Generic;


namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Container
    {
        public Container()
        {
            ContainerContents = new HashSet<ContainerContent>();
        }
    }
}
