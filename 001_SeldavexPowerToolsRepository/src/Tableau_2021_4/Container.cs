/*
 * Gives each new Container an empty ContainerContents set, so that collection is not null
 * initially.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Container
    {
        public Container()
        {
            ContainerContents = new HashSet<ContainerContent>();
        }
    }
}
