/*
 * Two modes, Allow and Deny; Allow is zero, the default.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum ModeType
    {
        Allow,
        Deny
    }
}
