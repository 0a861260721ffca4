/*
 * Provides the Entity Framework backed session for the master service database, adding behaviour
 * around the base DbContextSession. Commands it sets up join whatever EF transaction is open on
 * the context. Connections are wrapped for MiniProfiler when a profiler is active for the current
 * call.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System.Data.Common;
    using Microsoft.EntityFrameworkCore.Storage;
    using Microsoft.Extensions.Logging;
    using StackExchange.Profiling;
    using StackExchange.Profiling.Data;
    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Data.EntityFramework;

    public class MasterServiceSession : DbContextSession<MasterServiceDbContext>, IMasterServiceSession, ISession
    {
        public MasterServiceSession(IDatabaseConnectionInfo connInfo, MasterServiceDbContext context, ILogger logger) 
            : base(connInfo, context, logger)
        { }

        /// <summary>
        /// Callers use this to run a unit of work under the context's configured retry strategy.
        /// </summary>
        public IExecutionStrategy CreateExecutionStrategy() => Context.Database.CreateExecutionStrategy();

        protected override void InitializeCommand(DbCommand cmd)
        {
            base.InitializeCommand(cmd);

            // Without this, commands on the shared connection would run outside an open EF
            // transaction; when no transaction is open this sets null.
            cmd.Transaction = Context.Database.CurrentTransaction?.GetDbTransaction();
        }

        public override DbConnection GetConnection()
        {
            var profiler = MiniProfiler.Current;
            var baseConnection = base.GetConnection();
            // When no profiler is running, the plain connection is returned, so profiling adds no
            // cost outside profiled requests.
            return profiler != null ? new ProfiledDbConnection(baseConnection, profiler) : baseConnection;
        }

        MasterServiceDbContext IMasterServiceSession.Context => Context;
    }
}
