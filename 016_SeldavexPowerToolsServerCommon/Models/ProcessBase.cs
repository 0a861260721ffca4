using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A copy of a process's details, as a base for processes with more to say.
    /// </summary>
    public abstract class ProcessBase : IProcess
    {
        protected ProcessBase(IProcess process)
            : this(process.ProcessId, process.ParentProcessId, process.Name, process.CreationDate, process.TerminationDate, process.CommandLine)
        {
        }

        protected ProcessBase(uint processId, uint parentProcessId, string name, DateTime creationDate, DateTime? terminationDate, string commandLine)
        {
            ProcessId = processId;
            ParentProcessId = parentProcessId;
            Name = name;
            CreationDate = creationDate;
            TerminationDate = terminationDate;
            CommandLine = commandLine;
        }

        public uint ProcessId { get; }

        public uint ParentProcessId { get; }

        public string Name { get; }

        public DateTime CreationDate { get; }

        public DateTime? TerminationDate { get; }

        public string CommandLine { get; }

        public override string ToString() => $"{Name} (PID: {ProcessId}, Parent PID: {ParentProcessId})";
    }
}
