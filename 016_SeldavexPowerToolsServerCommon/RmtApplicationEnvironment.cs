namespace Seldavex.PowerTools.Server.Common
{
    public sealed class RmtApplicationEnvironment : IRmtApplicationEnvironment
    {
        public RmtApplicationEnvironment(string logDirectory)
        {
            LogDirectory = logDirectory;
        }

        public string LogDirectory { get; }
    }
}
