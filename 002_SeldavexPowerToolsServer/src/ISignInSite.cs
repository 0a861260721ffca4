/*
 * Describes a sign-in site by its display name and URL namespace.
 */
namespace Seldavex.PowerTools.Server
{
    public interface ISignInSite
    {
        string DisplayName { get; }
        string UrlNamespace { get; }
    }
}
