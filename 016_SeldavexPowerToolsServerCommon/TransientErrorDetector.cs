using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using MassTransit;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Treats timeouts, network and I/O failures, message queue connection and return failures and database deadlocks,
    /// anywhere in the exception chain, as transient.
    /// </summary>
    public sealed class TransientErrorDetector : ITransientErrorDetector
    {
        public bool IsTransient(Exception exception)
        {
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                if (ex is TimeoutException || ex is RequestTimeoutException || ex is HttpRequestException || ex is SocketException || ex is IOException
                    || ex is RabbitMQ.Client.Exceptions.BrokerUnreachableException || ex is RabbitMQ.Client.Exceptions.AlreadyClosedException
                    || ex.IsRabbitMQMessageReturnedException() || ex.IsDeadlockException())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
