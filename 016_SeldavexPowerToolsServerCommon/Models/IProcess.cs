using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// An operating system process as a process listing reports it.
    /// </summary>
    public interface IProcess
    {
        uint ProcessId { get; }

        uint ParentProcessId { get; }

        string Name { get; }

        DateTime CreationDate { get; }

        /// <summary>
        /// When the process ended; null while it runs.
        /// </summary>
        DateTime? TerminationDate { get; }

        string CommandLine { get; }
    }
}
