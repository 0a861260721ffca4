/*
 * Declares two connection checks that each return a ConnectionTestResult: one built from a server
 * environment, data protection and a logger, the other from a product version, connection info and
 * Entity Framework options.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Security.Cryptography;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository
{
  public interface IConnectionVerifier
  {
    ConnectionTestResult CanConnectToRepository(ServerEnvironment env, IDataProtection dataProtection, ILogger log);

    ConnectionTestResult CanConnect(TableauProductVersion tableauProductVersion, IDatabaseConnectionInfo connInfo, DbContextOptions dbContextOptions);
  }
}
