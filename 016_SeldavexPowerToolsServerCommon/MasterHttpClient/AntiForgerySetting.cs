namespace Seldavex.PowerTools.Server.Common.MasterHttpClient
{
    /// <summary>
    /// The central server's antiforgery pair: the cookie it set and the request token that must accompany it.
    /// </summary>
    public sealed class AntiForgerySetting
    {
        public AntiForgerySetting(string cookie, string token)
        {
            Cookie = cookie;
            Token = token;
        }

        /// <summary>
        /// The cookie as <c>name=value</c>.
        /// </summary>
        public string Cookie { get; }

        public string Token { get; }
    }
}
