/*
 * Closes the generic container repository over Container and ContainerContent, in that order; the
 * constructor only forwards its arguments to the base.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class ContainerRepository : Seldavex.PowerTools.Repository.ContainerRepository<Container, ContainerContent>, IContainerRepository
    {
        public ContainerRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
