namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Identifies a process of the monitored server by its type and its index among processes of that type.
    /// </summary>
    public interface ITableauProcessKey
    {
        TableauProcessType Type { get; }

        uint Index { get; }
    }
}
