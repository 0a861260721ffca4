using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A running (or ended) process of the monitored server, with its place in the topology.
    /// </summary>
    public class SeldavexProcessDetails : ProcessBase
    {
        public SeldavexProcessDetails(IProcess process, TableauProcessType seldavexProcessType, uint index)
            : base(process)
        {
            SeldavexProcessType = seldavexProcessType;
            Index = index;
        }

        /// <summary>
        /// For deserialization of messages that carry the details.
        /// </summary>
        [System.Text.Json.Serialization.JsonConstructor]
        public SeldavexProcessDetails(uint processId, uint parentProcessId, string name, DateTime creationDate, DateTime? terminationDate, string commandLine,
            TableauProcessType seldavexProcessType, uint index)
            : base(processId, parentProcessId, name, creationDate, terminationDate, commandLine)
        {
            SeldavexProcessType = seldavexProcessType;
            Index = index;
        }

        public TableauProcessType SeldavexProcessType { get; }

        public uint Index { get; }

        public override string ToString() => $"{SeldavexProcessType}[{Index}] {base.ToString()}";
    }
}
