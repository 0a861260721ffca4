namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// What a program run by <see cref="IExternalCommandRunner"/> wrote and how it ended.
    /// </summary>
    public sealed class ExternalCommandResult
    {
        public ExternalCommandResult(int? exitCode, string output, string error, bool timedOut, bool successful)
        {
            ExitCode = exitCode;
            Output = output;
            Error = error;
            TimedOut = timedOut;
            Successful = successful;
        }

        /// <summary>
        /// Null when the program did not end by itself (timed out, cancelled or could not start).
        /// </summary>
        public int? ExitCode { get; }

        /// <summary>
        /// Standard output.
        /// </summary>
        public string Output { get; }

        /// <summary>
        /// Standard error, or why the program could not be started.
        /// </summary>
        public string Error { get; }

        public bool TimedOut { get; }

        public bool Successful { get; }

        public override string ToString() =>
            $"exit code: {(ExitCode?.ToString() ?? "none")}; timed out: {TimedOut}; error: {Error?.Trim()}";
    }
}
