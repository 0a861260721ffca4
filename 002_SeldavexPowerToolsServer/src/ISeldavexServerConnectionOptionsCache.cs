namespace Seldavex.PowerTools.Server
{
    public interface ISeldavexServerConnectionOptionsCache
    {
        SeldavexServerConnectionOptions CurrentOptions { get; set; }
    }
}
