using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Writes command output to the console (or the given writer) and logs every line.
    /// A warning line sets the warning exit code, an error line the error exit code (<see cref="ExitCodes"/>).
    /// </summary>
    public class CommandOutputWriter : ICommandOutputWriter
    {
        private static readonly Regex _placeholder = new Regex(@"\{[^{}]+\}", RegexOptions.Compiled);

        private readonly ILogger _logger;
        private readonly TextWriter _output;
        private readonly TextWriter _error;

        /// <param name="output">Where lines go; null writes to the console (errors to standard error).</param>
        public CommandOutputWriter(ILogger logger, TextWriter output)
        {
            _logger = logger;
            _output = output;
            _error = output;
        }

        private TextWriter Out => _output ?? Console.Out;
        private TextWriter Error => _error ?? Console.Error;

        public void WriteLine(string message = "", params object[] args)
        {
            message ??= string.Empty;
            _logger?.LogInformation(message, args ?? Array.Empty<object>());
            Out.WriteLine(Format(message, args));
        }

        public void WriteWarningLine(string message, Exception ex = null)
        {
            _logger?.LogWarning(ex, message);
            ExitCodes.SetWarning(quietMode: true);
            Out.WriteLine(WithException("WARNING: " + message, ex));
        }

        public void WriteErrorLine(string message, Exception ex = null)
        {
            _logger?.LogError(ex, message);
            ExitCodes.SetError(quietMode: true);
            Error.WriteLine(WithException("ERROR: " + message, ex));
        }

        public void WriteStdoutErrorLine(string message)
        {
            _logger?.LogError(message);
            ExitCodes.SetError(quietMode: true);
            Out.WriteLine("ERROR: " + message);
        }

        private static string WithException(string message, Exception ex) => ex == null ? message : message + Environment.NewLine + ex.Message;

        /// <summary>
        /// Fills the template placeholders in order, as the logger does for its message.
        /// </summary>
        private static string Format(string message, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return message;
            }
            var index = 0;
            return _placeholder.Replace(message, m => index < args.Length ? Convert.ToString(args[index++]) : m.Value);
        }
    }
}
