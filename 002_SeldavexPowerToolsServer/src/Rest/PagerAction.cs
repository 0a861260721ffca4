/*
 * Tells a pager whether to keep going or stop. Continue is 0, so it is the default.
 */
namespace Seldavex.PowerTools.Server.Rest
{
    public enum PagerAction
    {
        Continue = 0,
        Break = 1
    }
}
