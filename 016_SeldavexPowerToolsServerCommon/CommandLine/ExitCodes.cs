using System;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Sets the process exit code. A code never lowers one already set, so an error is not hidden by a later success.
    /// </summary>
    public static class ExitCodes
    {
        public const int SUCCESS = 0;
        public const int WARNING = 1;
        public const int ERROR = 2;

        public static void SetSuccess(bool quietMode) => Set(SUCCESS, quietMode);

        public static void SetWarning(bool quietMode) => Set(WARNING, quietMode);

        public static void SetError(bool quietMode) => Set(ERROR, quietMode);

        /// <param name="quietMode">When false, the exit code is also written to the console.</param>
        private static void Set(int code, bool quietMode)
        {
            Environment.ExitCode = Math.Max(Environment.ExitCode, code);
            if (!quietMode)
            {
                Console.WriteLine($"Exit code: {Environment.ExitCode}");
            }
        }
    }
}
