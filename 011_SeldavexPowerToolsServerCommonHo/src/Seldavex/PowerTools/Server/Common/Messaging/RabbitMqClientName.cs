/*
 * Builds a RabbitMQ client name from the current process's name and PID, with an optional purpose
 * suffix. For a process named host with PID 42 and purpose " events ", the result is "host (42)
 * for events". A null or empty purpose gives "host (42)".
 */
using System.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    static class RabbitMQClientName
    {
        public static string Get(string purpose = null)
        {
            Process process = Process.GetCurrentProcess();
            if (!string.IsNullOrEmpty(purpose))
            {
                purpose = " for " + purpose.Trim();
            }
            else
            {
                purpose = string.Empty;
            }
            return $"{process.ProcessName} ({process.Id}){purpose}";
        }
    }
}
