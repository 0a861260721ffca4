namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// What a service query found.
    /// </summary>
    public sealed class ServiceTestResult
    {
        public ServiceTestResult(bool exists, bool isRunning)
        {
            Exists = exists;
            IsRunning = isRunning;
        }

        public bool Exists { get; }

        public bool IsRunning { get; }
    }
}
