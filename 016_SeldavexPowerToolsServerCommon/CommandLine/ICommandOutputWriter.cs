using System;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Writes the output of a command to the console and to the log.
    /// </summary>
    public interface ICommandOutputWriter
    {
        /// <summary>
        /// Writes a line; <paramref name="message"/> is a log message template whose placeholders take <paramref name="args"/> in order.
        /// </summary>
        void WriteLine(string message = "", params object[] args);

        void WriteWarningLine(string message, Exception ex = null);

        void WriteErrorLine(string message, Exception ex = null);

        /// <summary>
        /// Writes an error message to standard output rather than standard error.
        /// </summary>
        void WriteStdoutErrorLine(string message);
    }
}
