namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// Creates the history serializer of one tracked log source.
    /// </summary>
    public interface IFileHistorySerializerFactory
    {
        IFileHistorySerializer Create(string key);
    }
}
