using System;
using System.Data.Common;
using MassTransit;

namespace Seldavex.PowerTools.Server.Common
{
    public static class ExceptionExtensions
    {
        private const string POSTGRES_DEADLOCK_DETECTED = "40P01";

        /// <summary>
        /// True when a mandatory message was returned by the broker because no queue took it.
        /// </summary>
        public static bool IsRabbitMQMessageReturnedException(this Exception exception) => exception is MessageReturnedException;

        /// <summary>
        /// True when the database aborted the command to resolve a deadlock (PostgreSQL state 40P01), here or in an inner exception.
        /// </summary>
        public static bool IsDeadlockException(this Exception exception)
        {
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                if (ex is DbException dbException && dbException.SqlState == POSTGRES_DEADLOCK_DETECTED)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when PostgreSQL could not open a relation by OID because it was dropped meanwhile (for example a replaced
        /// temporary table), here or in an inner exception.
        /// </summary>
        public static bool IsRelationWithOidDoesNotExistException(this Exception exception)
        {
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                if (ex is DbException && ex.Message.Contains("relation with OID", StringComparison.OrdinalIgnoreCase)
                    && ex.Message.Contains("does not exist", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
