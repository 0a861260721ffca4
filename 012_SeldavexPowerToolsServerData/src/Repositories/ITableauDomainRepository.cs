using System.Collections.Generic;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for managing tableau domains
    /// </summary>
    public interface ITableauDomainRepository : IIdentifiableRepository<TableauDomain, int>
    {
        /// <summary>
        /// Gets all tableau domains within an environment
        /// </summary>
        /// <param name="environmentId">The environment id</param>
        IList<TableauDomain> GetByEnvironment(int environmentId);

        /// <summary>
        /// There for environments who opt out of SAML.
        /// </summary>
        bool IsMultiDomainEnvironment(int environmentId);
    }
}
