namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A process of a server as registered with the central server; <see cref="Id"/> is 0 until it is stored.
    /// </summary>
    public class ProcessInstance : ISeldavexProcessKey
    {
        public ProcessInstance(int id, TableauProcessType processType, uint index)
        {
            Id = id;
            ProcessType = processType;
            Index = index;
        }

        public int Id { get; }

        public TableauProcessType ProcessType { get; }

        public uint Index { get; }

        TableauProcessType ISeldavexProcessKey.Type => ProcessType;

        public override string ToString() => $"{ProcessType}[{Index}] (ID: {Id})";
    }
}
