using System;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Outcome of a repository connection test: success, or the error that stopped it.
    /// </summary>
    public sealed class ConnectionTestResult
    {
        private ConnectionTestResult(bool success, Exception error)
        {
            Success = success;
            Error = error;
        }

        public bool Success { get; }

        public Exception Error { get; }

        public string ErrorMessage => Error?.Message;

        public static ConnectionTestResult Succeeded() => new ConnectionTestResult(true, null);

        public static ConnectionTestResult Failed(Exception error) => new ConnectionTestResult(false, error);
    }
}
