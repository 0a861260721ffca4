/*
 * Byte-backed enum in which Secure is zero, the default value.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum HttpsSupportMode : byte
    {
        Secure,
        Legacy
    }
}
