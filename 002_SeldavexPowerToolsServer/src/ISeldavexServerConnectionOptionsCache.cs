/*
 * Holds the current connection options behind one readable, settable property.
 */
namespace Seldavex.PowerTools.Server
{
    public interface ISeldavexServerConnectionOptionsCache
    {
        TableauServerConnectionOptions CurrentOptions { get; set; }
    }
}
