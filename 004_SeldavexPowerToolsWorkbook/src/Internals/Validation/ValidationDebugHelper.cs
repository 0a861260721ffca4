/*
 * Formats validation event arguments as a multi-line block and writes it to the console, so it can
 * serve as a validation event handler.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Internals.Validation
{
    internal static class ValidationDebugHelper
    {
        public static void ConsoleLoggingHandler(ValidationEventArgs e)
        {
            Console.WriteLine(e.ToVerboseString());
        }

        public static string ToVerboseString(this ValidationEventArgs e)
        {
            if (e == null)
            {
                // A null argument gives an empty string instead of throwing.
                return string.Empty;
            }

            return $"Validation Error\r\n├ Ignore   : {e.Ignore}\r\n├ Severity : {e.Result.Severity}\r\n├ Message  : {e.Result.Message}\r\n├ Exception: {e.Result.Exception}";
        }
    }
}
