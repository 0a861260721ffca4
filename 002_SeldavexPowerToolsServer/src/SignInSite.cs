using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// A site as seen at sign-in: its URL namespace and display name. Both may be null.
    /// </summary>
    internal class SignInSite : ISignInSite
    {
        public string DisplayName { get; }

        public string UrlNamespace { get; }

        public SignInSite(string urlNamespace, string displayName)
        {
            UrlNamespace = urlNamespace;
            DisplayName = displayName;
        }

        public override string ToString()
        {
            // Gives an empty string rather than null, so list and text displays never fail.
            return DisplayName ?? string.Empty;
        }
    }
}
