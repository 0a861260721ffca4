using System;
using System.IO;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Reads answers from the console (or the given reader) and writes the questions to the console (or the given writer).
    /// </summary>
    public class CommandInput : ICommandInput
    {
        private readonly TextReader _input;
        private readonly TextWriter _output;

        /// <param name="input">Where answers come from; null reads the console.</param>
        /// <param name="output">Where questions go; null writes to the console.</param>
        public CommandInput(TextReader input = null, TextWriter output = null)
        {
            _input = input;
            _output = output;
        }

        private TextReader In => _input ?? Console.In;
        private TextWriter Out => _output ?? Console.Out;

        public bool PromptYesNo(string message, bool defaultValue = false)
        {
            while (true)
            {
                Out.Write($"{message} {(defaultValue ? "[Y/n]" : "[y/N]")} ");
                var answer = In.ReadLine()?.Trim();
                if (string.IsNullOrEmpty(answer))
                {
                    Out.WriteLine();
                    return defaultValue;
                }
                if (answer.Equals("y", StringComparison.OrdinalIgnoreCase) || answer.Equals("yes", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                if (answer.Equals("n", StringComparison.OrdinalIgnoreCase) || answer.Equals("no", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                Out.WriteLine("Please answer y or n.");
            }
        }
    }
}
