using System;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    /// <summary>
    /// What every DbContext repository is built from: its session and a logger.
    /// </summary>
    public interface IDbContextRepositoryArgs
    {
        ISession Session { get; }
        ILogger Logger { get; }
    }

    public class DbContextRepositoryArgs<TSession> : IDbContextRepositoryArgs where TSession : ISession
    {
        public DbContextRepositoryArgs(TSession session, ILogger logger)
        {
            if (session == null) throw new ArgumentNullException(nameof(session));

            Session = session;
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public TSession Session { get; }
        public ILogger Logger { get; }

        ISession IDbContextRepositoryArgs.Session => Session;
    }
}
