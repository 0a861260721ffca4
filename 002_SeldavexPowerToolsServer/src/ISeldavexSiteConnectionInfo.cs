/*
 * Carries site sign-in inputs: username and password, web browser sign-in, an auth token, or a
 * personal access token name and secret.
 */
namespace Seldavex.PowerTools.Server
{
    public interface ISeldavexSiteConnectionInfo
    {
        string Username { get; }
        string SiteUrlNamespace { get; }
        string Password { get; }
        bool UseWebBrowserSignin { get; }
        string AuthToken { get; }
        string PersonalAccessTokenName { get; }
        string PersonalAccessTokenSecret { get; }
        bool UsePersonalAccessToken { get; }
    }
}
